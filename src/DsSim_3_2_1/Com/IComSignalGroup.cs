/*
 * Declares a signal group: the group-level handle, notifications, deadline monitoring,
 * invalid-data and timeout actions, transfer property and update bit, plus its member signals in
 * ComGroupSignal. It has no bit position, size, type, endianness or init value of its own; those
 * live on each IComGroupSignal. So a Replace on timeout or invalid data sets every member to its
 * own ComSignalInitValue. An I-PDU names the group through IComIPdu.ComIPduSignalGroupRef. Timing
 * values are factors of the IComGeneral time base.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    /// <summary>
    /// Repeats the notification and timing members of IComSignal with the same names and types. The
    /// two interfaces are not related by inheritance, so shared handling needs separate code or a
    /// mapping.
    /// </summary>
    public interface IComSignalGroup : IModuleContainer {
        
        /// <summary>
        /// Applies to the whole group when any member is invalid. What counts as invalid comes from
        /// each member's ComSignalDataInvalidValue, since the group declares no such value.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    This parameter defines the action performed upon reception of an invalid signal.\r\n                                                    Relating to signal groups the action in case if one of the included signals is an invalid signal.\r\n                                                    If Replace is used the ComSignalInitValue will be used for the replacement.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComDataInvalidAction> ComDataInvalidAction {
            get;
            set;
        }
        
        /// <summary>
        /// Sender-side function name for the whole group. Null or absent means no error callback.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Only valid on sender side: Name of Com_CbkTxErr callback function to be called.\r\n                                                    If this parameter is omitted no error notification shall take place.\r\n                                                ")]
        string ComErrorNotification {
            get;
            set;
        }
        
        /// <summary>
        /// A factor of the time base: 0.01 s and a factor of 3 give 0.03 s until the first
        /// deadline. It is ignored when ComTimeoutFactor is null or 0.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Defines the first timeout period for the deadline monitoring. Details can be found in [17].\r\n\r\n                                                    Note: See also COM263 for the configuration of the remaining timeout periods.\r\n\r\n                                                    Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n                                                ")]
        System.Nullable<long> ComFirstTimeoutFactor {
            get;
            set;
        }
        
        /// <summary>
        /// Group handle for the send and receive signal-group calls. Each member carries its own
        /// ComHandleId for the shadow-signal calls.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    The numerical value used as the ID.\r\n\r\n                                                    For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.\r\n                                                    For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.\r\n                                                ")]
        long ComHandleId {
            get;
            set;
        }
        
        /// <summary>
        /// Receiver-side callback name. It is relevant only when ComDataInvalidAction above selects
        /// notification.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.\r\n\r\n                                                    Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.\r\n                                                    Only applicable if ComSignalDataInvalidAction is configured to Notify.\r\n                                                ")]
        string ComInvalidNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Names an acknowledge callback. Its kind, Tx or Rx, follows the direction of the
        /// referencing I-PDU.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    On sender side: Name of Com_CbkTxAck callback function to be called.\r\n                                                    On receiver side: Name of Com_CbkRxAck callback function to be called.\r\n\r\n                                                    If this parameter is omitted no notification shall take place.\r\n                                                ")]
        string ComNotification {
            get;
            set;
        }
        
        /// <summary>
        /// With Replace, every entry of ComGroupSignal is set to its own ComSignalInitValue. Null
        /// and None both mean no replacement.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM412: This parameter defines the action performed upon a reception timeout violation.\r\n\r\n                                                    COM500: If this parameter is omitted or configured to None no replacement shall take place.\r\n\r\n                                                    COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.\r\n\r\n                                                    COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComRxDataTimeoutAction> ComRxDataTimeoutAction {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: a time base of 0.005 s and a factor of 40 give 0.2 s. Null or 0 disables
        /// deadline monitoring for the group.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17].\r\n\r\n                                                    Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.\r\n                                                    Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n\r\n                                                    COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring.\r\n\r\n                                                    COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.\r\n                                                ")]
        System.Nullable<long> ComTimeoutFactor {
            get;
            set;
        }
        
        /// <summary>
        /// One name for both directions, read according to the direction of the referencing I-PDU.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    On sender side: Name of Com_CbkTxTOut callback function to be called.\r\n                                                    On receiver side: Name of Com_CbkRxTOut callback function to be called.\r\n                                                ")]
        string ComTimeoutNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Group-level property of type EnumComTransferProperty. When it is TRIGGERED_ON_CHANGE,
        /// the members' optional ComTransferProperty, of type EnumComTransferProperty1, decides
        /// which member changes count.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.\r\n\r\n                                                    TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.\r\n\r\n                                                    PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.\r\n\r\n                                                    TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.\r\n\r\n                                                    TRIGGERED_WITHOUT_REPETITION:  Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition.\r\n\r\n                                                    TRIGGERED_ON_CHANGE_WITHOUT_REPETITION: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition, but only in case the written value is different to the locally stored (last written or init) value.\r\n                                                ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComTransferProperty> ComTransferProperty {
            get;
            set;
        }
        
        /// <summary>
        /// One update bit for the whole group, in the I-PDU's bit numbering. Null means the group
        /// has no update bit.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    Bit position of update-bit inside I-PDU.\r\n\r\n                                                    If this attribute is omitted then there is no update-bit.\r\n                                                    This setting must be consistently on sender and on receiver side.\r\n                                                ")]
        System.Nullable<long> ComUpdateBitPosition {
            get;
            set;
        }
        
        /// <summary>
        /// Refers to the group as a whole. Each member keeps its own SystemTemplateSystemSignalRef.
        /// </summary>
        [System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (SystemTemplate)  which this ComSignalGroup represents.")]
        string SystemTemplateSignalGroupRef {
            get;
            set;
        }
        
        /// <summary>
        /// Getter-only collection of members. They are reached through this collection rather than
        /// through IComConfig.ComSignal.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                    COM520: This container contains the configuration parameters of group signals. I.e. signals that are included within a signal group.\r\n\r\n                                                    COM521: The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal. This parameter is only stored in the XML file, and must not be used within the implementation.\r\n                                                ")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComGroupSignal> ComGroupSignal {
            get;
        }
    }
}
