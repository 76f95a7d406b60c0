using DsSimCom = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Configuration of one signal placed directly in an I-PDU. ComBitPosition counts within the
    /// I-PDU, not within a shadow buffer. Example: a 16-bit signal at position 8 covers bits 8 to
    /// 23, which must fit within ComIPduSize times 8 bits. ComSignalInitValue is nullable and
    /// defaults to 0, and only its lower ComBitSize bits are used: an init value of 0x1FF on an
    /// 8-bit signal becomes 0xFF. ComSignalLength counts bytes from 1 to 8 and applies only to
    /// UINT8_N; other types ignore it. When ComTimeoutFactor is left empty or set to 0, no deadline
    /// monitoring takes place and ComFirstTimeoutFactor is ignored. When ComUpdateBitPosition is
    /// left empty, the signal has no update bit, and the sender and receiver must agree on this
    /// setting. The callback names depend on direction: ComErrorNotification applies only when
    /// sending and ComInvalidNotification only when receiving.
    /// </summary>
    public interface IComSignal : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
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
        /// This parameter defines the action performed upon reception of an invalid signal.
        /// Relating to signal groups the action in case if one of the included signals is an invalid signal.
        /// If Replace is used the ComSignalInitValue will be used for the replacement.
        /// </summary>
        [global::System.ComponentModel.Description("This parameter defines the action performed upon reception of an invalid signal.\r\nRelating to signal groups the action in case if one of the included signals is an invalid signal.\r\nIf Replace is used the ComSignalInitValue will be used for the replacement.")]
        DsSimCom.EnumComDataInvalidAction ComDataInvalidAction { get; set; }

        /// <summary>
        /// Only valid on sender side: Name of Com_CbkTxErr callback function to be called.
        /// If this parameter is omitted no error notification shall take place.
        /// </summary>
        [global::System.ComponentModel.Description("Only valid on sender side: Name of Com_CbkTxErr callback function to be called.\r\nIf this parameter is omitted no error notification shall take place.")]
        string ComErrorNotification { get; set; }

        /// <summary>
        /// Defines the first timeout period for the deadline monitoring. Details can be found in [17].
        /// Note: See also COM263 for the configuration of the remaining timeout periods.
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// </summary>
        [global::System.ComponentModel.Description("Defines the first timeout period for the deadline monitoring. Details can be found in [17].\r\n\r\nNote: See also COM263 for the configuration of the remaining timeout periods.\r\n\r\nDepending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.")]
        long? ComFirstTimeoutFactor { get; set; }

        /// <summary>
        /// The numerical value used as the ID.
        /// For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.
        /// For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.
        /// </summary>
        [global::System.ComponentModel.Description("The numerical value used as the ID.\r\n\r\nFor signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.\r\nFor signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.")]
        long ComHandleId { get; set; }

        /// <summary>
        /// Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.
        /// Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group. 
        /// Only applicable if ComSignalDataInvalidAction is configured to Notify.
        /// </summary>
        [global::System.ComponentModel.Description("Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.\r\n\r\nName of the function which notifies the RTE about the reception of an invalidated signal/ signal group. \r\nOnly applicable if ComSignalDataInvalidAction is configured to Notify.")]
        string ComInvalidNotification { get; set; }

        /// <summary>
        /// On sender side: Name of Com_CbkTxAck callback function to be called.
        /// On receiver side: Name of Com_CbkRxAck callback function to be called.
        /// If this parameter is omitted no notification shall take place.
        /// </summary>
        [global::System.ComponentModel.Description("On sender side: Name of Com_CbkTxAck callback function to be called.\r\nOn receiver side: Name of Com_CbkRxAck callback function to be called.\r\n\r\nIf this parameter is omitted no notification shall take place.")]
        string ComNotification { get; set; }

        /// <summary>
        /// COM391: On receiver side:
        ///               When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.
        /// 
        /// COM501: On sender side:
        /// This configures the data invalid value that is used by a call to Com_InvalidateSignal.
        /// </summary>
        [global::System.ComponentModel.Description("COM391: On receiver side:\r\n                          When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.\r\n\r\nCOM501: On sender side:\r\nThis configures the data invalid value that is used by a call to Com_InvalidateSignal.")]
        long ComSignalDataInvalidValue { get; set; }

        /// <summary>
        /// Defines the endianness of the signal's network representation.
        /// </summary>
        [global::System.ComponentModel.Description("Defines the endianness of the signal's network representation.")]
        DsSimCom.EnumComSignalEndianess ComSignalEndianess { get; set; }

        /// <summary>
        /// COM170: Initial value for this signal. The default value is 0.
        /// The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.
        /// 
        /// COM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte array’s last byte. The second-least significant byte shall be assigned to the byte array’s last but one byte, and so on.
        /// </summary>
        [global::System.ComponentModel.Description("COM170: Initial value for this signal. The default value is 0.\r\nThe lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.\r\n\r\nCOM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte array\u0092s last byte. The second-least significant byte shall be assigned to the byte array\u0092s last but one byte, and so on.")]
        long? ComSignalInitValue { get; set; }

        /// <summary>
        /// The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.
        /// </summary>
        [global::System.ComponentModel.Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
        long? ComSignalLength { get; set; }

        /// <summary>
        /// The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
        /// This type could also be used to reserved appropriate storage in AUTOSAR COM.
        /// </summary>
        [global::System.ComponentModel.Description("The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.\r\nThis type could also be used to reserved appropriate storage in AUTOSAR COM.")]
        DsSimCom.EnumComSignalType ComSignalType { get; set; }

        /// <summary>
        /// COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17]. 
        /// Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring. 
        /// COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.
        /// </summary>
        [global::System.ComponentModel.Description("COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17]. \r\n\r\nNote: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.\r\nDepending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n\r\nCOM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring. \r\n\r\nCOM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.")]
        long? ComTimeoutFactor { get; set; }

        /// <summary>
        /// On sender side: Name of Com_CbkTxTOut callback function to be called.
        /// On receiver side: Name of Com_CbkRxTOut callback function to be called.
        /// </summary>
        [global::System.ComponentModel.Description("On sender side: Name of Com_CbkTxTOut callback function to be called.\r\nOn receiver side: Name of Com_CbkRxTOut callback function to be called.")]
        string ComTimeoutNotification { get; set; }

        /// <summary>
        /// Derived from [18].
        /// </summary>
        [global::System.ComponentModel.Description("Derived from [18].")]
        DsSimCom.EnumComTransferProperty? ComTransferProperty { get; set; }

        /// <summary>
        /// Bit position of update-bit inside I-PDU.
        /// If this attribute is omitted then there is no update-bit.
        /// This setting must be consistently on sender and on receiver side.
        /// </summary>
        [global::System.ComponentModel.Description("Bit position of update-bit inside I-PDU.\r\n\r\nIf this attribute is omitted then there is no update-bit.\r\nThis setting must be consistently on sender and on receiver side.")]
        long? ComUpdateBitPosition { get; set; }

        /// <summary>
        /// Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.
        /// </summary>
        [global::System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
        string SystemTemplateSystemSignalRef { get; set; }
    }
}
