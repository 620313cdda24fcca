using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.ConnectManager.CSI;
using IXVEVO.InstallConfig.CSI;

namespace IXVEVO.ConnectManager.Example
{
    /// <summary>
    /// Writes each error's category and message to the console
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        public void LogError(string message, LogCat category)
        {
            Console.WriteLine(category + ": " + message);
        }
    }

    /// <summary>
    /// Keeps engines by name and resolves them by name; an unknown name throws KeyNotFoundException
    /// </summary>
    public class DictionaryContainer : Dictionary<string, object>, IDIContainer
    {
        public T Resolve<T>(string name)
        {
            return (T)this[name];
        }
    }

    /// <summary>
    /// Installer configuration holding a list of connection items
    /// </summary>
    public class InstallerConfig : IInstallerConfig
    {
        public List<ConnectionItem> ConnectionItems { get; } = new List<ConnectionItem>();
    }

    /// <summary>
    /// Network connection engine of the example
    /// </summary>
    public class NetworkConnectEngine : INetworkConnectEngine
    {
    }

    /// <summary>
    /// USB connection engine of the example
    /// </summary>
    public class USBConnectEngine : IUSBConnectEngine
    {
    }

    /// <summary>
    /// Does the connection manager's part: hands the provider its parts and resolves each engine
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            DictionaryContainer container = new DictionaryContainer
            {
                { nameof(NetworkConnectEngine), new NetworkConnectEngine() },
                { nameof(USBConnectEngine), new USBConnectEngine() }
            };
            InstallerConfig installerConfig = new InstallerConfig
            {
                ConnectionItems =
                {
                    new ConnectionItem { ConnectionType = DeviceConnectionType.Network, ClassName = nameof(NetworkConnectEngine) },
                    new ConnectionItem { ConnectionType = DeviceConnectionType.USB, ClassName = nameof(USBConnectEngine) },
                    new ConnectionItem { ConnectionType = DeviceConnectionType.Wireless, ClassName = "WirelessConnectEngine" }
                }
            };
            IConnectionEngineProvider provider = new ConnectionEngineProvider(new ConsoleLogger(), container, installerConfig);

            Console.WriteLine("Network: " + provider.ResolveNetworkConnectEngine().GetType().Name);
            Console.WriteLine("USB: " + provider.ResolveUSBConnectEngine().GetType().Name);
            try
            {
                provider.ResolveWirelessConnectEngine();
            }
            catch (ApplicationException ex)
            {
                Console.WriteLine("Wireless: " + ex.Message);
            }
        }
    }
}
