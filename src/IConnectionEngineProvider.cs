namespace IXVEVO.ConnectManager.CSI
{
    /// <summary>
    /// Resolves the connection engines named by the installer configuration
    /// </summary>
    public interface IConnectionEngineProvider
    {
        INetworkConnectEngine ResolveNetworkConnectEngine();

        IUSBConnectEngine ResolveUSBConnectEngine();

        IWirelessConnectEngine ResolveWirelessConnectEngine();
    }

    /// <summary>
    /// Connection engine for network devices
    /// </summary>
    public interface INetworkConnectEngine
    {
    }

    /// <summary>
    /// Connection engine for USB devices
    /// </summary>
    public interface IUSBConnectEngine
    {
    }

    /// <summary>
    /// Connection engine for wireless devices
    /// </summary>
    public interface IWirelessConnectEngine
    {
    }
}
