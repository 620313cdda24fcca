using System.Collections.Generic;
using IXVEVO.CommonTypes.CSI;

namespace IXVEVO.InstallConfig.CSI
{
    /// <summary>
    /// One connection of the installer configuration: its type and the name of its engine class
    /// </summary>
    public class ConnectionItem
    {
        public DeviceConnectionType ConnectionType { get; set; }

        public string ClassName { get; set; }
    }

    /// <summary>
    /// Installer configuration handed in by the caller
    /// </summary>
    public interface IInstallerConfig
    {
        List<ConnectionItem> ConnectionItems { get; }
    }
}
