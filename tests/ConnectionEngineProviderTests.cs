/*
 * Checks how the connection engine provider picks and resolves engines, with this test class
 * standing in as its logger, container and installer configuration at once. Each test fills
 * ConnectionItems, calls a resolve method and compares the result by reference with an entry of
 * m_engines. The tests expect the first item of the asked type to win, null when no item matches
 * or the list is null, and two logged lines for each class name the container cannot resolve.
 * xUnit creates a new instance for every test, so the list and the error log start empty each
 * time.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.InstallConfig.CSI;
using Xunit;

namespace IXVEVO.ConnectManager.CSI.Tests
{
    /// <summary>
    /// Tests of ConnectionEngineProvider; the class is also the logger, container and configuration
    /// </summary>
    public class ConnectionEngineProviderTests : ILogger, IDIContainer, IInstallerConfig
    {
        /// <summary>
        /// One class implements all three engine interfaces, so the cast in Resolve succeeds
        /// whichever interface is asked for, and engines differ only by reference.
        /// </summary>
        private class Engine : INetworkConnectEngine, IUSBConnectEngine, IWirelessConnectEngine
        {
        }

        /// <summary>
        /// The registered names and the exact objects that Assert.Same expects back.
        /// </summary>
        private Dictionary<string, object> m_engines = new Dictionary<string, object>
        {
            { "Net", new Engine() }, { "Usb", new Engine() }, { "Wifi", new Engine() }
        };
        /// <summary>
        /// Logged lines in order, each prefixed with its category, so the last test can check them
        /// in pairs.
        /// </summary>
        private List<string> m_errors = new List<string>();
        private IConnectionEngineProvider m_provider;

        /// <summary>
        /// Settable, so a test can set it to null; the tests expect changes made after construction
        /// to show up in later resolve calls.
        /// </summary>
        public List<ConnectionItem> ConnectionItems { get; set; } = new List<ConnectionItem>();

        public ConnectionEngineProviderTests()
        {
            m_provider = new ConnectionEngineProvider(this, this, this);
        }

        public void LogError(string message, LogCat category)
        {
            m_errors.Add(category + ": " + message);
        }

        public T Resolve<T>(string name)
        {
            // A name missing from m_engines makes the indexer throw KeyNotFoundException, which is
            // the failure the last test relies on.
            return (T)m_engines[name];
        }

        private void Add(DeviceConnectionType type, string className)
        {
            ConnectionItems.Add(new ConnectionItem { ConnectionType = type, ClassName = className });
        }

        private void AddAllThree()
        {
            Add(DeviceConnectionType.Network, "Net");
            Add(DeviceConnectionType.USB, "Usb");
            Add(DeviceConnectionType.Wireless, "Wifi");
        }

        [Fact]
        public void ResolveNetworkConnectEngineReturnsTheNetworkItemsEngine()
        {
            AddAllThree();
            Assert.Same(m_engines["Net"], m_provider.ResolveNetworkConnectEngine());
        }

        [Fact]
        public void ResolveUSBConnectEngineReturnsTheUSBItemsEngine()
        {
            AddAllThree();
            Assert.Same(m_engines["Usb"], m_provider.ResolveUSBConnectEngine());
        }

        [Fact]
        public void ResolveWirelessConnectEngineReturnsTheWirelessItemsEngine()
        {
            AddAllThree();
            Assert.Same(m_engines["Wifi"], m_provider.ResolveWirelessConnectEngine());
        }

        [Fact]
        public void NullEmptyOrOtherTypesGiveNull()
        {
            // Cases: empty list, then only a USB item, then only a Network item, then a null list.
            Assert.Null(m_provider.ResolveNetworkConnectEngine());
            Add(DeviceConnectionType.USB, "Usb");
            Assert.Null(m_provider.ResolveNetworkConnectEngine());
            Assert.Null(m_provider.ResolveWirelessConnectEngine());
            ConnectionItems.Clear();
            Add(DeviceConnectionType.Network, "Net");
            Assert.Null(m_provider.ResolveUSBConnectEngine());
            ConnectionItems = null;
            Assert.Null(m_provider.ResolveUSBConnectEngine());
        }

        [Fact]
        public void FirstItemOfTheTypeWins()
        {
            AddAllThree();
            // These later items point each type at another engine; the earlier items must still
            // win.
            Add(DeviceConnectionType.Network, "Usb");
            Add(DeviceConnectionType.USB, "Wifi");
            Add(DeviceConnectionType.Wireless, "Net");
            Assert.Same(m_engines["Net"], m_provider.ResolveNetworkConnectEngine());
            Assert.Same(m_engines["Usb"], m_provider.ResolveUSBConnectEngine());
            Assert.Same(m_engines["Wifi"], m_provider.ResolveWirelessConnectEngine());
        }

        [Fact]
        public void UnregisteredClassNameLogsBothErrorsAndThrows()
        {
            Add(DeviceConnectionType.Network, "Missing");
            Add(DeviceConnectionType.USB, "Missing");
            Add(DeviceConnectionType.Wireless, "Missing");
            // Network lets the container's exception through, while USB and Wireless wrap it in an
            // ApplicationException.
            Assert.Throws<KeyNotFoundException>(() => m_provider.ResolveNetworkConnectEngine());
            Assert.Equal("Unable to Resolve Connection Engine.",
                Assert.Throws<ApplicationException>(() => m_provider.ResolveUSBConnectEngine()).Message);
            Assert.Equal("Unable to Resolve Connection Engine.",
                Assert.Throws<ApplicationException>(() => m_provider.ResolveWirelessConnectEngine()).Message);
            // Three failing calls with two lines each make 6.
            Assert.Equal(6, m_errors.Count);
            for (int i = 0; i < m_errors.Count; i += 2)
            {
                Assert.Equal("CSIInstaller: Exception caught:  The given key 'Missing' was not present in the dictionary.", m_errors[i]);
                Assert.Equal("CSIInstaller: Verify connection classes in the InstallerConfig.xml file.", m_errors[i + 1]);
            }
        }
    }
}
