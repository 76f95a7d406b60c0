// Stand-in for the host tool's API: the model interfaces (generic structure, system template,
// FIBEX communication, BSW module template, ECUC description). Every one of them is served by the
// generic HostStandIn.Entity.
using System;
using System.Collections.Generic;
using HostStandIn;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public interface IBaseElement
    {
        IBaseElement Owner { get; }
    }

    namespace ART
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }

    namespace ElementFinder
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors
{
    public interface IAdaptableEntity
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Serialization
{
    /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public interface IReferrable : IBaseElement
    {
        ValueProperty<string> ShortName { get; }

        Guid SdId { get; }

        string AUTOSARPathName { get; }
    }

    public interface IIdentifiable : IReferrable
    {
        ValueProperty<string> SdDescription { get; }

        ValueProperty<string> Category { get; }
    }

    public interface IARElement : IIdentifiable
    {
    }

    public enum ByteOrderEnum
    {
        MOST_SIGNIFICANT_BYTE_FIRST,
        MOST_SIGNIFICANT_BYTE_LAST,
        OPAQUE,
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR
{
    namespace GenericStructure.VariantHandling
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }

    namespace DataMapping
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }

    namespace CommonStructure.FlatMap
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }

    namespace SystemTemplate.CommunicationManagement
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.Services.VariantBinding
{
    /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SystemHelper.SystemTemplate.DataMapping
{
    /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace torneTec.SystemDesk.BSWPluginBase.ErrorHandling
{
    /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace torneTec.SystemDesk.BSWPluginBase.Messages
{
    /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    public interface ISystem : IARElement
    {
        IEnumerable<IRootSwCompositionPrototype> RootSoftwareCompositions { get; }

        IEnumerable<IPhysicalChannel> PhysicalChannels { get; }

        IEnumerable<IDataMapping> DataMappings { get; }
    }

    public interface IRootSwCompositionPrototype : IIdentifiable
    {
        ValueProperty<ICompositionSwComponentType> SoftwareCompositionTref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
    public interface IFibexElement : IARElement
    {
    }

    public interface I_Pdu : IFibexElement
    {
        ValueProperty<long?> Length { get; }
    }

    public interface IIPdu : I_Pdu
    {
    }

    public interface IMultiplexedIPdu : IIPdu
    {
    }

    public interface IContainerIPdu : IIPdu
    {
    }

    public interface IISignalIPdu : IIPdu
    {
        IEnumerable<IISignalToIPduMapping> ISignalToPduMappings { get; }

        IEnumerable<IIPduTiming> IPduTimingSpecifications { get; }

        ValueProperty<long?> UnusedBitPattern { get; }
    }

    public interface IIPduTiming : IBaseElement
    {
        ValueProperty<double?> MinimumDelay { get; }

        ValueProperty<ITransmissionModeDeclaration> TransmissionModeDeclaration { get; }
    }

    public interface ITransmissionModeDeclaration : IBaseElement
    {
        ValueProperty<ITransmissionModeTiming> TransmissionModeFalseTiming { get; }

        ValueProperty<ITransmissionModeTiming> TransmissionModeTrueTiming { get; }
    }

    public interface ITransmissionModeTiming : IBaseElement
    {
        ValueProperty<ICyclicTiming> CyclicTiming { get; }

        ValueProperty<IEventControlledTiming> EventControlledTiming { get; }
    }

    public interface ICyclicTiming : IBaseElement
    {
        ValueProperty<ITimeRange> TimeOffset { get; }

        ValueProperty<ITimeRange> TimePeriod { get; }
    }

    public interface IEventControlledTiming : IBaseElement
    {
        ValueProperty<long?> NumberOfRepetitions { get; }

        ValueProperty<ITimeRange> RepetitionPeriod { get; }
    }

    public interface ITimeRange : IBaseElement
    {
        ValueProperty<double?> Value { get; }
    }

    public interface IISignalIPduGroup : IFibexElement
    {
        IEnumerable<IISignalIPduGroup> ContainedISignalIPduGroupRefs { get; }

        IEnumerable<IISignalIPduRefConditional> ISignalIPdus { get; }
    }

    public interface IISignalIPduRefConditional : IBaseElement
    {
        ValueProperty<IISignalIPdu> ISignalIPduRef { get; }
    }

    public interface IISignalToIPduMapping : IIdentifiable
    {
        ValueProperty<IISignal> ISignalRef { get; }

        ValueProperty<IISignalGroup> ISignalGroupRef { get; }

        ValueProperty<ByteOrderEnum?> PackingByteOrder { get; }

        ValueProperty<long?> StartPosition { get; }

        ValueProperty<long?> UpdateIndicationBitPosition { get; }

        ValueProperty<TransferPropertyEnum?> TransferProperty { get; }
    }

    public interface IISignal : IFibexElement
    {
        ValueProperty<ISystemSignal> SystemSignalRef { get; }

        ValueProperty<long?> Length { get; }

        ValueProperty<DataTypePolicyEnum> DataTypePolicy { get; }

        /// <summary>The base type of the signal's network representation.</summary>
        ValueProperty<ISwBaseType> BaseTypeRef { get; }
    }

    public interface IISignalGroup : IFibexElement
    {
        ValueProperty<ISystemSignalGroup> SystemSignalGroupRef { get; }

        IEnumerable<IISignal> ISignalRefs { get; }
    }

    public interface ISystemSignal : IARElement
    {
    }

    public interface ISystemSignalGroup : IARElement
    {
    }

    public interface IEcuInstance : IFibexElement
    {
        IEnumerable<ICommunicationConnector> Connectors { get; }

        IEnumerable<IISignalIPduGroup> AssociatedComIPduGroupRefs { get; }

        ValueProperty<double?> ComConfigurationRxTimeBase { get; }

        ValueProperty<double?> ComConfigurationTxTimeBase { get; }

        ValueProperty<double?> ComConfigurationGwTimeBase { get; }
    }

    public interface ICommunicationConnector : IIdentifiable
    {
        IEnumerable<ICommConnectorPort> EcuCommPortInstances { get; }
    }

    public interface ICommConnectorPort : IIdentifiable
    {
    }

    public interface IFramePort : ICommConnectorPort
    {
        ValueProperty<CommunicationDirectionTypeEnum> CommunicationDirection { get; }
    }

    public interface IISignalPort : ICommConnectorPort
    {
        ValueProperty<double?> Timeout { get; }
    }

    public interface IIPduPort : ICommConnectorPort
    {
    }

    public interface IPhysicalChannel : IIdentifiable
    {
        IEnumerable<IFrameTriggering> FrameTriggerings { get; }

        IEnumerable<IPduTriggering> PduTriggerings { get; }

        IEnumerable<IISignalTriggering> ISignalTriggerings { get; }

        IEnumerable<ICommunicationConnectorRefConditional> CommConnectors { get; }
    }

    public interface ICommunicationConnectorRefConditional : IBaseElement
    {
        ValueProperty<ICommunicationConnector> CommunicationConnectorRef { get; }
    }

    public interface IFrame : IFibexElement
    {
        IEnumerable<IPduToFrameMapping> PduToFrameMappings { get; }
    }

    public interface IFrameTriggering : IIdentifiable
    {
        IEnumerable<IFramePort> FramePortRefs { get; }

        ValueProperty<IFrame> FrameRef { get; }

        IEnumerable<IPduTriggeringRefConditional> PduTriggerings { get; }
    }

    public interface IPduTriggeringRefConditional : IBaseElement
    {
        ValueProperty<IPduTriggering> PduTriggeringRef { get; }
    }

    public interface IPduToFrameMapping : IIdentifiable
    {
        ValueProperty<I_Pdu> PduRef { get; }
    }

    public interface IPduTriggering : IIdentifiable
    {
        ValueProperty<I_Pdu> IPduRef { get; }

        IEnumerable<IIPduPort> IPduPortRefs { get; }

        IEnumerable<IISignalTriggeringRefConditional> ISignalTriggerings { get; }
    }

    public interface IISignalTriggeringRefConditional : IBaseElement
    {
        ValueProperty<IISignalTriggering> ISignalTriggeringRef { get; }
    }

    public interface IISignalTriggering : IIdentifiable
    {
        ValueProperty<IISignal> ISignalRef { get; }

        ValueProperty<IISignalGroup> ISignalGroupRef { get; }

        IEnumerable<IISignalPort> ISignalPortRefs { get; }
    }

    public enum DataTypePolicyEnum
    {
        LEGACY,
        NETWORK_REPRESENTATION_FROM_COM_SPEC,
        OVERRIDE,
        TRANSFORMING_I_SIGNAL,
        ImplicitApplDataTypeProps = LEGACY,
        NetworkRepresentation = NETWORK_REPRESENTATION_FROM_COM_SPEC,
        OverrideApplDataTypeProps = OVERRIDE,
    }

    public enum TransferPropertyEnum
    {
        PENDING,
        TRIGGERED,
        TRIGGERED_ON_CHANGE,
        TRIGGERED_ON_CHANGE_WITHOUT_REPETITION,
        TRIGGERED_WITHOUT_REPETITION,
    }

    public enum CommunicationDirectionTypeEnum
    {
        IN,
        OUT,
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.CddSupport
{
    public interface IUserDefinedCommunicationConnector : ICommunicationConnector
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;

    public interface IDataMapping : IBaseElement
    {
    }

    /// <summary>A data element of a component instance in the system, reached through the component prototypes from the root composition.</summary>
    public interface IVariableDataPrototypeInSystemInstanceRef : IBaseElement
    {
        IEnumerable<ISwComponentPrototype> ContextComponentRefs { get; }

        ValueProperty<IPortPrototype> ContextPortRef { get; }

        ValueProperty<IVariableDataPrototype> TargetDataPrototypeRef { get; }
    }

    public interface ISenderReceiverToSignalMapping : IDataMapping
    {
        ValueProperty<IVariableDataPrototypeInSystemInstanceRef> DataElementIref { get; }

        ValueProperty<ISystemSignal> SystemSignalRef { get; }
    }

    public interface ISenderReceiverToSignalGroupMapping : IDataMapping
    {
        ValueProperty<IVariableDataPrototypeInSystemInstanceRef> DataElementIref { get; }

        ValueProperty<ISystemSignalGroup> SystemSignalGroupRef { get; }

        IEnumerable<ISenderRecCompositeElementMapping> ElementMappings { get; }
    }

    /// <summary>One primitive element of a composite data element mapped to a system signal of the group.</summary>
    public interface ISenderRecCompositeElementMapping : IBaseElement
    {
        ValueProperty<ISystemSignal> SystemSignalRef { get; }

        ValueProperty<IApplicationCompositeElementDataPrototype> ApplicationCompositeElementRef { get; }

        ValueProperty<IImplementationDataTypeElement> ImplementationCompositeElementRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate
{
    public interface IEcucValueCollection : IARElement
    {
    }

    public interface IEcucModuleConfigurationValues : IARElement
    {
    }

    public interface IEcucContainerValue : IIdentifiable
    {
        IEcucParameterValues ParameterValues { get; }
    }

    public interface IEcucParameterValues : IEnumerable<IEcucParameterValue>
    {
        IEcucNumericalParamValue AddNewEcucNumericalParamValue();

        IEcucTextualParamValue AddNewEcucTextualParamValue();
    }

    public interface IEcucParameterValue : IBaseElement
    {
        DefinitionReferenceProperty DefinitionRef { get; }
    }

    public interface IEcucNumericalParamValue : IEcucParameterValue
    {
        NumericalValueProperty Value { get; }
    }

    public interface IEcucTextualParamValue : IEcucParameterValue
    {
        ValueProperty<string> Value { get; }
    }

    /// <summary>The definition a parameter value refers to: resolved, or kept as a path with its export destination.</summary>
    public class DefinitionReferenceProperty : ValueProperty<object>
    {
        public string Path { get; private set; }

        public AutosarReference AUTOSARReference { get; } = new();

        public void Set(string path, string dest)
        {
            Path = path;
            AUTOSARReference.ExportInformation.Dest = dest;
        }
    }

    public class AutosarReference
    {
        public ExportInformation ExportInformation { get; } = new();
    }

    public class ExportInformation
    {
        public string Dest { get; set; }
    }

    public class NumericalValueProperty : ValueProperty<NumericalValue>
    {
        public void SetNew() => Set(new NumericalValue());
    }

    public class NumericalValue
    {
        private double? value;

        public double? CalculatedValue() => value;

        public bool TrySetValue(double newValue)
        {
            value = newValue;
            return true;
        }
    }

    public static class EcucParameterValueExtensions
    {
        public static string DefinitionReference(this IEcucParameterValue parameter) =>
            parameter.DefinitionRef.Value is IReferrable definition ? definition.AUTOSARPathName : parameter.DefinitionRef.Path ?? string.Empty;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswInterfaces
{
    public interface IBswModuleEntry : IARElement
    {
        ValueProperty<BswCallTypeEnum> CallType { get; }

        ValueProperty<BswExecutionContextEnum> ExecutionContext { get; }

        ValueProperty<bool?> IsReentrant { get; }

        ValueProperty<bool?> IsSynchronous { get; }

        ValueProperty<string> Role { get; }

        ValueProperty<uint?> ServiceId { get; }

        ValueProperty<SwServiceImplPolicyEnum> SwServiceImplPolicy { get; }
    }

    public enum BswCallTypeEnum
    {
        CALLBACK,
        CALLOUT,
        INTERRUPT,
        REGULAR,
        SCHEDULED,
    }

    public enum BswExecutionContextEnum
    {
        HOOK,
        INTERRUPT_CAT_1,
        INTERRUPT_CAT_2,
        TASK,
        UNSPECIFIED,
    }

    public enum SwServiceImplPolicyEnum
    {
        INLINE,
        INLINE_CONDITIONAL,
        MACRO,
        STANDARD,
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswEventSubtypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswInterfaces;

    public interface IBswInternalBehavior : IIdentifiable
    {
        IBswModuleEntities Entitys { get; }

        IBswEvents Events { get; }
    }

    public interface IBswModuleEntities : IEnumerable<IBswModuleEntity>
    {
        IBswSchedulableEntity AddNewBswSchedulableEntity();
    }

    public interface IBswEvents : IEnumerable<IBswEvent>
    {
        IBswTimingEvent AddNewBswTimingEvent();
    }

    public interface IBswModuleEntity : IIdentifiable
    {
        ValueProperty<IBswModuleEntry> ImplementedEntryRef { get; }
    }

    public interface IBswSchedulableEntity : IBswModuleEntity
    {
    }

    public interface IBswEvent : IIdentifiable
    {
        ValueProperty<IBswModuleEntity> StartsOnEventRef { get; }
    }

    namespace BswSchedulableEntityBase
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswEventSubtypes
{
    public interface IBswTimingEvent : IBswEvent
    {
        ValueProperty<double?> Period { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;

    public interface IBswImplementation : IARElement
    {
        ValueProperty<IBswInternalBehavior> BehaviorRef { get; }
    }
}
