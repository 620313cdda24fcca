/*
 * Picks a connection engine for each of three connection kinds (network, USB, wireless) from the
 * installer configuration. Each resolver scans the configured connection items in order and takes
 * the first one whose type matches. It asks the DI container for the engine interface registered
 * under that item's class name. A resolve failure is logged before an exception leaves the method,
 * and the method returns null when there are no items or none match.
 */
using System;
using IXVEVO.CommonTools.CSI;
using IXVEVO.ConnectManager.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.InstallConfig.CSI;

namespace IXVEVO.ConnectManager.CSI
{
    /// <summary>
    /// Provides implementations of connection engine interfaces
    /// to be used by the connection manager
    /// </summary>
    public class ConnectionEngineProvider : IConnectionEngineProvider
    {
        private ILogger m_logger;
        private IDIContainer m_diContainer;
        /// <summary>
        /// Read on every resolve call rather than cached, so the connection items are taken as they
        /// stand at that moment.
        /// </summary>
        private IInstallerConfig m_installerConfig;

        /// <summary>
        /// True only when the item list exists and holds at least one entry; the resolvers check it
        /// first so a null list is never enumerated.
        /// </summary>
        private bool AreConnectionsSpecified
        {
            get
            {
                if (m_installerConfig.ConnectionItems != null)
                {
                    if (m_installerConfig.ConnectionItems.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public ConnectionEngineProvider(ILogger logger, IDIContainer diContainer, IInstallerConfig installerConfig)
        {
            m_logger = logger;
            m_diContainer = diContainer;
            m_installerConfig = installerConfig;
        }

        /// <summary>
        /// With items [USB, Network "A", Network "B"], the USB item is skipped and "A" is resolved;
        /// "B" is never tried.
        /// </summary>
        public INetworkConnectEngine ResolveNetworkConnectEngine()
        {
            INetworkConnectEngine connectEngineObj = null;
            DeviceConnectionType connectionType = DeviceConnectionType.Network;

            if (AreConnectionsSpecified)
            {
                foreach (ConnectionItem connectionItem in m_installerConfig.ConnectionItems)
                {
                    if (connectionItem.ConnectionType.Equals(connectionType))
                    {
                        try
                        {
                            connectEngineObj = m_diContainer.Resolve<INetworkConnectEngine>(connectionItem.ClassName);
                        }
                        catch (Exception ex)
                        {
                            // The message names the configuration file as the place to check the
                            // class names the container could not resolve.
                            m_logger.LogError("Exception caught:  " + ex.Message, LogCat.CSIInstaller);
                            m_logger.LogError("Verify connection classes in the InstallerConfig.xml file.", LogCat.CSIInstaller);
                            // Rethrows the original exception with its type and stack trace,
                            // unlike the USB and wireless resolvers.
                            throw;
                        }

                        // Stops after the first matching item, whether or not the container
                        // returned an engine.
                        break;
                    }
                }
            }

            // Null when no item of this type is configured; callers must handle that case.
            return connectEngineObj;
        }

        public IUSBConnectEngine ResolveUSBConnectEngine()
        {
            IUSBConnectEngine connectEngineObj = null;
            DeviceConnectionType connectionType = DeviceConnectionType.USB;

            if (AreConnectionsSpecified)
            {
                foreach (ConnectionItem connectionItem in m_installerConfig.ConnectionItems)
                {
                    if (connectionItem.ConnectionType.Equals(connectionType))
                    {
                        try
                        {
                            connectEngineObj = m_diContainer.Resolve<IUSBConnectEngine>(connectionItem.ClassName);
                        }
                        catch (Exception ex)
                        {
                            m_logger.LogError("Exception caught:  " + ex.Message, LogCat.CSIInstaller);
                            m_logger.LogError("Verify connection classes in the InstallerConfig.xml file.", LogCat.CSIInstaller);
                            // Replaces the original exception with a generic one, so its details
                            // survive only in the logged message.
                            throw new ApplicationException("Unable to Resolve Connection Engine.");
                        }

                        break;
                    }
                }
            }

            return connectEngineObj;
        }

        /// <summary>
        /// Same first-match lookup as the USB resolver, including the wrapped exception on failure.
        /// </summary>
        public IWirelessConnectEngine ResolveWirelessConnectEngine()
        {
            IWirelessConnectEngine connectEngineObj = null;
            DeviceConnectionType connectionType = DeviceConnectionType.Wireless;

            if (AreConnectionsSpecified)
            {
                foreach (ConnectionItem connectionItem in m_installerConfig.ConnectionItems)
                {
                    if (connectionItem.ConnectionType.Equals(connectionType))
                    {
                        try
                        {
                            connectEngineObj = m_diContainer.Resolve<IWirelessConnectEngine>(connectionItem.ClassName);
                        }
                        catch (Exception ex)
                        {
                            m_logger.LogError("Exception caught:  " + ex.Message, LogCat.CSIInstaller);
                            m_logger.LogError("Verify connection classes in the InstallerConfig.xml file.", LogCat.CSIInstaller);
                            throw new ApplicationException("Unable to Resolve Connection Engine.");
                        }

                        break;
                    }
                }
            }

            // Null when no wireless item is configured.
            return connectEngineObj;
        }
    }
}
