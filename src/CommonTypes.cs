namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// The kinds of connection to a device
    /// </summary>
    public enum DeviceConnectionType
    {
        Network,
        USB,
        Wireless
    }
}
