/*
 * Declares one member signal of a signal group. It gives the member's placement in the I-PDU by
 * bit position and size, plus its type, endianness, byte length, handle, initial value and invalid
 * value. It also holds an optional invalid-value callback name, an optional flag for
 * change-triggered transfer and a string link to the system description. Unlike IComSignal it has
 * no timeout, update-bit, error or acknowledge members; those settings sit on the owning
 * IComSignalGroup, which lists its members in ComGroupSignal.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    /// <summary>
    /// Reached through IComSignalGroup.ComGroupSignal, not from IComConfig directly.
    /// </summary>
    public interface IComGroupSignal : IModuleContainer {
        
        /// <summary>
        /// Bit number within the I-PDU numbering. A member at 16 with ComBitSize 8 covers I-PDU
        /// bits 16 through 23, wherever the group's shadow buffer keeps it.
        /// </summary>
        [System.ComponentModel.Description("Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.")]
        long ComBitPosition {
            get;
            set;
        }
        
        /// <summary>
        /// Counted in bits, while ComSignalLength below counts bytes. Keep the two apart when
        /// converting sizes.
        /// </summary>
        [System.ComponentModel.Description("Size in bits.")]
        long ComBitSize {
            get;
            set;
        }
        
        /// <summary>
        /// Non-nullable, so every group signal carries a handle. As a plain long it gets no range
        /// or uniqueness check in this interface.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            The numerical value used as the ID.\r\n\r\n                                                            For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.\r\n                                                            For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.\r\n                                                        ")]
        long ComHandleId {
            get;
            set;
        }
        
        /// <summary>
        /// Takes effect only on the receiving side. The action that selects notification is the
        /// owning IComSignalGroup.ComDataInvalidAction, since this interface declares none of its
        /// own.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.\r\n\r\n                                                            Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.\r\n                                                            Only applicable if ComSignalDataInvalidAction is configured to Notify.\r\n                                                        ")]
        string ComInvalidNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable, so a member may have no invalid value. When a received value matches, the
        /// action taken comes from the owning group's ComDataInvalidAction.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            COM391: On receiver side:\r\n                                                            When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.\r\n\r\n                                                            COM501: On sender side:\r\n                                                            This configures the data invalid value that is used by a call to Com_InvalidateSignal.\r\n                                                        ")]
        System.Nullable<long> ComSignalDataInvalidValue {
            get;
            set;
        }
        
        /// <summary>
        /// Non-nullable enum, set per member, so members of one group can each state their own byte
        /// order.
        /// </summary>
        [System.ComponentModel.Description("Defines the endianness of the signal's network representation.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComSignalEndianess ComSignalEndianess {
            get;
            set;
        }
        
        /// <summary>
        /// Example of the lower-n-bits rule: with ComBitSize 4, a configured 0x1F yields 0xF. For
        /// UINT8[n] with n = 2, the value 0x0102 puts 0x02 in the last byte and 0x01 in the one
        /// before it. A null value is the unset state, which the Description maps to 0.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            COM170: Initial value for this signal. The default value is 0.\r\n                                                            The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.\r\n\r\n                                                            COM483: If the signal is of type UINT[n], the Integer\'s least significant byte shall be assigned to the byte array’s last byte. The second-least significant byte shall be assigned to the byte array’s last but one byte, and so on.\r\n                                                        ")]
        System.Nullable<long> ComSignalInitValue {
            get;
            set;
        }
        
        /// <summary>
        /// Read only for the UINT8[n] type. Its range of 1 to 8 bytes caps the array at 8 bytes.
        /// </summary>
        [System.ComponentModel.Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
        System.Nullable<long> ComSignalLength {
            get;
            set;
        }
        
        /// <summary>
        /// Signedness comes from this enum, while the init and invalid values are always stored as
        /// signed long. Reading those values correctly needs both.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.\r\n                                                            This type could also be used to reserved appropriate storage in AUTOSAR COM.\r\n                                                        ")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComSignalType ComSignalType {
            get;
            set;
        }
        
        /// <summary>
        /// Typed with EnumComTransferProperty1, a different enum from the EnumComTransferProperty
        /// used by IComSignal and IComSignalGroup, so values cannot be assigned across without
        /// conversion. The Description requires the members of one group to be all set or all null.
        /// This interface cannot enforce that, so it has to be checked across the group's
        /// ComGroupSignal entries.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            Optionally defines whether this group signal shall contribute to the\r\n                                                            TRIGGERED_ON_CHANGE transfer property of the signal group. If at least one group signal of a signal group has the ComTransferProperty\r\n                                                            configured all other group signals of that signal group shall have the attribute configured as well.\r\n\r\n                                                            PENDING: a change of the value of this group signal shall not be considered\r\n                                                            in the evaluation of the signal groups ComTransferProperty.\r\n\r\n                                                            TRIGGERED_ON_CHANGE:  a change of the value of this group signal shall be\r\n                                                            considered in the in the evaluation of the signal groups ComTransferProperty.\r\n                                                        ")]
        System.Nullable<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComTransferProperty1> ComTransferProperty {
            get;
            set;
        }
        
        /// <summary>
        /// A string, not an object link. The owning group refers to its own mapping through the
        /// separate SystemTemplateSignalGroupRef.
        /// </summary>
        [System.ComponentModel.Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
        string SystemTemplateSystemSignalRef {
            get;
            set;
        }
    }
}
