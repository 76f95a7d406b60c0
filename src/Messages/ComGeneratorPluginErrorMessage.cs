using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;

using torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.SoftwareSystems.InterfaceElements;
using torneTec.SystemDesk.Entities.Topology;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages
{
    /// <summary>
    /// Base class for all error messages
    /// </summary>
    public abstract class ComGeneratorPluginErrorMessage : ErrorMessage
    {
        /// <summary>
        /// Main constructor which sets the ModuleName, the ModuleNumber and the SubModuleNumber
        /// </summary>
        protected ComGeneratorPluginErrorMessage()
        {
            // These three identifiers are shared by every message of this add-in and, together
            // with MessageCode, identify the message; keep them in step with the warning and info
            // bases and with the classes that set them by hand.
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            // Errors always surface in a dialog, whereas warnings and info messages only show in
            // the environment.
            DialogFormat = DialogFormat.MessageAlwaysShown;
        }

        /// <summary>
        /// Main constructor which sets the ModuleName, the ModuleNumber, the SubModuleNumber and the message of the message
        /// </summary>
        /// <param name="message">the message text passed to the base message</param>
        protected ComGeneratorPluginErrorMessage(string message)
            : base(message)
        {
            // Same identifiers as the parameterless constructor; the message text comes from the
            // base, so MessageCode is still set by the subclass.
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            DialogFormat = DialogFormat.MessageAlwaysShown;
        }
    }


    /// <summary>
    /// Reports that a runnable could not be mapped to an OS task within an ECU configuration.
    /// Parameters in order: runnable, task, ECU configuration, each linked to its entity.
    /// </summary>
    public class CannotCreateMainFunctionMappingErrorMessage : ComGeneratorPluginErrorMessage
    {
        public CannotCreateMainFunctionMappingErrorMessage(RunnableValue runnable, EcuConfigurationContainer osTask, EcuConfiguration ecuConfiguration)
        {
            MessageCode = 1123;
            // Each parameter carries the display name plus link info, so the message can navigate
            // to the entity; the order of AddParameter calls fixes the {0}, {1}, {2} placeholders.
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", runnable);
            this.AddParameter(runnable.Name, parameterValue1);
            string parameterValue2 = MessageForwarder.EncodeParameterLinkInfo("entity", osTask);
            this.AddParameter(osTask.Name, parameterValue2);
            string parameterValue3 = MessageForwarder.EncodeParameterLinkInfo("entity", ecuConfiguration);
            this.AddParameter(ecuConfiguration.Name, parameterValue3);
        }

    }


    /// <summary>
    /// Base class for all warning messages
    /// </summary>
    public abstract class ComGeneratorPluginWarningMessage : WarningMessage
    {
        /// <summary>
        /// Main constructor which sets the ModuleName, the ModuleNumber and the SubModuleNumber
        /// </summary>
        protected ComGeneratorPluginWarningMessage()
        {
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            // Warnings, unlike errors, do not force a dialog.
            DialogFormat = DialogFormat.MessageShownInEnvironment;
        }

        /// <summary>
        /// Main constructor which sets the ModuleName, the ModuleNumber, the SubModuleNumber and the message of the message
        /// </summary>
        /// <param name="message">the message text passed to the base message</param>
        protected ComGeneratorPluginWarningMessage(string message)
            : base(message)
        {
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            DialogFormat = DialogFormat.MessageShownInEnvironment;
        }
    }


    /// <summary>
    /// Error 1113: an interface element lacks an acknowledgement timeout. Parameter {0} is the
    /// linked element.
    /// </summary>
    public class AcknowledgementTimeoutMissingErrorMessage : ComGeneratorPluginErrorMessage
    {
        public AcknowledgementTimeoutMissingErrorMessage(DataInterfaceElementValue interfaceElement)
        {
            MessageCode = 1113;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", interfaceElement);
            this.AddParameter(interfaceElement.Name, parameterValue1);
        }

    }


    /// <summary>
    /// Error 1112: an interface element lacks an alive timeout. Parameter {0} is the linked
    /// element.
    /// </summary>
    public class AliveTimeoutMissingErrorMessage : ComGeneratorPluginErrorMessage
    {
        public AliveTimeoutMissingErrorMessage(DataInterfaceElementValue interfaceElement)
        {
            MessageCode = 1112;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", interfaceElement);
            this.AddParameter(interfaceElement.Name, parameterValue1);
        }

    }


    /// <summary>
    /// Error 1122: an I-signal is not placed in any I-PDU. Parameter {0} is the linked I-signal.
    /// </summary>
    public class ISignalNotInIPduErrorMessage : ComGeneratorPluginErrorMessage
    {
        public ISignalNotInIPduErrorMessage(ISignalValue isignal)
        {
            MessageCode = 1122;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", isignal);
            this.AddParameter(isignal.Name, parameterValue1);
        }

    }


    /// <summary>
    /// GlobalPduNotFoundErrorMessage
    /// <para>Error Message: 1121.</para>
    /// <para>Parameters: [0] = 'SignalIPdu'</para>
    /// </summary>
    public class GlobalPduNotFoundErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = SignalIPdu
        /// </summary>
        public GlobalPduNotFoundErrorMessage(SignalIPduValue signalIPdu)
        {
            MessageCode = 1121;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", signalIPdu);
            this.AddParameter(signalIPdu.Name, parameterValue1);
        }
    }

    /// <summary>
    /// CreateEcuCWrapperFailedErrorMessage
    /// <para>Error Message: 1111. Creating of ECUC wrapper failed.</para>
    /// </summary>
    public class CreateEcuCWrapperFailedErrorMessage : ComGeneratorPluginErrorMessage
    {
        public CreateEcuCWrapperFailedErrorMessage()
        {
            // No parameters are added, so the message text must not contain placeholders.
            MessageCode = 1111;
        }
    }

    /// <summary>
    /// DuplicateIPduNameErrorMessage
    /// <para>Error Message: 1005. The I-PDU '{0}' has a name which is already used by another property within the same scope. Therefore that I-PDU is ignored by the update of the IPduGroup configuration.</para>
    /// <para>Parameters: [0] = 'SignalIPdu'</para>
    /// </summary>
    public class DuplicateIPduNameErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = Signal I-PDU
        /// </summary>
        public DuplicateIPduNameErrorMessage(SignalIPduValue signalIPdu)
        {
            MessageCode = 1005;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", signalIPdu);
            this.AddParameter(signalIPdu.Name, parameterValue1);
        }
    }

    /// <summary>
    /// Base class for all info messages
    /// </summary>
    public abstract class ComGeneratorPluginInfoMessage : InfoMessage
    {
        /// <summary>
        /// Main constructor which sets the ModuleName, the ModuleNumber and the SubModuleNumber
        /// </summary>
        protected ComGeneratorPluginInfoMessage()
        {
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            DialogFormat = DialogFormat.MessageShownInEnvironment;
        }
    }

    /// <summary>
    /// InconsistenHandleInvalidErrorMessage
    /// <para>Error Message: 1116. All 'receiver port handle invalid' specifications of the interface elements linked to the ComSignal '{0}' must be specified consistently.</para>
    /// <para>Parameters: [0] = 'comSignalName'</para>
    /// </summary>
    public class InconsistenHandleInvalidErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = COM group signal Name
        /// parameter 'interfaceElements' of DataInterfaceElementValue
        /// </summary>
        public InconsistenHandleInvalidErrorMessage(string comSignal, IEnumerable<DataInterfaceElementValue> interfaceElements)
        {
            MessageCode = 1116;
            this.AddParameter(comSignal);
            // Only DataElementValue items get a child line; other interface element kinds in the
            // sequence are skipped silently. An empty sequence yields the message with no
            // children.
            foreach (var data in interfaceElements.OfType<DataElementValue>())
            {
                // One child per element shows its handle-invalid value, or a placeholder text when
                // no required com spec exists, so the inconsistency can be seen side by side.
                this.AddChild(data.IsRequiredComSpecAvailable ? new InterfaceElementAndValueErrorMessage(data, data.RequiredComSpec.ReceiverHandleInvalid) : new InterfaceElementAndValueErrorMessage(data, "(handle invalid not specified)"));
            }
        }
    }

    /// <summary>
    /// InconsistentCanInvalidateWarningMessage
    /// <para>Warning Message: 1119. All 'can invalidate' specifications of the interface elements linked to the ComSignal '{0}' must be specified consistently.</para>
    /// <para>Parameters: [0] = 'comSignalName'</para>
    /// </summary>
    public class InconsistentCanInvalidateWarningMessage : ComGeneratorPluginWarningMessage
    {
        /// <summary>
        /// parameter '{0}' = COM group name
        /// parameter 'interfaceElements' of DataInterfaceElementValue
        /// </summary>
        public InconsistentCanInvalidateWarningMessage(string comSignal, IEnumerable<DataInterfaceElementValue> interfaceElements)
        {
            MessageCode = 1119;
            this.AddParameter(comSignal);
            // Same filtering as the handle-invalid error, but this uses the provided (sender) com
            // spec because 'can invalidate' is a sender property.
            foreach (DataElementValue data in interfaceElements.OfType<DataElementValue>())
            {
                this.AddChild(data.IsProvidedComSpecAvailable ? new InterfaceElementAndValueWarningMessage(data, data.ProvidedComSpec.SenderCanInvalidate) : new InterfaceElementAndValueWarningMessage(data, "('can invalidate' not specified)"));
            }
        }
    }

    /// <summary>
    /// InconsistentQueueLengthWarningMessage
    /// <para>Warning Message: 1118. All 'receiver queue length' specifications of the interface elements linked to the ComSignal '{0}' must be specified consistently. The value {1} will be used for all interface elements.</para>
    /// <para>Parameters: [0] = 'SignalGroup'; [1] = 'queueLength'</para>
    /// </summary>
    public class InconsistentQueueLengthWarningMessage : ComGeneratorPluginWarningMessage
    {
        /// <summary>
        /// parameter '{0}' = COM group Name
        /// parameter 'queueLength'
        /// parameter 'interfaceElements' of DataInterfaceElementValue
        /// </summary>
        public InconsistentQueueLengthWarningMessage(string comSignal, int queueLength, IEnumerable<DataInterfaceElementValue> interfaceElements)
        {
            MessageCode = 1118;
            this.AddParameter(comSignal);
            this.AddParameter(queueLength.ToString());
            // Queue length is a receiver property of event messages, so only EventMessageValue
            // items are listed here, unlike the data-element checks.
            foreach (EventMessageValue data in interfaceElements.OfType<EventMessageValue>())
            {
                this.AddChild(data.IsRequiredComSpecAvailable ? new InterfaceElementAndValueWarningMessage(data, data.RequiredComSpec.ReceiverQueueLength) : new InterfaceElementAndValueWarningMessage(data, "(no receiver queue length specified)"));
            }
        }
    }

    /// <summary>
    /// InconsistentTimeoutWarningMessage
    /// <para>Warning Message: 1114. All '{0}' specifications of the interface elements linked to the ComSignal '{1}' must be specified consistently. '{2}s' will be used for all interface elements.</para>
    /// <para>Parameters: [0] = 'timeoutType'; [1] = 'comSignal'; [2] = 'timeout'</para>
    /// </summary>
    public class InconsistentTimeoutWarningMessage : ComGeneratorPluginWarningMessage
    {
        /// <summary>
        /// parameter '{0}' = timeout type
        /// parameter '{1}' = COM signal Name
        /// parameter '{2}' = timeout
        /// </summary>
        public InconsistentTimeoutWarningMessage(string timeoutType, string comSignal, float timeout)
        {
            MessageCode = 1114;
            this.AddParameter(timeoutType);
            this.AddParameter(comSignal);
            // Formatted with the current culture, so the decimal separator depends on the user's
            // locale.
            this.AddParameter(timeout.ToString());
        }

        /// <summary>
        /// parameter 'interfaceElements' of DataInterfaceElementValue
        /// </summary>
        public void AddAliveTimeouts(IEnumerable<DataInterfaceElementValue> interfaceElements)
        {
            // Children are added separately from the constructor, so the caller picks which
            // timeout kind to list. Only DataElementValue items are listed.
            foreach (DataElementValue data in interfaceElements.OfType<DataElementValue>())
            {
                // A required com spec can exist without an alive timeout, so both are checked
                // before .Value is read.
                if (data.IsRequiredComSpecAvailable && data.RequiredComSpec.ReceiverAliveTimeout != null)
                {
                    this.AddChild(new InterfaceElementAndValueWarningMessage(data, data.RequiredComSpec.ReceiverAliveTimeout.Value));
                }
                else
                {
                    this.AddChild(new InterfaceElementAndValueWarningMessage(data, "(no alive timeout specified)"));
                }
            }
        }

        /// <summary>
        /// parameter 'interfaceElements' of DataInterfaceElementValue
        /// </summary>
        public void AddAcknowledgementTimeouts(IEnumerable<DataInterfaceElementValue> interfaceElements)
        {
            AcknowledgementRequest senderAck = null;
            foreach (DataInterfaceElementValue data in interfaceElements)
            {
                // Reset for each element so a value from the previous element cannot leak into
                // this child.
                senderAck = null;
                if(data.IsProvidedComSpecAvailable)
                {
                    // Both element kinds expose SenderAcknowledgement, but through different com
                    // spec types, hence the type tests. Any other kind falls through to the
                    // placeholder text.
                    if (data is DataElementValue)
                    {
                        senderAck = ((DataElementValue)data).ProvidedComSpec.SenderAcknowledgement;
                    }
                    else if(data is EventMessageValue)
                    {
                       senderAck = ((EventMessageValue)data).ProvidedComSpec.SenderAcknowledgement;
                    }
                }
                this.AddChild(senderAck != null ? new InterfaceElementAndValueWarningMessage(data, senderAck.Timeout) : new InterfaceElementAndValueWarningMessage(data, "(no acknowledgement timeout specified)"));
            }
        }
    }

    /// <summary>
    /// Child line for the inconsistency errors: the linked element name, then value.ToString().
    /// value must not be null.
    /// </summary>
    public class InterfaceElementAndValueErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = 'Name of DataInterfaceElementValue'
        /// parameter '{1}'
        /// </summary>
        public InterfaceElementAndValueErrorMessage(DataInterfaceElementValue interfaceElement, object value)
        {
            MessageCode = 1117;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", interfaceElement);
            this.AddParameter(interfaceElement.Name, parameterValue1);
            this.AddParameter(value.ToString());
        }
    }

    /// <summary>
    /// Warning counterpart of InterfaceElementAndValueErrorMessage, used as a child of the
    /// inconsistency warnings.
    /// </summary>
    public class InterfaceElementAndValueWarningMessage : ComGeneratorPluginWarningMessage
    {
        /// <summary>
        /// parameter '{0}' = 'Name of DataInterfaceElementValue'
        /// parameter '{1}'
        /// </summary>
        public InterfaceElementAndValueWarningMessage(DataInterfaceElementValue interfaceElement, object value)
        {
            MessageCode = 1115;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", interfaceElement);
            this.AddParameter(interfaceElement.Name, parameterValue1);
            this.AddParameter(value.ToString());
        }
    }

    /// <summary>
    /// InvalidTimingFactorErrorMessage
    /// <para>Error Message: 1110.</para>
    /// <para>Parameters: [0] = 'timebase'; [1] = 'timespan'; [2] = 'ecu'; [3] = 'parameterName'; [4] = 'entityType'; [5] = 'entity'</para>
    /// </summary>
    public class InvalidTimingFactorErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = timebase
        /// parameter '{1}' = timespan
        /// parameter ecu
        /// parameter parameterName
        /// parameter entityType
        /// parameter entity
        /// </summary>
        public InvalidTimingFactorErrorMessage(double timebase, double timespan, EcuInstanceValue ecu, string parameterName, string entityType, INamedEntity entity)
        {
            MessageCode = 1110;
            // Culture-dependent formatting, as for the timeout. The order of the six parameters
            // must match the placeholders {0} to {5} of message 1110.
            this.AddParameter(timebase.ToString());
            this.AddParameter(timespan.ToString());
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", ecu);
            this.AddParameter(ecu.Name, parameterValue1);
            this.AddParameter(parameterName);
            this.AddParameter(entityType);
            string parameterValue2 = MessageForwarder.EncodeParameterLinkInfo("entity", entity);
            this.AddParameter(entity.Name, parameterValue2);
        }
    }

    /// <summary>
    /// IPduInTwoGroupsErrorMessage
    /// <para>Error Message: 1105. The signal I-PDU '{0}' is referenced by at least two IPduGroups. '{1}' will be used.</para>
    /// <para>Parameters: [0] = 'ipduName'; [1] = 'groupName'</para>
    /// </summary>
    public class IPduInTwoGroupsErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = ipduName
        /// parameter '{1}' = groupName
        /// </summary>
        public IPduInTwoGroupsErrorMessage(SignalIPduValue ipdu, IPduGroupValue ipduGroup)
        {
            MessageCode = 1105;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", ipdu);
            this.AddParameter(ipdu.Name, parameterValue1);
            string parameterValue2 = MessageForwarder.EncodeParameterLinkInfo("entity", ipduGroup);
            this.AddParameter(ipduGroup.Name, parameterValue2);
        }
    }

    /// <summary>
    /// SignalIPduWithoutTimingWarningMessage
    /// <para>Warning Message: 1120. The signal I-PDU '{0}' does not have its 'Calculated COM Timing' information set.</para>
    /// <para>Parameters: [0] = 'signal IPdu'</para>
    /// </summary>
    public class SignalIPduWithoutTimingWarningMessage : WarningMessage
    {
        /// <summary>
        /// parameter '{0}' = signal IPdu name
        /// </summary>
        public SignalIPduWithoutTimingWarningMessage(SignalIPduValue signalIPdu)
            : base()
        {
            // This derives directly from WarningMessage, so it repeats the module identifiers that
            // the plugin warning base would otherwise set.
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            DialogFormat = DialogFormat.MessageShownInEnvironment;
            MessageCode = 1120;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", signalIPdu);
            this.AddParameter(signalIPdu.Name, parameterValue1);
        }
    }

    /// <summary>
    /// MultiplexedIPduIgnoredWarningMessage
    /// <para>Warning Message: 1124. Multiplexed I-PDU IGNORED!</para>
    /// </summary>
    public class MultiplexedIPduIgnoredWarningMessage : ComGeneratorPluginWarningMessage
    {
        public MultiplexedIPduIgnoredWarningMessage()
        {
            MessageCode = 1124;
        }
    }

    /// <summary>
    /// OverwriteComConfigurationWarningMessage
    /// <para>Warning Message: 1102. The existing COM ECU configuration '{0}' will be overwritten.</para>
    /// <para>Parameters: [0] = 'ComConfigurationName'</para>
    /// </summary>
    public class OverwriteComConfigurationWarningMessage : WarningMessage
    {
        /// <summary>
        /// parameter '{0}' = comConfigurationName
        /// </summary>
        public OverwriteComConfigurationWarningMessage(string comConfigurationName)
            : base()
        {
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            // Shown as a question dialog so the user can confirm before the existing COM
            // configuration is overwritten.
            DialogFormat = DialogFormat.QuestionDialog;
            MessageCode = 1102;
            this.AddParameter(comConfigurationName);
        }
    }

    /// <summary>
    /// PropertyNotSetErrorMessage
    /// <para>Error Message: 1003. The property '{0}' of object '{1}' is not set.</para>
    /// <para>Parameters: [0] = 'Propertyname'; [1] = 'entity'</para>
    /// </summary>
    public class PropertyNotSetErrorMessage : ComGeneratorPluginErrorMessage
    {
        /// <summary>
        /// parameter '{0}' = propertyName
        /// parameter '{1}'=entity
        /// </summary>
        public PropertyNotSetErrorMessage(string propertyName, INamedEntity entity)
        {
            MessageCode = 1003;
            this.AddParameter(propertyName);
            string parameterValue2 = MessageForwarder.EncodeParameterLinkInfo("entity", entity);
            this.AddParameter(entity.Name, parameterValue2);
        }
    }

    /// <summary>
    /// SignalIPduIgnoredWarningMessage
    /// <para>Warning Message: 1103. The signal I-PDU '{0}' is bigger than 8 bytes and therefore it will be ignored for the update of the ComIPdu configuration.</para>
    /// </summary>
    public class SignalIPduIgnoredWarningMessage : WarningMessage
    {
        public SignalIPduIgnoredWarningMessage(SignalIPduValue signalIPdu)
            : base()
        {
            // Same identifiers as the plugin warning base, set by hand because this class derives
            // directly from WarningMessage.
            ModuleName = "ComGeneratorPlugin";
            MainModuleNumber = 103;
            SubModuleNumber = 110;
            DialogFormat = DialogFormat.MessageShownInEnvironment;
            MessageCode = 1103;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", signalIPdu);
            this.AddParameter(signalIPdu.Name, parameterValue1);
        }
    }

    /// <summary>
    /// UnhandledExceptionErrorMessage
    /// <para>Error Message: 1007. Unhandled Exception was thrown with message {0}.</para>
    /// <para>Parameters: [0] = 'message'</para>
    /// </summary>
    public class UnhandledExceptionErrorMessage : ComGeneratorPluginErrorMessage
    {
        public UnhandledExceptionErrorMessage(string message)
            : base(message)
        {
            MessageCode = 1007;
        }
    }

    /// <summary>
    /// UpdateComFinishedInfoMessage
    /// <para>Info Message: 1011. Update of COM ECU configuration was done successfully.</para>
    /// </summary>
    public class UpdateComFinishedInfoMessage : ComGeneratorPluginInfoMessage
    {
        public UpdateComFinishedInfoMessage()
        {
            MessageCode = 1011;
        }
    }

    /// <summary>
    /// UpdateComStartedInfoMessage
    /// <para>Info Message: 1010. Update of COM ECU configuration '{0}' started.</para>
    /// <para>Parameters: [0] = 'ComConfigurationName'</para>
    /// </summary>
    public class UpdateComStartedInfoMessage : ComGeneratorPluginInfoMessage
    {
        public UpdateComStartedInfoMessage(ModuleConfiguration comConfiguration)
        {
            MessageCode = 1010;
            string parameterValue1 = MessageForwarder.EncodeParameterLinkInfo("entity", comConfiguration);
            this.AddParameter(comConfiguration.Name, parameterValue1);
        }
    }
}
