/*
 * Declares one I-PDU: its size in bytes, direction, optional receive handle, signal-processing
 * mode, optional callout name and lower-layer name. It also holds the string reference lists that
 * tie it to I-PDU groups, signals and signal groups kept in IComConfig. Transmit settings such as
 * minimum delay, fill byte and transmission modes sit in the nested ComTxIPdu collection. On the
 * receive side this interface offers only ComIPduRxHandleId and the processing mode.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComIPdu : IModuleContainer {
        
        [System.ComponentModel.Description("If there is a callout defined for this I-PDU this parameter contains the name of the callout function..")]
        string ComIPduCallout {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable because transmit I-PDUs carry no receive handle. Check ComIpduDirection before
        /// expecting a value.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    The numerical value used as the ID of this I-PDU. The Com_IPduRxHandleId is required by the API calls to receive I-PDUs from the PduR.\r\n                                                    It is only present for I-PDU is received from the PduR, because Com is the starting module for Tx I-PDUs and there is no need to define IDs for Tx I-PDUs in the Com module.\r\n                                                ")]
        System.Nullable<long> ComIPduRxHandleId {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable enum, so the processing mode can be left unset.
        /// </summary>
        [System.ComponentModel.Description("For the definition of the two modes Immediate and Defered, see COM298.")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComIPduSignalProcessing> ComIPduSignalProcessing {
            get;
            set;
        }
        
        /// <summary>
        /// Bytes, not bits. A size of 8 gives bit numbers 0 to 63 for the ComBitPosition and
        /// ComUpdateBitPosition values of the signals it references.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    The size of the I-PDU in bytes.\r\n\r\n                                                    The maximum size is limited by the underlying communication interface.\r\n\r\n                                                    0-8 for CAN and LIN\r\n\r\n                                                    0-254 for FlexRay\r\n                                                ")]
        long ComIPduSize {
            get;
            set;
        }
        
        /// <summary>
        /// Non-nullable. It decides whether ComIPduRxHandleId or the ComTxIPdu entries are the
        /// relevant part of this I-PDU.
        /// </summary>
        [System.ComponentModel.Description("The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComIpduDirection ComIpduDirection {
            get;
            set;
        }
        
        [System.ComponentModel.Description("The name of the I-PDU in the lower level.")]
        string ComTargetIPduName {
            get;
            set;
        }
        
        /// <summary>
        /// Strings naming IComIPduGroup entries. An I-PDU can sit in several groups, so this is a
        /// list, and the list can be empty.
        /// </summary>
        [System.ComponentModel.Description("Reference to all I-PDU groups including this I-PDU.")]
        IParameters<string> ComIPduGroupRef {
            get;
        }
        
        /// <summary>
        /// Strings naming IComSignalGroup entries in IComConfig. Their members are placed by each
        /// IComGroupSignal's own bit position.
        /// </summary>
        [System.ComponentModel.Description("References to all signal groups contained in this I-Pdu")]
        IParameters<string> ComIPduSignalGroupRef {
            get;
        }
        
        /// <summary>
        /// Strings naming IComSignal entries in IComConfig. Group members are not listed here; they
        /// arrive through ComIPduSignalGroupRef.
        /// </summary>
        [System.ComponentModel.Description("References to all signals contained in this I-PDU.")]
        IParameters<string> ComIPduSignalRef {
            get;
        }
        
        [System.ComponentModel.Description("Reference to the global Pdu structure to allow harmonization of handle IDs in the COM-Stack.")]
        string PduIdRef {
            get;
            set;
        }
        
        /// <summary>
        /// A collection of IComTxIPdu. A transmit I-PDU's minimum delay, unused-area pattern and
        /// true/false transmission modes are read from its entries.
        /// </summary>
        [System.ComponentModel.Description("This container contains additional transmission related configuration parameters of COM I-PDUs")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComTxIPdu> ComTxIPdu {
            get;
        }
    }
}
