/*
 * Builds the diagnostic messages that the COM generator plugin reports, as static factory methods
 * with no shared fields. Most messages come from a pair of methods. A private Create method fixes
 * the plugin name, the numeric code, the severity and the dialog format through
 * RawMessage.CreateMessage. A public wrapper then adds the message parameters in a fixed order and
 * returns the message. The handle-invalid, queue-length and timeout factories also walk
 * InterfaceElementInstance collections and attach one child entry per element, built by
 * InterfaceElementAndValueWarningMessage or its error counterpart. Many factories are marked
 * Obsolete but still build and return their message.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ART;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages
{
    /// <summary>
    /// Container class for message creation methods. A message creation method always created the
    /// callee's message and returns it.
    /// </summary>
    internal class ComGeneratorPluginMessages
    {
        /// <param name="comSignal">The COM signal</param>
        internal static RawMessage InconsistentHandleInvalidErrorMessage(string comSignal, IEnumerable<InterfaceElementInstance> interfaceElements)
        {
            // Uses the same code 1116 error as the single-argument overload further down. This
            // overload also attaches per-element children that show each element's invalidation
            // policy.
            RawMessage message = CreateInconsistentHandleInvalidErrorMessage();
            // The signal name is the first and only top-level parameter. It goes through the
            // three-argument Create form with a null third argument, while the simpler overload
            // uses the two-argument form.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal, null));
            // Children are appended in enumeration order. An empty collection gives a message
            // holding only the signal parameter, and a null collection makes foreach throw a
            // NullReferenceException.
            foreach (InterfaceElementInstance interfaceElement in interfaceElements)
            {
                // The as-cast yields null for any element that is not a variable data prototype,
                // and such elements get no child. For example, three elements of which one is an
                // operation give two children.
                var variable = interfaceElement.Element as IVariableDataPrototype;
                if (variable != null)
                {
                    // The policy is looked up on the sender-receiver side of the element's own
                    // interface for this variable. It becomes the value shown in the child entry.
                    HandleInvalidEnum policy = interfaceElement.Interface.SenderReceiverType.GetInvalidationPolicy(variable);
                    // The child uses the error variant, code 1117, so its severity matches the
                    // error parent rather than the warning used by the queue-length and timeout
                    // lists.
                    message.AddChild(InterfaceElementAndValueErrorMessage(variable, policy));
                }

            }
                
            return message;
        }

        /// <param name="comSignal">The COM signal</param>
        internal static RawMessage InconsistentQueueLengthWarningMessage(string comSignal, uint queueLength, IEnumerable<InterfaceElementInstance> interfaceElements)
        {
            // Uses the code 1118 warning, which the int overload further down also uses. That
            // overload adds only the signal and length, with no per-element children.
            RawMessage message = CreateInconsistentQueueLengthWarningMessage();
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal, null));
            // The length is a uint here. A call that passes only a signal and an int resolves to
            // the two-parameter overload instead, because that one has no collection parameter.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, queueLength));
            // Unlike the handle-invalid list, every element produces exactly one child. It shows
            // either its own queue length or a placeholder text, so the child count always equals
            // the element count.
            foreach (InterfaceElementInstance interfaceElement in interfaceElements)
            {
                // The as-cast gives null both when RPortComSpec is null and when it is some other
                // com spec kind, such as a non-queued one. Both cases fall to the placeholder
                // branch.
                var receiverComSpec = interfaceElement.RPortComSpec as IQueuedReceiverComSpec;
                // QueueLength.Value is itself nullable, so the spec can exist without a length.
                // The && short-circuits, so the nullable is never read on a null spec.
                if (receiverComSpec != null && receiverComSpec.QueueLength.Value.HasValue)
                {
                    // Value.Value unwraps the nullable to its number. Example: a queued spec with
                    // length 4 yields a child whose value parameter is 4.
                    message.AddChild(InterfaceElementAndValueWarningMessage(interfaceElement.Element, receiverComSpec.QueueLength.Value.Value));
                }
                else
                {
                    // A missing spec or a spec without a length both show this fixed text in place
                    // of a number. The reader still sees which element lacks the setting.
                    message.AddChild(InterfaceElementAndValueWarningMessage(interfaceElement.Element, "(no receiver queue length specified)"));
                }                
            }
            return message;
        }

        /// <param name="comSignal">The COM signal</param>
        /// <param name="timeout">The timeout</param>
        internal static RawMessage InconsistentTimeoutWarningMessage(string timeoutType, string comSignal, double timeout, IEnumerable<InterfaceElementInstance> aliveTimeouts = null, IEnumerable<InterfaceElementInstance> ackTimeouts = null)
        {
            // Uses the same code 1114 warning as the three-argument overload below. C# overload
            // resolution prefers the candidate that needs no omitted optional arguments, so a call
            // with only three arguments reaches that overload. This one runs only when at least
            // one list is passed.
            RawMessage message = CreateInconsistentTimeoutWarningMessage();
            // Parameter order is timeout type, signal, then timeout value. Each value keeps the
            // position it was added at, so reordering these calls changes which value lands in
            // which slot.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timeoutType, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timeout));
            // Each list is optional and checked for null separately, so a caller can pass just the
            // alive list, just the acknowledgement list, or both.
            if (aliveTimeouts != null)
            {
                // Alive-timeout children are added before any acknowledgement children. With two
                // alive entries and one acknowledgement entry, the message ends up with three
                // children in that order.
                AddAliveTimeouts(message, aliveTimeouts);
            }
            if (ackTimeouts != null)
            {
                AddAcknowledgementTimeouts(message, ackTimeouts);
            }
            return message;
        }

        /// <summary>
        /// Adds one child per element from the receiver side. Each child shows the alive timeout of
        /// a non-queued receiver com spec, or a placeholder when the spec or its value is missing.
        /// </summary>
        private static void AddAliveTimeouts(RawMessage rawMessage, IEnumerable<InterfaceElementInstance> interfaceElements)
        {
            foreach (InterfaceElementInstance interfaceElement in interfaceElements)
            {
                // Only non-queued receiver specs carry an alive timeout here. A queued spec casts
                // to null and falls to the placeholder branch.
                var receiverComSpec = interfaceElement.RPortComSpec as INonqueuedReceiverComSpec;
                if (receiverComSpec != null && receiverComSpec.AliveTimeout.Value.HasValue)
                {
                    // Value.Value unwraps the nullable timeout. The number is passed on as the
                    // child's value parameter, boxed as an object.
                    rawMessage.AddChild(InterfaceElementAndValueWarningMessage(interfaceElement.Element, receiverComSpec.AliveTimeout.Value.Value));
                }
                else
                {
                    rawMessage.AddChild(
                        InterfaceElementAndValueWarningMessage(interfaceElement.Element, "(no alive timeout specified)"));
                }
            }
        }

        /// <summary>
        /// Works like the alive-timeout helper but reads the sender side, PPortComSpec, instead of
        /// the receiver side, and takes the timeout from the transmission acknowledgement.
        /// </summary>
        private static void AddAcknowledgementTimeouts(RawMessage rawMessage, IEnumerable<InterfaceElementInstance> interfaceElements)
        {
            foreach (InterfaceElementInstance interfaceElement in interfaceElements)
            {
                // A null PPortComSpec or a spec of another kind gives null here. The element still
                // gets a child, through the placeholder branch.
                var senderComSpec = interfaceElement.PPortComSpec as ISenderComSpec;
                // The checks go spec, then acknowledgement object, then timeout value. Because &&
                // short-circuits, each later step is read only when the earlier one exists, so a
                // spec without an acknowledgement never dereferences null.
                if (senderComSpec != null && senderComSpec.TransmissionAcknowledge.Value != null
                    && senderComSpec.TransmissionAcknowledge.Value.Timeout.Value.HasValue)
                {
                    rawMessage.AddChild(
                        InterfaceElementAndValueWarningMessage(interfaceElement.Element,
                                                               senderComSpec.TransmissionAcknowledge.Value.Timeout.Value.Value));                        
                }
                else
                {
                    // Covers all three missing cases with the same text: no sender spec, no
                    // acknowledgement, or an acknowledgement without a timeout.
                    rawMessage.AddChild(
                        InterfaceElementAndValueWarningMessage(interfaceElement.Element, "(no acknowledgement timeout specified)"));                        
                }
            }
        }

        private static RawMessage CreateGenericComPluginErrorMessage()
        {
            // Code 1000 opens the sequence of codes used in this class. Every factory here passes
            // the same plugin name and the same two numbers before the code, and differs only in
            // code, severity and dialog format.
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1000, Severity.Error,
                                            DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="message">The message</param>
        internal static RawMessage GenericComPluginErrorMessage(string message)
        {
            // Wraps free text, such as a caller's description, as the single parameter of the
            // generic error.
            RawMessage rawMessage = CreateGenericComPluginErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, message));
            return rawMessage;
        }

        /// <summary>
        /// Marked Obsolete along with its public wrapper, so any use is flagged. The message itself
        /// is still created normally with code 1001.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateTwoCyclicTimingsErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1001, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="ecu">The ECU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage TwoCyclicTimingsErrorMessage(string ecu)
        {
            // The ECU is passed as a plain string parameter, not as a linked model element.
            RawMessage rawMessage = CreateTwoCyclicTimingsErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ecu));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateTwoEventControlledTimingsErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1002, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="frameName">The frame name</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage TwoEventControlledTimingsErrorMessage(string frameName)
        {
            // The frame is passed by name as plain text. The shape is the same as the
            // two-cyclic-timings error, only with code 1002.
            RawMessage rawMessage = CreateTwoEventControlledTimingsErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, frameName));
            return rawMessage;
        }

        private static RawMessage CreatePropertyNotSetErrorMessage()
        {
            // Unlike most errors here, this one uses the property-grid-only dialog format.
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1003, Severity.Error, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="propertyName">The property name</param>
        /// <param name="entity">The entity</param>
        internal static RawMessage PropertyNotSetErrorMessage(string propertyName, string entity)
        {
            RawMessage rawMessage = CreatePropertyNotSetErrorMessage();
            // The property name comes first and the entity name second, and both are plain
            // strings.
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, propertyName));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, entity));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateStructTypeNotSupportedErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1004, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <summary>
        /// Takes an untyped object, so any value can be passed. It is wrapped as a LinkType.None
        /// parameter rather than through the entity-link overload.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage StructTypeNotSupportedErrorMessage(object dataElement)
        {
          RawMessage rawMessage = CreateStructTypeNotSupportedErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, dataElement));
          return rawMessage;
        }

        private static RawMessage CreateDuplicateIPduNameErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1005, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <summary>
        /// The I-PDU element itself is wrapped as a LinkType.None parameter. Later factories
        /// instead pass elements through the entity-link overload together with a name from
        /// ElementNameHelper.
        /// </summary>
        internal static RawMessage DuplicateIPduNameErrorMessage(IISignalIPdu networkMessage)
        {
          RawMessage rawMessage = CreateDuplicateIPduNameErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, networkMessage));
          return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateDuplicateComSignalNameErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1006, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage DuplicateComSignalNameErrorMessage(object clusterSignal)
        {
          RawMessage rawMessage = CreateDuplicateComSignalNameErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, clusterSignal));
          return rawMessage;
        }

        private static RawMessage CreateUnhandledExceptionErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1007, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="message">The message</param>
        internal static RawMessage UnhandledExceptionErrorMessage(string message)
        {
          // Carries only the text it is given. The caller decides what text from the exception to
          // pass in.
          RawMessage rawMessage = CreateUnhandledExceptionErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, message));
          return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateInvalidCallbackNameErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1008, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <summary>
        /// Takes a prefix string and an untyped signal object, added in that order as two plain
        /// parameters.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage InvalidCallbackNameErrorMessage(string prefix, object signal)
        {
          RawMessage rawMessage = CreateInvalidCallbackNameErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, prefix));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, signal));
          return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateInvalidPduNameErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1009, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <summary>
        /// Same two-parameter shape as the invalid callback name error, with a frame object in
        /// place of the signal.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage InvalidPduNameErrorMessage(string prefix, object frame)
        {
          RawMessage rawMessage = CreateInvalidPduNameErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, prefix));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, frame));
          return rawMessage;
        }

        private static RawMessage CreateUpdateComStartedInfoMessage()
        {
            // Information severity with the property-grid-only format. It is paired with the
            // finished message that follows.
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1010, Severity.Information,
                                            DialogFormat.EntityPropertyGridOnly);
        }

        internal static RawMessage UpdateComStartedInfoMessage(IEcucModuleConfigurationValues comConfiguration)
        {
            // Returns an information entry that links the COM module configuration. The other half
            // of the pair, the finished message, takes no parameters.
            RawMessage rawMessage = CreateUpdateComStartedInfoMessage();
            string name, typeName;
            // GetMessageInfos fills the display name through out parameters. That name is handed
            // to AddParameter together with the configuration object itself.
            ElementNameHelper.GetMessageInfos(comConfiguration, out name, out typeName);
            // Uses the AddParameter overload that takes a link type, the element and its name,
            // rather than a ParameterLinkItem.
            rawMessage.AddParameter(LinkType.Entity, comConfiguration, name);
            return rawMessage;
        }

        /// <summary>
        /// Has no private Create partner and adds no parameters, so the message carries only its
        /// code, severity and format.
        /// </summary>
        internal static RawMessage UpdateComFinishedInfoMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1011, Severity.Information, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateGenerateComStartedInfoMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1020, Severity.Information, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ecuConfiguration">The ECU configuration</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage GenerateComStartedInfoMessage(string ecuConfiguration)
        {
            RawMessage rawMessage = CreateGenerateComStartedInfoMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ecuConfiguration));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage GenerateComFinishedInfoMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1021, Severity.Information, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateInvalidComSignalNameErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1100, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage InvalidComSignalNameErrorMessage(string prefix, object signal)
        {
            RawMessage rawMessage = CreateInvalidComSignalNameErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, prefix));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, signal));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateInvalidComNetworkSignalSizeErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1101, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage InvalidComNetworkSignalSizeErrorMessage(object signal, object message)
        {
            // Adds the signal first and the message second, both as untyped objects.
            RawMessage rawMessage = CreateInvalidComNetworkSignalSizeErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, signal));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, message));
            return rawMessage;
        }

        private static RawMessage CreateOverwriteComConfigurationWarningMessage()
        {
          // The only factory in this class that uses the EntityTreeIgnoreXep800Yes dialog format.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1102, Severity.Warning, DialogFormat.EntityTreeIgnoreXep800Yes);
        }

        internal static RawMessage OverwriteComConfigurationWarningMessage(IEcucModuleConfigurationValues comConfiguration)
        {
            // Builds the warning for an existing COM configuration. It links that configuration
            // the same way the update-started message does.
            RawMessage rawMessage = CreateOverwriteComConfigurationWarningMessage();
            string name, typeName;
            ElementNameHelper.GetMessageInfos(comConfiguration, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, comConfiguration, name);
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateSignalIPduIgnoredWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1103, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage SignalIPduIgnoredWarningMessage(object signalIPdu)
        {
            RawMessage rawMessage = CreateSignalIPduIgnoredWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, signalIPdu));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateTwoIPduTriggeringsWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1104, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ipdu">The I-PDU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage TwoIPduTriggeringsWarningMessage(string ipdu)
        {
            RawMessage rawMessage = CreateTwoIPduTriggeringsWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            return rawMessage;
        }

        private static RawMessage CreateIPduInTwoGroupsErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1105, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="ipdu">The I-PDU</param>
        /// <param name="ipduGroup">The I-PDU group</param>
        internal static RawMessage IPduInTwoGroupsErrorMessage(string ipdu, string ipduGroup)
        {
            // Adds two plain strings, the I-PDU first and then the group.
            RawMessage rawMessage = CreateIPduInTwoGroupsErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipduGroup));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateIPduInGroupWithoutTriggeringWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1106, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ipdu">The I-PDU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage IPduInGroupWithoutTriggeringWarningMessage(string ipdu)
        {
            RawMessage rawMessage = CreateIPduInGroupWithoutTriggeringWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateSignalButNoIPduTriggeringWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1107, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ipdu">The I-PDU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage SignalButNoIPduTriggeringWarningMessage(string ipdu)
        {
            RawMessage rawMessage = CreateSignalButNoIPduTriggeringWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateIPduButNoSignalTriggeringWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1108, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ipdu">The I-PDU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage IPduButNoSignalTriggeringWarningMessage(string ipdu)
        {
            RawMessage rawMessage = CreateIPduButNoSignalTriggeringWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateIPduWithoutGroupWarningMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1109, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="ipdu">The I-PDU</param>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage IPduWithoutGroupWarningMessage(string ipdu)
        {
            RawMessage rawMessage = CreateIPduWithoutGroupWarningMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ipdu));
            return rawMessage;
        }

        private static RawMessage CreateInvalidTimingFactorErrorMessage()
        {
          // Code 1110 has the longest parameter list in the class, six values in a fixed order.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1110, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="timebase">The timebase</param>
        /// <param name="timespan">The timespan</param>
        /// <param name="ecu">The ECU</param>
        /// <param name="parameterName">The parameter name</param>
        /// <param name="entityType">The entity type</param>
        /// <param name="entity">The entity</param>
        internal static RawMessage InvalidTimingFactorErrorMessage(double timebase, double timespan, IEcuInstance ecu, string parameterName, string entityType, IBaseElement entity)
        {
          RawMessage rawMessage = CreateInvalidTimingFactorErrorMessage();
          // The two doubles go first, timebase before timespan, and both are added as plain
          // values.
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timebase));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timespan));
          string name, typeName;
          // Resolves the ECU's display name before it is linked. name is then reused for the
          // second entity further down.
          ElementNameHelper.GetMessageInfos(ecu, out name, out typeName);
          // The ECU link is added before the parameter name and entity type, so its position is
          // third.
          rawMessage.AddParameter(LinkType.Entity, ecu, name);
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, parameterName));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, entityType));
          // Overwrites name with the entity's display name. This is only possible because the
          // ECU's name was already passed to AddParameter.
          ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, entity, name);
          return rawMessage;
        }

        internal static RawMessage CreateEcuCWrapperFailedErrorMessage()
        {
          // An internal parameterless factory. Callers use the Create method directly because
          // there is no wrapper that adds parameters.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1111, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateAliveTimeoutMissingErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1112, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage AliveTimeoutMissingErrorMessage(object interfaceElement)
        {
          // Obsolete. It wraps an untyped interface element object as a single plain parameter.
          RawMessage rawMessage = CreateAliveTimeoutMissingErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, interfaceElement));
          return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateAcknowledgementTimeoutMissingErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1113, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage AcknowledgementTimeoutMissingErrorMessage(object interfaceElement)
        {
          // Obsolete. It has the same shape as the alive-timeout-missing error, with code 1113.
          RawMessage rawMessage = CreateAcknowledgementTimeoutMissingErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, interfaceElement));
          return rawMessage;
        }

        private static RawMessage CreateInconsistentTimeoutWarningMessage()
        {
          // This Create method is shared by both InconsistentTimeoutWarningMessage overloads, so a
          // change here affects both.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1114, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }

        /// <param name="timeoutType">The timeout type</param>
        /// <param name="comSignal">The COM signal</param>
        /// <param name="timeout">The timeout</param>
        internal static RawMessage InconsistentTimeoutWarningMessage(string timeoutType, string comSignal, double timeout)
        {
          // This overload adds the three parameters with the two-argument Create form and never
          // attaches children.
          RawMessage rawMessage = CreateInconsistentTimeoutWarningMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timeoutType));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, timeout));
          return rawMessage;
        }

        private static RawMessage CreateInterfaceElementAndValueWarningMessage()
        {
          // This child warning, code 1115, is the entry that the queue-length and timeout lists
          // attach once per element.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1115, Severity.Warning,
                                               DialogFormat.EntityPropertyGridOnly);
        }

        /// <summary>
        /// Accepts any IIdentifiable, so the queue-length and timeout loops can pass an element of
        /// any kind directly.
        /// </summary>
        internal static RawMessage InterfaceElementAndValueWarningMessage(IIdentifiable interfaceElement, object value)
        {
            RawMessage rawMessage= CreateInterfaceElementAndValueWarningMessage();
            string name, typeName;
            // The element's display name feeds the entity link, and the value follows as the
            // second parameter.
            ElementNameHelper.GetMessageInfos(interfaceElement, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, interfaceElement, name);
            // The value is boxed as an object. The same parameter holds a uint length, a double
            // timeout, or a placeholder string.
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, value));
            return rawMessage;
        }

        private static RawMessage CreateInconsistentHandleInvalidErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1116, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="comSignal">The COM signal</param>
        internal static RawMessage InconsistentHandleInvalidErrorMessage(string comSignal)
        {
            // The single-argument form, with no children. It shares code 1116 with the overload
            // that lists invalidation policies.
            RawMessage rawMessage = CreateInconsistentHandleInvalidErrorMessage();
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal));
            return rawMessage;
        }

        private static RawMessage CreateInterfaceElementAndValueErrorMessage()
        {
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1117, Severity.Error,
                                               DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <summary>
        /// The error counterpart of the child entry above, code 1117. It accepts only variable data
        /// prototypes because its only caller reads the invalidation policy from such
        /// elements.
        /// </summary>
        internal static RawMessage InterfaceElementAndValueErrorMessage(IVariableDataPrototype interfaceElement, object value)
        {
            // Builds the same two parameters as the warning child: the linked element first, then
            // the boxed value.
            RawMessage rawMessage = CreateInterfaceElementAndValueErrorMessage();
            string name, typeName;
            ElementNameHelper.GetMessageInfos(interfaceElement, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, interfaceElement, name);
            rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, value));
            return rawMessage;
        }


        private static RawMessage CreateInconsistentQueueLengthWarningMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1118, Severity.Warning, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="comSignal">The COM signal</param>
        internal static RawMessage InconsistentQueueLengthWarningMessage(string comSignal, int queueLength)
        {
          // Takes an int, while the listing overload takes a uint. Both produce code 1118 with the
          // signal and length as parameters.
          RawMessage rawMessage = CreateInconsistentQueueLengthWarningMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, queueLength));
          return rawMessage;
        }

        private static RawMessage CreateInconsistentCanInvalidateWarningMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1119, Severity.Warning, DialogFormat.EntityTreeIgnoreXep800);
        }

        /// <param name="comSignal">The COM signal</param>
        internal static RawMessage InconsistentCanInvalidateWarningMessage(string comSignal)
        {
          // Carries only the signal name as a plain string.
          RawMessage rawMessage = CreateInconsistentCanInvalidateWarningMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, comSignal));
          return rawMessage;
        }

        private static RawMessage CreateSignalIPduWithoutTimingWarningMessage()
        {
            // A warning with the property-grid-only format. The I-PDU is linked as an entity.
            return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1120, Severity.Warning, DialogFormat.EntityPropertyGridOnly);
        }
        
        internal static RawMessage SignalIPduWithoutTimingWarningMessage(IISignalIPdu ipdu)
        {
          // Resolves the I-PDU's display name and adds the I-PDU as the only, linked parameter.
          RawMessage rawMessage = CreateSignalIPduWithoutTimingWarningMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(ipdu, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, ipdu, name);
          return rawMessage;
        }

        internal static RawMessage GlobalPduNotFoundErrorMessage()
        {
          // Parameterless error, called directly with no wrapper.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1121, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        private static RawMessage CreateISignalNotInIPduErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1122, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        internal static RawMessage ISignalNotInIPduErrorMessage(IISignal isignal)
        {
          // The signal is the only parameter and is added as an entity link with its resolved
          // name.
          RawMessage rawMessage = CreateISignalNotInIPduErrorMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(isignal, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, isignal, name);
          return rawMessage;
        }

        [Obsolete("message state is set to obsolete")]
        private static RawMessage CreateCannotCreateMainFunctionMappingErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1123, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        [Obsolete("message state is set to obsolete")]
        internal static RawMessage CannotCreateMainFunctionMappingErrorMessage(object mainFunction, object osTask, object ecuConfiguration)
        {
          RawMessage rawMessage = CreateCannotCreateMainFunctionMappingErrorMessage();
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, mainFunction));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, osTask));
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ecuConfiguration));
          return rawMessage;
        }

        internal static RawMessage MultiplexedIPduIgnoredWarningMessage()
        {
          // Parameterless warning with no Create partner.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1124, Severity.Warning, DialogFormat.EntityTreeIgnoreXep800);
        }

        private static RawMessage CreateDataTypePolicyNotSupportedErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1125, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        internal static RawMessage DataTypePolicyNotSupportedErrorMessage(IISignal iSignal, string dataTypePolicy)
        {
          // Adds the linked signal first and then the policy as a plain string.
          RawMessage rawMessage = CreateDataTypePolicyNotSupportedErrorMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(iSignal, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, iSignal, name);
          rawMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, dataTypePolicy));
          return rawMessage;
        }

        private static RawMessage CreatePduTypeIsNotSupportedMessage()
        {
          // An error that uses the property-grid-only format, unlike most errors in this class.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1126, Severity.Error, DialogFormat.EntityPropertyGridOnly);
        }


        internal static RawMessage PduTypeIsNotSupportedMessage(IBaseElement pdu)
        {
          // Accepts any IBaseElement as the PDU. It is linked by display name as the only
          // parameter.
          RawMessage rawMessage = CreatePduTypeIsNotSupportedMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(pdu, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, pdu, name);
          return rawMessage;
        }

        internal static RawMessage UnsupportedPduTypesFound()
        {
          // Parameterless error called directly. Per-PDU details come from
          // PduTypeIsNotSupportedMessage instead.
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1127, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        private static RawMessage CreateNoSignalTriggeringExistsForIPduMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1128, Severity.Error, DialogFormat.EntityPropertyGridOnly);
        }

        internal static RawMessage NoSignalTriggeringExistsForIPduMessage(IBaseElement ipduWithoutSignalTriggering)
        {
          // Links the I-PDU that lacks a signal triggering as the single entity parameter.
          RawMessage rawMessage = CreateNoSignalTriggeringExistsForIPduMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(ipduWithoutSignalTriggering, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, ipduWithoutSignalTriggering, name);
          return rawMessage;
        }

        private static RawMessage CreateDataMappingMissingMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1129, Severity.Error, DialogFormat.EntityPropertyGridOnly);
        }

        internal static RawMessage DataMappingMissingMessage(IBaseElement signalElement)
        {
          // Links the signal element whose data mapping is missing. The element is the only
          // parameter.
          RawMessage rawMessage = CreateDataMappingMissingMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(signalElement, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, signalElement, name);
          return rawMessage;
        }

        private static RawMessage CreateUnsupportedDataMappingTypeMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1130, Severity.Error, DialogFormat.EntityPropertyGridOnly);
        }

        internal static RawMessage UnsupportedDataMappingTypeMessage(IBaseElement dataMappingType)
        {
          // Links the offending data mapping element by its resolved display name.
          RawMessage rawMessage = CreateUnsupportedDataMappingTypeMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(dataMappingType, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, dataMappingType, name);
          return rawMessage;
        }

        private static RawMessage CreateBaseTypeNotSetErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1131, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        internal static RawMessage BaseTypeNotSetErrorMessage(IBaseElement isignal)
        {
          // The parameter is named isignal but typed as any IBaseElement, and it is linked as the
          // only parameter.
          RawMessage rawMessage = CreateBaseTypeNotSetErrorMessage();
          string name, typeName;
          ElementNameHelper.GetMessageInfos(isignal, out name, out typeName);
          rawMessage.AddParameter(LinkType.Entity, isignal, name);
          return rawMessage;
        }

        private static RawMessage CreateConversionNotSupportedErrorMessage()
        {
          return RawMessage.CreateMessage("ComGeneratorPlugin", 103, 110, 1132, Severity.Error, DialogFormat.EntityTreeIgnoreXep800);
        }

        internal static RawMessage ConversionNotSupportedErrorMessage(IBaseElement iSignal, IBaseElement elementDataType, IBaseElement signalDataType)
        {
            // Links three elements in a fixed order: signal, element data type, then signal data
            // type.
            RawMessage rawMessage = CreateConversionNotSupportedErrorMessage();
            string name, typeName;
            // name is overwritten by each GetMessageInfos call. Every value is passed to
            // AddParameter before the next lookup replaces it, so each link keeps its own name.
            ElementNameHelper.GetMessageInfos(iSignal, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, iSignal, name);
            ElementNameHelper.GetMessageInfos(elementDataType, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, elementDataType, name);
            ElementNameHelper.GetMessageInfos(signalDataType, out name, out typeName);
            rawMessage.AddParameter(LinkType.Entity, signalDataType, name);
            return rawMessage;
        }
    }
}
