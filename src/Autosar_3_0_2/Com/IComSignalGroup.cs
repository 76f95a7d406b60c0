using DsSimCom = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Configuration of a signal group whose member signals travel together in one I-PDU.
    /// ComHandleId identifies the whole group for the send and receive calls, while each
    /// IComGroupSignal in ComGroupSignal carries its own handle. Those member signals keep
    /// ComBitPosition relative to the I-PDU, not to the shadow buffer. When ComRxDataTimeoutAction
    /// is REPLACE, every member signal is reset to its own init value. When it is left empty or
    /// NONE, nothing is replaced. When ComTimeoutFactor is empty or 0, monitoring is off and
    /// ComFirstTimeoutFactor is ignored. ComDataInvalidAction applies as soon as any one member
    /// signal is received invalid. ComTransferProperty uses the full transfer enum. An empty
    /// ComUpdateBitPosition means the group has no update bit.
    /// </summary>
    public interface IComSignalGroup : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.
        /// </summary>
        [global::System.ComponentModel.Description("Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.")]
        long ComBitPosition { get; set; }

        /// <summary>
        /// Size in bits.
        /// </summary>
        [global::System.ComponentModel.Description("Size in bits.")]
        long ComBitSize { get; set; }

        /// <summary>
        /// <br />
        /// This parameter defines the action performed upon reception of an invalid signal.
        /// Relating to signal groups the action in case if one of the included signals is an invalid signal.
        /// If Replace is used the ComSignalInitValue will be used for the replacement.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          This parameter defines the action performed upon reception of an invalid signal.
                          Relating to signal groups the action in case if one of the included signals is an invalid signal.
                          If Replace is used the ComSignalInitValue will be used for the replacement.
                        ")]
        DsSimCom.EnumComDataInvalidAction ComDataInvalidAction { get; set; }

        /// <summary>
        /// <br />
        /// Only valid on sender side: Name of Com_CbkTxErr callback function to be called.
        /// If this parameter is omitted no error notification shall take place.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          Only valid on sender side: Name of Com_CbkTxErr callback function to be called.
                          If this parameter is omitted no error notification shall take place.
                        ")]
        string ComErrorNotification { get; set; }

        /// <summary>
        /// <br />
        /// Defines the first timeout period for the deadline monitoring. Details can be found in [17].
        /// <br />
        /// <br />
        /// Note: See also COM263 for the configuration of the remaining timeout periods.
        /// <br />
        /// <br />
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          Defines the first timeout period for the deadline monitoring. Details can be found in [17].

                          Note: See also COM263 for the configuration of the remaining timeout periods.

                          Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
                        ")]
        long? ComFirstTimeoutFactor { get; set; }

        /// <summary>
        /// <br />
        /// The numerical value used as the ID.
        /// <br />
        /// <br />
        /// For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal. <br />
        /// For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          The numerical value used as the ID.

                          For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.
                          For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.
                        ")]
        long ComHandleId { get; set; }

        /// <summary>
        /// <br />
        /// Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.
        /// <br />
        /// <br />
        /// Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group. 
        /// Only applicable if ComSignalDataInvalidAction is configured to Notify.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.

                          Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.
                          Only applicable if ComSignalDataInvalidAction is configured to Notify.
                        ")]
        string ComInvalidNotification { get; set; }

        /// <summary>
        /// <br />
        /// On sender side: Name of Com_CbkTxAck callback function to be called.
        /// On receiver side: Name of Com_CbkRxAck callback function to be called.
        /// <br />
        /// <br />
        /// If this parameter is omitted no notification shall take place.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          On sender side: Name of Com_CbkTxAck callback function to be called.
                          On receiver side: Name of Com_CbkRxAck callback function to be called.

                          If this parameter is omitted no notification shall take place.
                        ")]
        string ComNotification { get; set; }

        /// <summary>
        /// <br />
        /// COM412: This parameter defines the action performed upon a reception timeout violation.
        /// <br />
        /// <br />
        /// COM500: If this parameter is omitted or configured to None no replacement shall take place.
        /// <br />
        /// <br />
        /// COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.
        /// <br />
        /// <br />
        /// COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          COM412: This parameter defines the action performed upon a reception timeout violation.

                          COM500: If this parameter is omitted or configured to None no replacement shall take place.

                          COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.

                          COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.
                        ")]
        DsSimCom.EnumComRxDataTimeoutAction? ComRxDataTimeoutAction { get; set; }

        /// <summary>
        /// <br />
        /// COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17].
        /// 
        /// Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// 
        /// COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring.
        /// 
        /// COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17].

                          Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.
                          Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.

                          COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring.

                          COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.
                        ")]
        long? ComTimeoutFactor { get; set; }

        /// <summary>
        /// <br />
        /// On sender side: Name of Com_CbkTxTOut callback function to be called.
        /// On receiver side: Name of Com_CbkRxTOut callback function to be called.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          On sender side: Name of Com_CbkTxTOut callback function to be called.
                          On receiver side: Name of Com_CbkRxTOut callback function to be called.
                        ")]
        string ComTimeoutNotification { get; set; }

        /// <summary>
        /// <br />
        /// Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.
        /// <br />
        /// <br />
        /// TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.
        /// <br />
        /// <br />
        /// PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.
        /// <br />
        /// <br />
        /// TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.

                          TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.

                          PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.

                          TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.
                        ")]
        DsSimCom.EnumComTransferProperty? ComTransferProperty { get; set; }

        /// <summary>
        /// <br />
        /// Bit position of update-bit inside I-PDU.
        /// <br />
        /// <br />
        /// If this attribute is omitted then there is no update-bit.
        /// <br />
        /// <br />
        /// This setting must be consistently on sender and on receiver side.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          Bit position of update-bit inside I-PDU.

                          If this attribute is omitted then there is no update-bit.
                          This setting must be consistently on sender and on receiver side.
                        ")]
        long? ComUpdateBitPosition { get; set; }

        /// <summary>
        /// Reference to the ISignalToIPduMapping that contains a reference to the ISignal (SystemTemplate)  which this ComSignalGroup represents.
        /// </summary>
        [global::System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (SystemTemplate)  which this ComSignalGroup represents.")]
        string SystemTemplateSignalGroupRef { get; set; }

        /// <summary>
        /// <br />
        /// COM520: This container contains the configuration parameters of group signals. I.e. signals that are included within a signal group.
        /// 
        /// COM521: The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal. This parameter is only stored in the XML file, and must not be used within the implementation.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                          COM520: This container contains the configuration parameters of group signals. I.e. signals that are included within a signal group.

                          COM521: The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal. This parameter is only stored in the XML file, and must not be used within the implementation.
                        ")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComGroupSignal> ComGroupSignal { get; }
    }
}
