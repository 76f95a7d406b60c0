/*
 * Enumerations for the choice-valued parameters of the COM configuration, each carrying its help
 * text in a Description attribute. Every member has an explicit integer starting at 0. Because
 * each value is written out, reordering the members leaves their numbers unchanged.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com
{
	[Description("This parameter defines the action performed upon reception "+
"of an invalid signal.\r\n"+
"Relating to signal groups the action in case if one of the included "+
"signals is an invalid signal.\r\n"+
"If Replace is used the ComSignalInitValue will be used "+
"for the replacement.")]
    public enum EnumComDataInvalidAction {

        /// <summary>
        /// The zero member, so an unassigned EnumComDataInvalidAction defaults to NOTIFY rather
        /// than REPLACE.
        /// </summary>
        NOTIFY = 0,

        REPLACE = 1,
    }
	[Description("For the definition of the two modes Immediate and Defered, "+
"see COM298.")]
    public enum EnumComIPduSignalProcessing {

        DEFERED = 0,

        IMMEDIATE = 1,
    }
	[Description("The direction defines if this I-PDU, and therefore the contributing signals "+
"and signal groups, shall be send or received.")]
    public enum EnumComIpduDirection {

        /// <summary>
        /// At 0, RECEIVE is the default value of an unset EnumComIpduDirection.
        /// </summary>
        RECEIVE = 0,

        SEND = 1,
    }
	[Description("\r\n"+
"                          COM412: This parameter defines the action performed upon a reception timeout "+
"violation.\r\n\r\n"+
"                          COM500: If this parameter is omitted or configured to None no replacement "+
"shall take place.\r\n\r\n"+
"                          COM470:  Relating to signals: When this parameter is set to Replace, "+
"the replacement value used shall be the ComInitValue.\r\n\r\n"+
"                          COM513: Relating to signal groups: When this parameter is set to Replace, all "+
"included signals shall be set to their ComInitValue.\r\n"+
"                        ")]
    public enum EnumComRxDataTimeoutAction {

        /// <summary>
        /// NONE is 0, so default(EnumComRxDataTimeoutAction) means no replacement, the same as the
        /// omitted case.
        /// </summary>
        NONE = 0,

        REPLACE = 1,
    }
	[Description("Defines the endianness of the signal's network representation.")]
    public enum EnumComSignalEndianess {

        BIG_ENDIAN = 0,

        LITTLE_ENDIAN = 1,

        OPAQUE = 2,
    }
	[Description("The AUTOSAR type of the signal. "+
"Whether or not the signal is signed or unsigned can be found by examining the "+
"value of this attribute.\r\n"+
"This type could also be used to reserved appropriate storage in "+
"AUTOSAR COM.")]
    public enum EnumComSignalType {

        BOOLEAN = 0,

        SINT16 = 1,

        SINT32 = 2,

        /// <summary>
        /// Values follow the alphabetical order of the names, not the width. SINT8 is 3 while
        /// SINT16 is 1, so code must not infer size or signedness from the numeric order.
        /// </summary>
        SINT8 = 3,

        UINT16 = 4,

        UINT32 = 5,

        UINT8 = 6,

        UINT8_N = 7,
    }
	[Description("Derived from [18].")]
    public enum EnumComTransferProperty {

        PENDING = 0,

        TRIGGERED = 1,
    }
	[Description("The available transmission modes described in [18] "+
"shall be extended by the additional mode None.\r\n\r\n"+
"The transmission mode None shall not have any further sub-attributes "+
"in the ComTxMode object.")]
    public enum EnumComTxModeMode {

        DIRECT = 0,

        MIXED = 1,

        /// <summary>
        /// NONE is 2, between MIXED and PERIODIC rather than last, because it follows the
        /// alphabetical numbering.
        /// </summary>
        NONE = 2,

        PERIODIC = 3,
    }
}
