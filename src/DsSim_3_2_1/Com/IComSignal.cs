/*
 * Declares a standalone signal of an I-PDU. It says where the signal sits in the I-PDU and how it
 * is typed, how it is initialised and invalidated, and how reception deadlines and their violation
 * are handled. It also names the callbacks for acknowledge, error, invalid data and timeout, and
 * says whether writing the signal can trigger transmission. The signal is listed in
 * IComConfig.ComSignal and linked to an I-PDU by name through IComIPdu.ComIPduSignalRef. Timing
 * members are integer factors, turned into seconds by multiplying with a time base from
 * IComGeneral. Optional settings are nullable values or strings.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    /// <summary>
    /// Declares layout, type, value and handle members with the same names as IComGroupSignal. The
    /// two interfaces do not inherit from each other, so a change to one leaves the other
    /// untouched.
    /// </summary>
    public interface IComSignal : IModuleContainer {
        
        /// <summary>
        /// Bit number inside the referencing I-PDU. An I-PDU with ComIPduSize 8 offers bit numbers
        /// 0 to 63 for this and for ComUpdateBitPosition.
        /// </summary>
        [System.ComponentModel.Description("Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.")]
        long ComBitPosition {
            get;
            set;
        }
        
        /// <summary>
        /// Counted in bits, while ComSignalLength counts bytes. A 16-bit integer signal has size 16
        /// here.
        /// </summary>
        [System.ComponentModel.Description("Size in bits.")]
        long ComBitSize {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable enum. With Replace, the value put in place of the invalid one is
        /// ComSignalInitValue, which ties this setting to that property. The value compared against
        /// is ComSignalDataInvalidValue.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    This parameter defines the action performed upon reception of an invalid signal.\r\n                                                    Relating to signal groups the action in case if one of the included signals is an invalid signal.\r\n                                                    If Replace is used the ComSignalInitValue will be used for the replacement.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComDataInvalidAction> ComDataInvalidAction {
            get;
            set;
        }
        
        /// <summary>
        /// A function name string. Null or absent means no error callback on the sending side.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Only valid on sender side: Name of Com_CbkTxErr callback function to be called.\r\n                                                    If this parameter is omitted no error notification shall take place.\r\n                                                ")]
        string ComErrorNotification {
            get;
            set;
        }
        
        /// <summary>
        /// A factor of the time base. With ComConfigurationTimeBase 0.01 s, a value of 5 gives a
        /// first deadline of 0.05 s. It is ignored when ComTimeoutFactor is null or 0.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Defines the first timeout period for the deadline monitoring. Details can be found in [17].\r\n\r\n                                                    Note: See also COM263 for the configuration of the remaining timeout periods.\r\n\r\n                                                    Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n                                                ")]
        System.Nullable<long> ComFirstTimeoutFactor {
            get;
            set;
        }
        
        /// <summary>
        /// Non-nullable handle for the signal API. As a plain long it gets no range or uniqueness
        /// check in this interface.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    The numerical value used as the ID.\r\n\r\n                                                    For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.\r\n                                                    For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.\r\n                                                ")]
        long ComHandleId {
            get;
            set;
        }
        
        /// <summary>
        /// Takes effect only on the receiving side, and only when ComDataInvalidAction, declared
        /// above in this interface, selects notification.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.\r\n\r\n                                                    Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.\r\n                                                    Only applicable if ComSignalDataInvalidAction is configured to Notify.\r\n                                                ")]
        string ComInvalidNotification {
            get;
            set;
        }
        
        /// <summary>
        /// One property serves both directions. Which callback kind it names follows
        /// IComIPdu.ComIpduDirection of the I-PDU that references this signal.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    On sender side: Name of Com_CbkTxAck callback function to be called.\r\n                                                    On receiver side: Name of Com_CbkRxAck callback function to be called.\r\n\r\n                                                    If this parameter is omitted no notification shall take place.\r\n                                                ")]
        string ComNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable enum, where null and None both mean no replacement. With Replace, the signal
        /// falls back to ComSignalInitValue when the deadline from ComFirstTimeoutFactor or
        /// ComTimeoutFactor passes.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM412: This parameter defines the action performed upon a reception timeout violation.\r\n\r\n                                                    COM500: If this parameter is omitted or configured to None no replacement shall take place.\r\n\r\n                                                    COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.\r\n\r\n                                                    COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComRxDataTimeoutAction> ComRxDataTimeoutAction {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: with 0xFF on an 8-bit signal, receiving 0xFF starts the
        /// ComDataInvalidAction, and invalidating the signal on the sending side writes 0xFF. Null
        /// means no invalid value is set.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM391: On receiver side:\r\n                                                    When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.\r\n\r\n                                                    COM501: On sender side:\r\n                                                    This configures the data invalid value that is used by a call to Com_InvalidateSignal.\r\n                                                ")]
        System.Nullable<long> ComSignalDataInvalidValue {
            get;
            set;
        }
        
        /// <summary>
        /// Non-nullable enum, so each signal states its byte order explicitly.
        /// </summary>
        [System.ComponentModel.Description("Defines the endianness of the signal's network representation.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComSignalEndianess ComSignalEndianess {
            get;
            set;
        }
        
        /// <summary>
        /// Example: for a 4-bit signal, a configured 0x1F yields 0xF. For UINT8[n] with n = 2 and
        /// value 0x0102, the last byte gets 0x02 and the one before it gets 0x01. Null stands for
        /// the Description's default of 0. The same value is used by Replace for both invalid data
        /// and timeouts.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM170: Initial value for this signal. The default value is 0.\r\n                                                    The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.\r\n\r\n                                                    COM483: If the signal is of type UINT[n], the Integer\'s least significant byte shall be assigned to the byte array’s last byte. The second-least significant byte shall be assigned to the byte array’s last but one byte, and so on.\r\n                                                ")]
        System.Nullable<long> ComSignalInitValue {
            get;
            set;
        }
        
        /// <summary>
        /// Read only for UINT8[n], with a range of 1 to 8 bytes.
        /// </summary>
        [System.ComponentModel.Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
        System.Nullable<long> ComSignalLength {
            get;
            set;
        }
        
        /// <summary>
        /// Signedness follows from this enum, while the init and invalid values are stored as
        /// signed long. The two have to be read together.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.\r\n                                                    This type could also be used to reserved appropriate storage in AUTOSAR COM.\r\n                                                ")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComSignalType ComSignalType {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: a time base of 0.01 s and a factor of 10 give a 0.1 s deadline. Null or 0
        /// turns deadline monitoring off and makes ComFirstTimeoutFactor irrelevant. When
        /// ComUpdateBitPosition is set, this deadline applies to the update bit.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17].\r\n\r\n                                                    Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.\r\n                                                    Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n\r\n                                                    COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring.\r\n\r\n                                                    COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.\r\n                                                ")]
        System.Nullable<long> ComTimeoutFactor {
            get;
            set;
        }
        
        /// <summary>
        /// Like ComNotification, one name covers both directions. The direction of the referencing
        /// I-PDU decides which callback kind it is.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    On sender side: Name of Com_CbkTxTOut callback function to be called.\r\n                                                    On receiver side: Name of Com_CbkRxTOut callback function to be called.\r\n                                                ")]
        string ComTimeoutNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable, typed with EnumComTransferProperty, which IComSignalGroup shares but
        /// IComGroupSignal does not. Whether a write actually leads to a send still depends on the
        /// I-PDU's mode in ComTxModeTrue or ComTxModeFalse.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.\r\n\r\n                                                    TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.\r\n\r\n                                                    PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.\r\n\r\n                                                    TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.\r\n\r\n                                                    TRIGGERED_WITHOUT_REPETITION:  Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition.\r\n\r\n                                                    TRIGGERED_ON_CHANGE_WITHOUT_REPETITION: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition, but only in case the written value is different to the locally stored (last written or init) value.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComTransferProperty> ComTransferProperty {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable; null means no update bit. When set, it is a bit number in the same I-PDU
        /// numbering as ComBitPosition.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Bit position of update-bit inside I-PDU.\r\n\r\n                                                    If this attribute is omitted then there is no update-bit.\r\n                                                    This setting must be consistently on sender and on receiver side.\r\n                                                ")]
        System.Nullable<long> ComUpdateBitPosition {
            get;
            set;
        }
        
        /// <summary>
        /// A string link to the system description. IComSignalGroup uses
        /// SystemTemplateSignalGroupRef instead.
        /// </summary>
        [System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
        string SystemTemplateSystemSignalRef {
            get;
            set;
        }
    }
}
