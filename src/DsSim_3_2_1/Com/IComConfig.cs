/*
 * Declares the root of a Com module configuration. It holds a settable configuration identifier
 * and four read-only child collections: I-PDUs, I-PDU groups, signals and signal groups. The
 * collections are flat siblings rather than nested. An I-PDU ties itself to groups, signals and
 * signal groups through string references in its own parameter lists, so code that walks an I-PDU
 * has to resolve those strings against the collections exposed here. The Description texts can be
 * read at run time through System.ComponentModel.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    /// <summary>
    /// Extends IModuleContainer, so a Com configuration can be passed wherever the base services
    /// take a generic module container.
    /// </summary>
    public interface IComConfig : IModuleContainer {
        
        /// <summary>
        /// Plain settable long with no null state, so through this property an unconfigured
        /// identifier cannot be told apart from an explicit zero.
        /// </summary>
        [System.ComponentModel.Description("This ID is returned by a call to Com_GetConfigurationId.")]
        long ComConfigurationId {
            get;
            set;
        }
        
        /// <summary>
        /// Has no setter, so the collection object cannot be replaced through this interface. Each
        /// I-PDU's contents are given by string references inside IComIPdu, which name entries of
        /// ComSignal and ComSignalGroup below.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            Contains the configuration parameters of Com I-Pdus.\r\n\r\n                                            COM174: The shortName is used as the symbolic name (ComIpduName) of this I-Pdu when communicating with the PduR. Is optional because the Com module might be used for internal communication only. This parameter is only stored in the XML file, and must not be used within the implementation.\r\n                                        ")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComIPdu> ComIPdu {
            get;
        }
        
        /// <summary>
        /// Entries here are named by IComIPdu.ComIPduGroupRef and by other groups'
        /// ComIPduGroupGroupRef as plain strings. Renaming a group here therefore has to be
        /// mirrored in those strings.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            Contains the configuration parameters of Com I-Pdu groups.\r\n\r\n                                            COM126: The shortName is used as the symbolic name of the I-Pdu group (ComIpduGroupName).\r\n                                            This parameter is only stored in the XML file, and must not be used within the implementation.\r\n                                        ")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComIPduGroup> ComIPduGroup {
            get;
        }
        
        /// <summary>
        /// Group signals are not typed as IComSignal. They have their own interface and are kept in
        /// each IComSignalGroup.ComGroupSignal collection.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                            Contains the configuration parameters of Com signals.\r\n\r\n                                            COM163: The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal.\r\n                                            This parameter is only stored in the XML file, and must not be used within the implementation.\r\n                                        ")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComSignal> ComSignal {
            get;
        }
        
        [System.ComponentModel.Description("\r\n                                            Contains the configuration parameters of Com signal groups.\r\n\r\n                                            COM044: The shortName is used as the symbolic name of the signal group (ComSignalGroupName). This name is also used as the handle name for the signal group. This parameter is only stored in the XML file, and must not be used within the implementation.\r\n                                        ")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComSignalGroup> ComSignalGroup {
            get;
        }
    }
}
