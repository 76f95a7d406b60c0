using DsSimCom = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Configuration of one I-PDU as the code generator sees it. ComIPduRxHandleId is nullable
    /// because only received I-PDUs carry an ID; a sent I-PDU leaves it empty. ComIPduSize is in
    /// bytes, while the EcuC Pdu length is in bits, so an 8-byte CAN I-PDU matches a PduLength of
    /// 64. Signals and signal groups are tied to this I-PDU only through the string references in
    /// ComIPduSignalRef and ComIPduSignalGroupRef, and those collections are read-only properties,
    /// so entries are added to them rather than the collection being replaced. ComTxIPdu holds the
    /// extra settings that apply to sent I-PDUs.
    /// </summary>
    public interface IComIPdu : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// If there is a callout defined for this I-PDU this parameter contains the name of the callout function..
        /// </summary>
        [global::System.ComponentModel.Description("If there is a callout defined for this I-PDU this parameter contains the name of the callout function..")]
        string ComIPduCallout { get; set; }

        /// <summary>
        /// The numerical value used as the ID of this I-PDU. The Com_IPduRxHandleId is required by the API calls to receive I-PDUs from the PduR.
        /// It is only present for I-PDU is received from the PduR, because Com is the starting module for Tx I-PDUs and there is no need to define IDs for Tx I-PDUs in the Com module.
        /// </summary>
        [global::System.ComponentModel.Description("The numerical value used as the ID of this I-PDU. The Com_IPduRxHandleId is required by the API calls to receive I-PDUs from the PduR.\r\nIt is only present for I-PDU is received from the PduR, because Com is the starting module for Tx I-PDUs and there is no need to define IDs for Tx I-PDUs in the Com module.")]
        long? ComIPduRxHandleId { get; set; }

        /// <summary>
        /// For the definition of the two modes Immediate and Defered, see COM298.
        /// </summary>
        [global::System.ComponentModel.Description("For the definition of the two modes Immediate and Defered, see COM298.")]
        DsSimCom.EnumComIPduSignalProcessing? ComIPduSignalProcessing { get; set; }

        /// <summary>
        /// <br />
        /// The size of the I-PDU in bytes. 
        /// <br />
        /// <br />
        /// The maximum size is limited by the underlying communication interface.
        /// <br />
        /// <br />
        /// 0-8 for CAN and LIN
        /// <br />
        /// <br />
        /// 0-254 for FlexRay
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description("The size of the I-PDU in bytes. \r\n\r\nThe maximum size is limited by the underlying communication interface.\r\n\r\n0-8 for CAN and LIN\r\n\r\n0-254 for FlexRay")]
        long ComIPduSize { get; set; }

        /// <summary>
        /// The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.
        /// </summary>
        [global::System.ComponentModel.Description("The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.")]
        DsSimCom.EnumComIpduDirection ComIpduDirection { get; set; }

        /// <summary>
        /// Reference to the I-PDU group this I-PDU belongs to.
        /// </summary>
        [global::System.ComponentModel.Description("Reference to the I-PDU group this I-PDU belongs to.")]
        string ComIPduGroupRef { get; set; }

        /// <summary>
        /// References to all signal groups contained in this I-Pdu
        /// </summary>
        [global::System.ComponentModel.Description("References to all signal groups contained in this I-Pdu")]
        torneTec.CmnEcuConfigBaseServices.IParameters<string> ComIPduSignalGroupRef { get; }

        /// <summary>
        /// References to all signals contained in this I-PDU.
        /// </summary>
        [global::System.ComponentModel.Description("References to all signals contained in this I-PDU.")]
        torneTec.CmnEcuConfigBaseServices.IParameters<string> ComIPduSignalRef { get; }

        /// <summary>
        /// Reference to the global Pdu structure to allow harmonization of handle IDs in the COM-Stack.
        /// </summary>
        [global::System.ComponentModel.Description("Reference to the global Pdu structure to allow harmonization of handle IDs in the COM-Stack.")]
        string PduIdRef { get; set; }

        /// <summary>
        /// This container contains additional transmission related configuration parameters of COM I-PDUs
        /// </summary>
        [global::System.ComponentModel.Description("This container contains additional transmission related configuration parameters of COM I-PDUs")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComTxIPdu> ComTxIPdu { get; }
    }
}
