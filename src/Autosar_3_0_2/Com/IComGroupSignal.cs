using DsSimCom = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// This container contains the configuration parameters of group signals.<br />
    /// 
    /// I.e. signals that are included within a signal group. <br />
    /// 
    /// The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal. This parameter is only stored in the XML file, and must not be used within the implementation.
    /// </summary>
    public interface IComGroupSignal : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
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
        /// COM391: On receiver side:
        ///                       When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.
        /// 
        /// COM501: On sender side:
        /// This configures the data invalid value that is used by a call to Com_InvalidateSignal.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                              COM391: On receiver side:
                              When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.

                              COM501: On sender side:
                              This configures the data invalid value that is used by a call to Com_InvalidateSignal.
                            ")]
        long ComSignalDataInvalidValue { get; set; }

        /// <summary>
        /// Defines the endianness of the signal's network representation.
        /// </summary>
        [global::System.ComponentModel.Description("Defines the endianness of the signal's network representation.")]
        DsSimCom.EnumComSignalEndianess ComSignalEndianess { get; set; }

        /// <summary>
        /// <br />
        /// COM170: Initial value for this signal. The default value is 0.
        /// The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.
        /// 
        /// COM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte array’s last byte. The second-least significant byte shall be assigned to the byte array’s last but one byte, and so on.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                              COM170: Initial value for this signal. The default value is 0.
                              The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.

                              COM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte arrayâ€™s last byte. The second-least significant byte shall be assigned to the byte arrayâ€™s last but one byte, and so on.
                            ")]
        long? ComSignalInitValue { get; set; }

        /// <summary>
        /// The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.
        /// </summary>
        [global::System.ComponentModel.Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
        long? ComSignalLength { get; set; }

        /// <summary>
        /// <br />
        /// The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
        /// This type could also be used to reserved appropriate storage in AUTOSAR COM.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"
                              The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
                              This type could also be used to reserved appropriate storage in AUTOSAR COM.
                            ")]
        DsSimCom.EnumComSignalType ComSignalType { get; set; }

        /// <summary>
        /// Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.
        /// </summary>
        [global::System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
        string SystemTemplateSystemSignalRef { get; set; }
    }
}
