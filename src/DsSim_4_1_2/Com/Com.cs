/*
 * Describes, as interfaces and enums, the parameter model of the Com module that the generator
 * plugin reads and edits. ICom is the root and exposes two get-only containers: ComGeneral for
 * module-wide settings, and ComConfig for per-configuration-set content such as the signal, I-PDU
 * group and I-PDU containers declared below. Enumerated parameters use the enums at the top. A
 * nullable property (long?, bool?, enum?) marks a parameter that may be absent, while a
 * non-nullable one always yields a value. Links between containers are plain strings rather than
 * typed objects, so a consumer has to resolve them itself. Each member's Description attribute
 * holds its specification text, which can be read through System.ComponentModel.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;

/// <summary>
/// The two attributes tie this root interface to two definition paths: one under the plugin's own
/// tree and the standard AUTOSAR EcucDefs Com path. None of the container interfaces below carries
/// such attributes.
/// </summary>
[DefinitionRef("/torneTec_Sim/Com")]
[RefinedDefinitionRef("/AUTOSAR/EcucDefs/Com")]
public interface ICom :
	IModule,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// Get-only, so general parameters are changed through the returned container and the container
	/// itself cannot be replaced through this interface; the same holds for ComConfig below.
	/// </summary>
	[Description("Contains the general configuration parameters of the Com module.")]
	IComGeneral ComGeneral { get; }
	[Description("This container contains the configuration parameters and sub containers of the COM module. This container is a MultipleConfigurationContainer, i.e. this container and its sub-containers exist once per configuration set.")]
	IComConfig ComConfig { get; }
}
/// <summary>
/// Only two directions exist, and IComIPdu.ComIpduDirection is non-nullable, so each I-PDU is
/// either received or sent. RECEIVE has value 0, which makes it what default(EnumComIpduDirection)
/// yields.
/// </summary>
[Description("The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.")]
public enum EnumComIpduDirection
{
	RECEIVE,
	SEND,
}
/// <summary>
/// For the definition of the two modes Immediate and Defered, see COM298.
/// </summary>
[Description("For the definition of the two modes Immediate and Defered, see COM298.")]
public enum EnumComIPduSignalProcessing
{
	/// <summary>
	/// DEFERED is value 0 and IMMEDIATE is 1. Because IComIPdu.ComIPduSignalProcessing is nullable,
	/// an unconfigured mode can be held as null rather than reading as DEFERED.
	/// </summary>
	DEFERED,
	IMMEDIATE,
}
/// <summary>
/// Group-signal variant with only two literals, used by IComGroupSignal.ComTransferProperty. It is
/// a separate type from EnumComTransferProperty, so values should cross between the two by name:
/// TRIGGERED_ON_CHANGE is 1 here but 2 there, and a numeric cast of 1 would produce TRIGGERED.
/// </summary>
[Description(@"
                              Optionally defines whether this group signal shall contribute to the
                              TRIGGERED_ON_CHANGE transfer property of the signal group. If at least one group signal of a signal group has the ComTransferProperty
                              configured all other group signals of that signal group shall have the attribute configured as well.

                              PENDING: a change of the value of this group signal shall not be considered
                              in the evaluation of the signal groups ComTransferProperty.

                              TRIGGERED_ON_CHANGE:  a change of the value of this group signal shall be
                              considered in the in the evaluation of the signal groups ComTransferProperty.
                            ")]
public enum EnumComTransferProperty1
{
	PENDING,
	TRIGGERED_ON_CHANGE,
}
/// <summary>
/// Used by IComSignalGroup.ComRxDataTimeoutAction; NONE and an omitted value behave the same, per
/// COM500.
/// </summary>
[Description(@"
                          COM412: This parameter defines the action performed upon a reception timeout violation.

                          COM500: If this parameter is omitted or configured to None no replacement shall take place.

                          COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.

                          COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.
                        ")]
public enum EnumComRxDataTimeoutAction
{
	/// <summary>
	/// NONE is value 0 and REPLACE is 1, so a zero-initialized value of this enum reads as NONE,
	/// the no-replacement action.
	/// </summary>
	NONE,
	REPLACE,
}
/// <summary>
/// Signal-level transfer property, used by IComSignal.ComTransferProperty. The literals are in
/// alphabetical order, giving PENDING 0, TRIGGERED 1, TRIGGERED_ON_CHANGE 2,
/// TRIGGERED_ON_CHANGE_WITHOUT_REPETITION 3 and TRIGGERED_WITHOUT_REPETITION 4. Code must therefore
/// not assume that a literal and its without-repetition twin sit next to each other.
/// </summary>
[Description(@"
                          Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.

                          TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.

                          PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.

                          TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.

                          TRIGGERED_WITHOUT_REPETITION:  Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition.

                          TRIGGERED_ON_CHANGE_WITHOUT_REPETITION: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition, but only in case the written value is different to the locally stored (last written or init) value.
                        ")]
public enum EnumComTransferProperty
{
	PENDING,
	TRIGGERED,
	TRIGGERED_ON_CHANGE,
	TRIGGERED_ON_CHANGE_WITHOUT_REPETITION,
	TRIGGERED_WITHOUT_REPETITION,
}
/// <summary>
/// The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
///   This type could also be used to reserved appropriate storage in AUTOSAR COM.
/// </summary>
[Description(@"
                          The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
                          This type could also be used to reserved appropriate storage in AUTOSAR COM.
                        ")]
public enum EnumComSignalType
{
	/// <summary>
	/// Values follow alphabetical order, from BOOLEAN 0 through UINT8_N 7, not size order, so SINT8
	/// (3) comes after SINT32 (2). The S prefix marks the three signed integer types.
	/// </summary>
	BOOLEAN,
	SINT16,
	SINT32,
	SINT8,
	UINT16,
	UINT32,
	UINT8,
	/// <summary>
	/// UINT8_N is the one literal whose byte count comes from ComSignalLength (1..8 according to
	/// that parameter's description); for every other literal that length is ignored.
	/// </summary>
	UINT8_N,
}
/// <summary>
/// This parameter defines the action performed upon reception of an invalid signal.
///   Relating to signal groups the action in case if one of the included signals is an invalid signal.
///   If Replace is used the ComSignalInitValue will be used for the replacement.
/// </summary>
[Description(@"
                          This parameter defines the action performed upon reception of an invalid signal.
                          Relating to signal groups the action in case if one of the included signals is an invalid signal.
                          If Replace is used the ComSignalInitValue will be used for the replacement.
                        ")]
public enum EnumComDataInvalidAction
{
	/// <summary>
	/// NOTIFY is 0 and REPLACE is 1. NOTIFY is the action under which ComInvalidNotification
	/// applies, and REPLACE falls back to the configured init value.
	/// </summary>
	NOTIFY,
	REPLACE,
}
[Description("Defines the endianness of the signal's network representation.")]
public enum EnumComSignalEndianess
{
	/// <summary>
	/// Besides the two byte orders there is a third literal, OPAQUE. BIG_ENDIAN is value 0, and
	/// ComSignalEndianess is non-nullable on both signal interfaces, so every signal carries one of
	/// these three.
	/// </summary>
	BIG_ENDIAN,
	LITTLE_ENDIAN,
	OPAQUE,
}
/// <summary>
/// The available transmission modes described in [18] shall be extended by the additional mode None.
///   
///   The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
/// </summary>
[Description(@"
                                      The available transmission modes described in [18] shall be extended by the additional mode None.

                                      The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
                                    ")]
public enum EnumComTxModeMode
{
	/// <summary>
	/// Alphabetical order puts NONE at value 2, between MIXED (1) and PERIODIC (3), with DIRECT at
	/// 0, so the numeric value implies no ranking of the modes.
	/// </summary>
	DIRECT,
	MIXED,
	NONE,
	PERIODIC,
}
/* *********************************************************************************************** */
/* ******************************************* Interface Definitions ******************************** */
/* *********************************************************************************************** */

/* *********************************************************************************************** */
/* ***************************************** ComGroupSignal Definition ***************************************** */
/* *********************************************************************************************** */

public interface IComGroupSignal :
	IModuleContainer,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// Nullable because it only matters for EnumComSignalType.UINT8_N. For example, UINT8_N with
	/// length 4 is a four-byte array, while for UINT16 any value here is ignored.
	/// </summary>
	[Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
	long? ComSignalLength { get; set; }
	/// <summary>
	/// Non-nullable, so every group signal exposes a handle ID; nothing in this interface makes IDs
	/// unique across signals or signal groups.
	/// </summary>
	[Description("\r\n                              The numerical value used as the ID.\r\n\r\n                              For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.\r\n                              For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.\r\n                            ")]
	long ComHandleId { get; set; }
	/// <summary>
	/// Counted in bits, like ComBitPosition below, whereas IComIPdu.ComIPduSize is in bytes. An
	/// 8-byte I-PDU therefore offers bit positions 0 to 63 for the signal's position and size.
	/// </summary>
	[Description("Size in bits.")]
	long ComBitSize { get; set; }
	/// <summary>
	/// Worked example of the lower-n-bits rule: an 8-bit signal configured with 511 (0x1FF) starts
	/// at 255 (0xFF). For a two-byte UINT8[n], the value 0x0102 puts 0x02 in the last byte and 0x01
	/// in the first.
	/// </summary>
	[Description(@"
                              COM170: Initial value for this signal. The default value is 0.
                              The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.

                              COM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte arrayâ€™s last byte. The second-least significant byte shall be assigned to the byte arrayâ€™s last but one byte, and so on.
                            ")]
	long? ComSignalInitValue { get; set; }
	/// <summary>
	/// Nullable like the init value, so "no invalid value configured" is distinguishable from an
	/// invalid value of 0. The same long serves both to detect invalid data on reception and to
	/// write it when sending.
	/// </summary>
	[Description("\r\n                              COM391: On receiver side:\r\n                              When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.\r\n\r\n                              COM501: On sender side:\r\n                              This configures the data invalid value that is used by a call to Com_InvalidateSignal.\r\n                            ")]
	long? ComSignalDataInvalidValue { get; set; }
	[Description("Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.")]
	long ComBitPosition { get; set; }
	[Description(@"
                              The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
                              This type could also be used to reserved appropriate storage in AUTOSAR COM.
                            ")]
	EnumComSignalType ComSignalType { get; set; }
	[Description("Defines the endianness of the signal's network representation.")]
	EnumComSignalEndianess ComSignalEndianess { get; set; }
	[Description(@"
                              Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.

                              Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.
                              Only applicable if ComSignalDataInvalidAction is configured to Notify.
                            ")]
	string ComInvalidNotification { get; set; }
	/// <summary>
	/// A path string, not a typed link, so the referenced mapping has to be found by matching this
	/// string.
	/// </summary>
	[Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
	string SystemTemplateSystemSignalRef { get; set; }
	/// <summary>
	/// Nullable. The description requires all group signals of one group to either set it or all
	/// leave it null, a rule this interface itself does not check.
	/// </summary>
	[Description(@"
                              Optionally defines whether this group signal shall contribute to the
                              TRIGGERED_ON_CHANGE transfer property of the signal group. If at least one group signal of a signal group has the ComTransferProperty
                              configured all other group signals of that signal group shall have the attribute configured as well.

                              PENDING: a change of the value of this group signal shall not be considered
                              in the evaluation of the signal groups ComTransferProperty.

                              TRIGGERED_ON_CHANGE:  a change of the value of this group signal shall be
                              considered in the in the evaluation of the signal groups ComTransferProperty.
                            ")]
	EnumComTransferProperty1? ComTransferProperty { get; set; }
}
/* *********************************************************************************************** */
/* ***************************************** ComIPduGroup Definition ***************************************** */
/* *********************************************************************************************** */

public interface IComIPduGroup :
	IModuleContainer,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// Non-nullable handle ID used by the start and stop calls for the group; uniqueness among
	/// groups is not expressed here.
	/// </summary>
	[Description("\r\n                          The numerical value used as the ID of this I-PDU Group .\r\n\r\n                          The ComIPduGroupHandleId is required by the API calls to start and stop I-PDU Groups.\r\n\r\n                          For the rational for the range see COM187.\r\n                        ")]
	long ComIPduGroupHandleId { get; set; }
	/// <summary>
	/// Get-only collection of strings, so nesting is edited in place. An empty collection means the
	/// group is contained in no other group.
	/// </summary>
	[Description("References to all I-PDU groups including this I-PDU group. If this reference is omitted, this I-PDU group is not included in another I-PDU group.")]
	IParameters<string> ComIPduGroupGroupRef { get; }
}


/* *********************************************************************************************** */
/* ***************************************** ComSignal Definition ***************************************** */
/* *********************************************************************************************** */

public interface IComSignal :
	IModuleContainer,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// Nullable, giving three states: null, NOTIFY (value 0) or REPLACE. Null is therefore distinct
	/// from NOTIFY.
	/// </summary>
	[Description(@"
                          This parameter defines the action performed upon reception of an invalid signal.
                          Relating to signal groups the action in case if one of the included signals is an invalid signal.
                          If Replace is used the ComSignalInitValue will be used for the replacement.
                        ")]
	EnumComDataInvalidAction? ComDataInvalidAction { get; set; }
	[Description("The ComSignalLength specifies the n (in Bytes: 1..8) of the type UINT8[n]. For other types it will be ignored.")]
	long? ComSignalLength { get; set; }
	[Description(@"
                          The numerical value used as the ID.

                          For signals it is required by the API calls Com_UpdateShadowSignal, Com_ReceiveShadowSignal and Com_InvalidateShadowSignal.
                          For signals groups it is required by the Com_SendSignalGroup and Com_ReceiveSignalGroup calls.
                        ")]
	long ComHandleId { get; set; }
	/// <summary>
	/// Taken as a factor of the time base (see IComGeneral.ComConfigurationTimeBase), a base of
	/// 0.01 s with factor 5 gives a first timeout of 50 ms. It is ignored when ComTimeoutFactor is
	/// null or 0.
	/// </summary>
	[Description(@"
                          Defines the first timeout period for the deadline monitoring. Details can be found in [17].

                          Note: See also COM263 for the configuration of the remaining timeout periods.

                          Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
                        ")]
	long? ComFirstTimeoutFactor { get; set; }
	[Description("Size in bits.")]
	long ComBitSize { get; set; }
	/// <summary>
	/// Null and 0 both switch deadline monitoring off. With a 0.01 s base, a factor of 10 gives a
	/// 100 ms period for the timeouts after the first one.
	/// </summary>
	[Description(@"
                          COM263: Defines the timeout period for the deadline monitoring. Details can be found in [17].

                          Note: The period for the ComFirstTimeoutFactor could differ from the ComTimeoutFactor.
                          Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.

                          COM264: If deadline monitoring is used on a signal with an update-bit this defines the timeout for deadline monitoring.

                          COM333: If the timeout is omitted or configured to 0 than no timeout monitoring shall take place. In this case ComFirstTimeoutFactor shall be ignored.
                        ")]
	long? ComTimeoutFactor { get; set; }
	[Description(@"
                          COM170: Initial value for this signal. The default value is 0.
                          The lower n-bits of the configured Integer shall be used as init-value for an n-bit sized signal type.

                          COM483: If the signal is of type UINT[n], the Integer's least significant byte shall be assigned to the byte arrayâ€™s last byte. The second-least significant byte shall be assigned to the byte arrayâ€™s last but one byte, and so on.
                        ")]
	long? ComSignalInitValue { get; set; }
	/// <summary>
	/// Null means the signal has no update bit. When set, the position lies in the same I-PDU bit
	/// space as ComBitPosition, i.e. within ComIPduSize * 8 bits.
	/// </summary>
	[Description("\r\n                          Bit position of update-bit inside I-PDU.\r\n\r\n                          If this attribute is omitted then there is no update-bit.\r\n                          This setting must be consistently on sender and on receiver side.\r\n                        ")]
	long? ComUpdateBitPosition { get; set; }
	[Description("\r\n                          COM391: On receiver side:\r\n                          When this value is received it is recognized as the invalid value and the appropriate invalid action (as specified by ComDataInvalidAction) is performed.\r\n\r\n                          COM501: On sender side:\r\n                          This configures the data invalid value that is used by a call to Com_InvalidateSignal.\r\n                        ")]
	long? ComSignalDataInvalidValue { get; set; }
	[Description("Starting position within the I-PDU. This parameter refers to the position in the I-PDU and not in the shadow buffer.")]
	long ComBitPosition { get; set; }
	[Description("\r\n                          The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.\r\n                          This type could also be used to reserved appropriate storage in AUTOSAR COM.\r\n                        ")]
	EnumComSignalType ComSignalType { get; set; }
	[Description("Defines the endianness of the signal's network representation.")]
	EnumComSignalEndianess ComSignalEndianess { get; set; }
	/// <summary>
	/// Nullable, so an unset property is distinguishable from PENDING, which has value 0.
	/// </summary>
	[Description(@"
                          Defines if a write access to this signal can trigger the transmission of the corresponding I-PDU. If the I-PDU is triggered, depends also on the transmission mode of the corresponding I-PDU.

                          TRIGGERED: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU.

                          PENDING: A write access to this signal never triggers the transmission of the corresponding I-PDU.

                          TRIGGERED_ON_CHANGE: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU, but only in case the written value is different to the locally stored (last written or init) value.

                          TRIGGERED_WITHOUT_REPETITION:  Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition.

                          TRIGGERED_ON_CHANGE_WITHOUT_REPETITION: Depending on the transmission mode, a write access to this signal can trigger the transmission of the corresponding I-PDU just once without a repetition, but only in case the written value is different to the locally stored (last written or init) value.
                        ")]
	EnumComTransferProperty? ComTransferProperty { get; set; }
	[Description("Reference to the ISignalToIPduMapping that contains a reference to the ISignal (System Template) which this ComSignal (or ComGroupSignal) represents.")]
	string SystemTemplateSystemSignalRef { get; set; }

	/// <summary>
	/// This and the three callback parameters below are plain function-name strings. Whether the
	/// sender or receiver callback is meant follows from the direction of the I-PDU that contains
	/// the signal.
	/// </summary>
	[Description(@"
                          Only valid on receiver side: Name of Com_CbkRxInv callback function to be called.

                          Name of the function which notifies the RTE about the reception of an invalidated signal/ signal group.
                          Only applicable if ComSignalDataInvalidAction is configured to Notify.
                        ")]
	string ComInvalidNotification { get; set; }
	[Description(@"
                          Only valid on sender side: Name of Com_CbkTxErr callback function to be called.
                          If this parameter is omitted no error notification shall take place.
                        ")]
	string ComErrorNotification { get; set; }
	[Description(@"
                          On sender side: Name of Com_CbkTxTOut callback function to be called.
                          On receiver side: Name of Com_CbkRxTOut callback function to be called.
                        ")]
	string ComTimeoutNotification { get; set; }
	[Description(@"
                          On sender side: Name of Com_CbkTxAck callback function to be called.
                          On receiver side: Name of Com_CbkRxAck callback function to be called.

                          If this parameter is omitted no notification shall take place.
                        ")]
	string ComNotification { get; set; }
}
/* *********************************************************************************************** */
/* ***************************************** ComGeneral Definition ***************************************** */
/* *********************************************************************************************** */

public interface IComGeneral :
	IModuleContainer, 
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// bool? gives three states: true, false, or null for not configured.
	/// </summary>
	[Description(@"
                      The error hook shall contain code to call the Det.
                      If this parameter is configured COM_DEV_ERROR_DETECT shall be set to ON as output of the configuration tool. (as input for the source code), see COM028.
                    ")]
	bool? ComConfigurationUseDet { get; set; }
	/// <summary>
	/// Non-nullable double in seconds. For example, 0.005 means the main functions run every 5 ms,
	/// and a timing factor of 20 on this base equals 100 ms.
	/// </summary>
	[Description(@"
                      If no ComTimeBase container is specified this value defines the period between successive calls to the Main Functions (Rx, Tx, Routing) of AUTOSAR COM in seconds. In this case this ComConfigurationTimeBase value is used by the COM generator to take the values of the Tx/Rx/Routing related timing configuration parameters of the COM module to internal implementation specific counter or tick values. The COM module's internal timing handling is implementation specific.

                      If additionally a ComTimeBase container and its mandatory parameters ComTxTimeBase, ComRxTimeBase and ComGwTimeBase are specified this value defines the time base for all timing configuration parameters (which are specified as factors of this ComConfigurationTimeBase). In this case the time base parameters from ComTimeBase container are used by the COM generator to transform the values of the Tx/Rx/Routing related timing configuration parameters of the COM module to internal implementation specific counter or tick values to support the possibly different time bases for Tx/Rx/Routing. The COM module's internal timing handling is implementation specific.
                    ")]
	double ComConfigurationTimeBase { get; set; }
	/// <summary>
	/// A collection rather than a single optional property, so absence shows up as zero entries.
	/// The meaning of ComConfigurationTimeBase depends on whether an entry exists.
	/// </summary>
	[Description("Contains the timebase parameters for Tx, Rx and routing.")]
	IContainers<IComTimeBase> ComTimeBase { get; }
}

/* *********************************************************************************************** */
/* ***************************************** ComIPdu Definition ***************************************** */
/* *********************************************************************************************** */

public interface IComIPdu :
	IModuleContainer,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// Non-nullable, so every I-PDU has exactly one of the two directions.
	/// </summary>
	[Description("The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.")]
	EnumComIpduDirection ComIpduDirection { get; set; }
	[Description("For the definition of the two modes Immediate and Defered, see COM298.")]
	EnumComIPduSignalProcessing? ComIPduSignalProcessing { get; set; }
	[Description("The name of the I-PDU in the lower level.")]
	string ComTargetIPduName { get; set; }
	/// <summary>
	/// Nullable because only received I-PDUs need this ID; for a SEND I-PDU it is expected to be
	/// absent.
	/// </summary>
	[Description(@"
                          The numerical value used as the ID of this I-PDU. The Com_IPduRxHandleId is required by the API calls to receive I-PDUs from the PduR.
                          It is only present for I-PDU is received from the PduR, because Com is the starting module for Tx I-PDUs and there is no need to define IDs for Tx I-PDUs in the Com module.
                        ")]
	long? ComIPduRxHandleId { get; set; }
	/// <summary>
	/// Bytes, not bits: a CAN I-PDU of size 8 gives 64 bits for signal positions. 0 lies within the
	/// allowed range for every listed bus.
	/// </summary>
	[Description(@"
                          The size of the I-PDU in bytes.

                          The maximum size is limited by the underlying communication interface.

                          0-8 for CAN and LIN

                          0-254 for FlexRay
                        ")]
	long ComIPduSize { get; set; }
	/// <summary>
	/// This and the next two members are get-only string collections that link the I-PDU to its
	/// groups, signal groups and signals by reference. An empty collection means no member of that
	/// kind.
	/// </summary>
	[Description("Reference to all I-PDU groups including this I-PDU.")]
	IParameters<string> ComIPduGroupRef { get; }
	[Description("References to all signal groups contained in this I-Pdu")]
	IParameters<string> ComIPduSignalGroupRef { get; }
	[Description("References to all signals contained in this I-PDU.")]
	IParameters<string> ComIPduSignalRef { get; }
	/// <summary>
	/// A single string reference, resolved by matching it against the global Pdu structure rather
	/// than held as a typed object.
	/// </summary>
	[Description("Reference to the global Pdu structure to allow harmonization of handle IDs in the COM-Stack.")]
	string PduIdRef { get; set; }
	/// <summary>
	/// Transmission-related settings are held as a collection of containers rather than as a single
	/// property.
	/// </summary>
	[Description("This container contains additional transmission related configuration parameters of COM I-PDUs")]
	IContainers<IComTxIPdu> ComTxIPdu { get; }
}
