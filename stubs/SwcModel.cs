// Stand-in for the host tool's API: the software-component side of the model (components, ports,
// interfaces, com specs, internal behaviour, RTE events, data types, constants, compu methods).
// The interfaces are served by the generic HostStandIn.Entity.
using System.Collections.Generic;
using HostStandIn;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public interface ISwComponentType : IARElement
    {
        IEnumerable<IPortPrototype> Ports { get; }

        IEnumerable<ISwcInternalBehavior> InternalBehaviors { get; }

        IEnumerable<IDataTypeMappingSet> DataTypeMappingRefs { get; }
    }

    public interface IApplicationSwComponentType : ISwComponentType
    {
    }

    public interface ICompositionSwComponentType : ISwComponentType
    {
        IEnumerable<ISwComponentPrototype> Components { get; }

        IEnumerable<ISwConnector> Connectors { get; }
    }

    public interface ISwComponentPrototype : IIdentifiable
    {
        ValueProperty<ISwComponentType> TypeTref { get; }
    }

    /// <summary>Connects a provider port to a requester port; a side without component is a port of the composition itself (delegation).</summary>
    public interface ISwConnector : IIdentifiable
    {
        ValueProperty<ISwComponentPrototype> ProviderComponentRef { get; }

        ValueProperty<IPortPrototype> ProviderPortRef { get; }

        ValueProperty<ISwComponentPrototype> RequesterComponentRef { get; }

        ValueProperty<IPortPrototype> RequesterPortRef { get; }
    }

    public interface IPortPrototype : IIdentifiable
    {
        ValueProperty<ISenderReceiverInterface> InterfaceTref { get; }
    }

    public interface IRPortPrototype : IPortPrototype
    {
        IEnumerable<IRPortComSpec> RequiredComSpecs { get; }
    }

    public interface IPPortPrototype : IPortPrototype
    {
        IEnumerable<IPPortComSpec> ProvidedComSpecs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public interface ISenderReceiverInterface : IARElement
    {
        IEnumerable<IVariableDataPrototype> DataElements { get; }

        IEnumerable<IInvalidationPolicy> InvalidationPolicys { get; }
    }

    public interface IInvalidationPolicy : IBaseElement
    {
        ValueProperty<IVariableDataPrototype> DataElementRef { get; }

        ValueProperty<HandleInvalidEnum> HandleInvalid { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    /// <summary>Two spellings for one value where the plug-in's files spell it differently.</summary>
    public enum HandleInvalidEnum
    {
        NONE,
        KEEP,
        REPLACE,
        NOTIFY,
        DoNotInvalidate = NONE,
        DoNotHandleInvalid = NONE,
    }

    public interface IComSpec : IBaseElement
    {
        ValueProperty<IVariableDataPrototype> DataElementRef { get; }

        ValueProperty<IValueSpecification> InitValue { get; }
    }

    public interface IRPortComSpec : IComSpec
    {
    }

    public interface IPPortComSpec : IComSpec
    {
    }

    public interface ISenderComSpec : IPPortComSpec
    {
        ValueProperty<ITransmissionAcknowledgementRequest> TransmissionAcknowledge { get; }
    }

    public interface ITransmissionAcknowledgementRequest : IBaseElement
    {
        ValueProperty<double?> Timeout { get; }
    }

    public interface INonqueuedReceiverComSpec : IRPortComSpec
    {
        ValueProperty<double?> AliveTimeout { get; }

        ValueProperty<bool?> HandleNeverReceived { get; }

        ValueProperty<bool?> EnableUpdate { get; }
    }

    public interface IQueuedReceiverComSpec : IRPortComSpec
    {
        ValueProperty<uint?> QueueLength { get; }
    }

    namespace RteEventTerminatationImplementationSpecificTypes
    {
        /// <summary>The namespace holds nothing the plug-in uses; this keeps it in the stand-in assembly.</summary>
        internal static class NamespaceMarker
        {
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public interface ISwcInternalBehavior : IIdentifiable
    {
        IEnumerable<IRunnableEntity> Runnables { get; }

        IEnumerable<IRTEEvent> Events { get; }
    }

    public interface IRunnableEntity : IIdentifiable
    {
        IEnumerable<IWaitPoint> WaitPoints { get; }

        IEnumerable<IVariableAccess> DataReceivePointByArguments { get; }

        IEnumerable<IVariableAccess> DataReceivePointByValues { get; }

        IEnumerable<IVariableAccess> DataSendPoints { get; }
    }

    public interface IWaitPoint : IIdentifiable
    {
        ValueProperty<IRTEEvent> TriggerRef { get; }
    }

    public interface IVariableAccess : IIdentifiable
    {
        ValueProperty<IAutosarVariableRef> AccessedVariable { get; }
    }

    public interface IAutosarVariableRef : IBaseElement
    {
        ValueProperty<IVariableInAtomicSwcInstanceRef> AutosarVariableIref { get; }
    }

    public interface IVariableInAtomicSwcInstanceRef : IBaseElement
    {
        ValueProperty<IPortPrototype> PortPrototypeRef { get; }

        ValueProperty<IVariableDataPrototype> TargetDataPrototypeRef { get; }
    }

    public interface IRTEEvent : IIdentifiable
    {
        ValueProperty<IRunnableEntity> StartOnEventRef { get; }
    }

    public interface IDataReceivedEvent : IRTEEvent
    {
        ValueProperty<IRVariableInAtomicSwcInstanceRef> DataIref { get; }
    }

    public interface IDataReceiveErrorEvent : IRTEEvent
    {
        ValueProperty<IRVariableInAtomicSwcInstanceRef> DataIref { get; }
    }

    public interface IDataSendCompletedEvent : IRTEEvent
    {
        ValueProperty<IVariableAccess> EventSourceRef { get; }
    }

    public interface IRVariableInAtomicSwcInstanceRef : IBaseElement
    {
        ValueProperty<IRPortPrototype> ContextRPortRef { get; }

        ValueProperty<IVariableDataPrototype> TargetDataElementRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public interface IAutosarDataType : IARElement
    {
    }

    public interface IVariableDataPrototype : IIdentifiable
    {
        ValueProperty<IAutosarDataType> TypeTref { get; }

        ValueProperty<SwImplPolicyEnum?> SwImplPolicy { get; }

        ValueProperty<IValueSpecification> InitValue { get; }
    }

    public interface IApplicationDataType : IAutosarDataType
    {
        IValueSpecification InvalidValue { get; }

        ValueProperty<ICompuMethod> CompuMethodRef { get; }
    }

    public interface IApplicationPrimitiveDataType : IApplicationDataType
    {
    }

    public interface IApplicationArrayDataType : IApplicationDataType
    {
        ValueProperty<IApplicationCompositeElementDataPrototype> Element { get; }

        ValueProperty<long?> ArraySize { get; }
    }

    public interface IApplicationRecordDataType : IApplicationDataType
    {
        IEnumerable<IApplicationCompositeElementDataPrototype> Elements { get; }
    }

    public interface IApplicationCompositeElementDataPrototype : IIdentifiable
    {
        ValueProperty<IApplicationDataType> TypeTref { get; }
    }

    public interface IDataTypeMappingSet : IARElement
    {
        IEnumerable<IDataTypeMap> DataTypeMaps { get; }
    }

    public interface IDataTypeMap : IBaseElement
    {
        ValueProperty<IApplicationDataType> ApplicationDataTypeRef { get; }

        ValueProperty<IImplementationDataType> ImplementationDataTypeRef { get; }
    }

    public static class ApplicationArrayDataTypeExtensions
    {
        extension(IApplicationArrayDataType arrayDataType)
        {
            /// <summary>The type of the array's element.</summary>
            public IApplicationDataType ElementTypeTRef => arrayDataType.Element.Value?.TypeTref.Value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public enum SwImplPolicyEnum
    {
        STANDARD,
        QUEUED,
        CONST,
        FIXED,
        MEASUREMENT_POINT,
        Standard = STANDARD,
        Queued = QUEUED,
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public interface ISwBaseType : IARElement
    {
        ValueProperty<string> BaseTypeEncoding { get; }

        /// <summary>Size in bits.</summary>
        ValueProperty<long?> BaseTypeSize { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    /// <summary>Category IDENTICAL, or LINEAR: physical = internal * Factor + Offset.</summary>
    public interface ICompuMethod : IARElement
    {
        ValueProperty<double?> Factor { get; }

        ValueProperty<double?> Offset { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public interface IImplementationDataType : IAutosarDataType, IImplementationDataTypeContent
    {
    }

    public interface IImplementationDataTypeElement : IImplementationDataTypeContent
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    /// <summary>What an implementation data type and its elements share: category VALUE, STRUCTURE, ARRAY or TYPE_REFERENCE.</summary>
    public interface IImplementationDataTypeContent : IIdentifiable
    {
        IEnumerable<IImplementationDataTypeElement> SubElements { get; }

        IValueSpecification InvalidValue { get; }

        ValueProperty<ISwBaseType> BaseTypeRef { get; }

        ValueProperty<ICompuMethod> CompuMethodRef { get; }

        /// <summary>The referenced type of a TYPE_REFERENCE.</summary>
        ValueProperty<IImplementationDataType> ImplementationDataTypeRef { get; }

        ValueProperty<long?> ArraySize { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public interface IValueSpecification : IBaseElement
    {
    }

    public interface INumericalValueSpecification : IValueSpecification
    {
        ValueProperty<double?> Value { get; }
    }

    /// <summary>A physical value, converted to the internal one through the compu method.</summary>
    public interface IApplicationValueSpecification : IValueSpecification
    {
        ValueProperty<double?> Value { get; }
    }

    public interface ITextValueSpecification : IValueSpecification
    {
        ValueProperty<string> Value { get; }
    }

    public interface IRecordValueSpecification : IValueSpecification
    {
        IEnumerable<IValueSpecification> Fields { get; }
    }

    public interface IArrayValueSpecification : IValueSpecification
    {
        IEnumerable<IValueSpecification> Elements { get; }
    }

    public interface IConstantReference : IValueSpecification
    {
        ValueProperty<IConstantSpecification> ConstantRef { get; }
    }

    public interface IConstantSpecification : IARElement
    {
        ValueProperty<IValueSpecification> ValueSpec { get; }
    }
}
