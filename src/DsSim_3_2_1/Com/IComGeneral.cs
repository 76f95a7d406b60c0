/*
 * Declares the module-wide Com settings: the base time unit for timing factors, switches for
 * development error detection and the version API, a capacity for I-PDU groups, and optional
 * per-direction time bases. Timing parameters elsewhere in this namespace, such as timeout,
 * offset, period and delay factors, are integers to be scaled by a time base taken from here. That
 * base is either ComConfigurationTimeBase alone or, when present, an entry of ComTimeBase.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComGeneral : IModuleContainer {
        
        /// <summary>
        /// A double in seconds, not milliseconds: 0.01 means 10 ms. With no ComTimeBase entry, a
        /// signal's ComTimeoutFactor of 20 then corresponds to 0.2 s.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            If no ComTimeBase container is specified this value defines the period between successive calls to the Main Functions (Rx, Tx, Routing) of AUTOSAR COM in seconds. In this case this ComConfigurationTimeBase value is used by the COM generator to take the values of the Tx/Rx/Routing related timing configuration parameters of the COM module to internal implementation specific counter or tick values. The COM module's internal timing handling is implementation specific.\r\n\r\n                                            If additionally a ComTimeBase container and its mandatory parameters ComTxTimeBase, ComRxTimeBase and ComGwTimeBase are specified this value defines the time base for all timing configuration parameters (which are specified as factors of this ComConfigurationTimeBase). In this case the time base parameters from ComTimeBase container are used by the COM generator to transform the values of the Tx/Rx/Routing related timing configuration parameters of the COM module to internal implementation specific counter or tick values to support the possibly different time bases for Tx/Rx/Routing. The COM module's internal timing handling is implementation specific.\r\n                                        ")]
        double ComConfigurationTimeBase {
            get;
            set;
        }
        
        /// <summary>
        /// A nullable bool, so it has a third state, null, besides true and false. Readers must
        /// decide how to treat null before using the value as a switch.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            The error hook shall contain code to call the Det.\r\n                                            If this parameter is configured COM_DEV_ERROR_DETECT shall be set to ON as output of the configuration tool. (as input for the source code), see COM028.\r\n                                        ")]
        System.Nullable<bool> ComConfigurationUseDet {
            get;
            set;
        }
        
        /// <summary>
        /// Plain bool, unlike ComConfigurationUseDet above, so it can never be null.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            Activate/Deactivate the version information API (Com_GetVersionInfo).\r\n\r\n                                            True: version information API activated\r\n                                            False: version information API deactivated\r\n                                        ")]
        bool ComVersionInfoApi {
            get;
            set;
        }
        
        /// <summary>
        /// A count of groups, not a handle, even though it is stored as a long like
        /// IComIPduGroup.ComIPduGroupHandleId.
        /// </summary>
        [System.ComponentModel.Description("Defines the maximum number of supported I-PDU groups.")]
        long ComSupportedIPduGroups {
            get;
            set;
        }
        
        /// <summary>
        /// Typed as a collection even though the Description speaks of one container. Code that
        /// wants the Tx, Rx and gateway bases has to pick an entry. When the collection is empty,
        /// timing factors are scaled by ComConfigurationTimeBase directly.
        /// </summary>
        [System.ComponentModel.Description("Contains the timebase parameters for Tx, Rx and routing.")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComTimeBase> ComTimeBase {
            get;
        }
    }
}
