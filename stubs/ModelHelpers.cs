// Stand-in for the host tool's API: the helpers with real logic over the model (data types, base
// types, compu methods, constant values, mappings, physical channels, RTE events).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    public enum BaseTypeEnum
    {
        UNKNOWN,
        BOOLEAN,
        UINT8,
        SINT8,
        UINT8_DYN,
        UINT16,
        SINT16,
        UINT32,
        SINT32,
        UINT64,
        SINT64,
        FLOAT32,
        FLOAT64,
        INTEGER,
        SIGNED_INTEGER,
        UNSIGNED_INTEGER,
        CHARACTER,
        FLAG,
        FIXED_POINT,
        ENUMERATION,
        FLOATING_POINT,
        FLOATING_POINT_AS_FIXED_POINT,
        BIT_FIELD,
        Boolean = BOOLEAN,
        Uint8 = UINT8,
        Uint16 = UINT16,
        Uint32 = UINT32,
        Uint64 = UINT64,
        Sint8 = SINT8,
        Sint16 = SINT16,
        Sint32 = SINT32,
        Sint64 = SINT64,
        Float32 = FLOAT32,
        Float64 = FLOAT64,
    }

    public enum ConstantValuePattern
    {
        Scalar,
        Reference,
        ApplicationValue,
        Text,
        Record,
        Array,
    }

    public interface IConstantValueHelper
    {
        IConstantValueHelper ResolveReference();

        ConstantValuePattern GetPattern();

        double? GetResultingInternalScalar(ICompuMethod compuMethod, bool isApplicationValue);

        IEnumerable<IConstantValueHelper> SubElements();

        IValueSpecification ThisValue();
    }

    /// <summary>A value specification (init or invalid value) as the helpers see it.</summary>
    public class ConstantValueHelper(IValueSpecification value) : IConstantValueHelper
    {
        public static ConstantValueHelper Of(IValueSpecification value) => value == null ? null : new ConstantValueHelper(value);

        public IConstantValueHelper ResolveReference() => Of(value.GetResultingValue());

        public ConstantValuePattern GetPattern() => value switch
        {
            IConstantReference => ConstantValuePattern.Reference,
            IApplicationValueSpecification => ConstantValuePattern.ApplicationValue,
            INumericalValueSpecification => ConstantValuePattern.Scalar,
            IRecordValueSpecification => ConstantValuePattern.Record,
            IArrayValueSpecification => ConstantValuePattern.Array,
            _ => ConstantValuePattern.Text,
        };

        /// <summary>A physical value (an application value, or any value of an application data type) goes through the compu method.</summary>
        public double? GetResultingInternalScalar(ICompuMethod compuMethod, bool isApplicationValue)
        {
            var resolved = value.GetResultingValue();
            return isApplicationValue && resolved is not IApplicationValueSpecification
                ? resolved.GetScalar() is double physical ? compuMethod.ToInternal(physical) : null
                : resolved.GetResultingInternalScalar(compuMethod);
        }

        public IEnumerable<IConstantValueHelper> SubElements() => value.GetResultingValue() switch
        {
            IRecordValueSpecification record => record.Fields.Select(Of),
            IArrayValueSpecification array => array.Elements.Select(Of),
            _ => [],
        };

        public IValueSpecification ThisValue() => value;
    }

    public class EffectiveArraySize(long? size)
    {
        public long? CalculatedValue() => size;
    }

    public static class ModelHelperExtensions
    {
        public static SwImplPolicyEnum GetSwImplPolicy(this IVariableDataPrototype dataPrototype) =>
            dataPrototype.SwImplPolicy.Value ?? SwImplPolicyEnum.STANDARD;

        public static IEnumerable<IRTEEvent> GetTriggeringRteEvents(this IRunnableEntity runnable) =>
            ((ISwcInternalBehavior)runnable.Owner).Events.Where(e => e.StartOnEventRef.Value == runnable);

        /// <summary>The mappings, in the same I-PDU, of the signals that belong to the mapped signal group.</summary>
        public static IEnumerable<IISignalToIPduMapping> GetMappingsOfGroupSignals(this IISignalToIPduMapping groupMapping) =>
            ((IISignalIPdu)groupMapping.Owner).ISignalToPduMappings
                .Where(m => m.ISignalRef.Value != null && groupMapping.ISignalGroupRef.Value.ISignalRefs.Contains(m.ISignalRef.Value));

        public static IARElement GetSystemSignalOrGroup(this IDataMapping mapping) => mapping switch
        {
            ISenderReceiverToSignalMapping signalMapping => signalMapping.SystemSignalRef.Value,
            ISenderReceiverToSignalGroupMapping groupMapping => groupMapping.SystemSignalGroupRef.Value,
            _ => null,
        };

        public static IVariableDataPrototypeInSystemInstanceRef GetDataElementIref(this IDataMapping mapping) => mapping switch
        {
            ISenderReceiverToSignalMapping signalMapping => signalMapping.DataElementIref.Value,
            ISenderReceiverToSignalGroupMapping groupMapping => groupMapping.DataElementIref.Value,
            _ => null,
        };

        public static IEnumerable<ISenderRecCompositeElementMapping> GetPrimitiveCompositeElementMappings(this ISenderReceiverToSignalGroupMapping mapping) =>
            mapping.ElementMappings;

        public static IApplicationCompositeElementDataPrototype GetApplicationCompositeElement(this ISenderRecCompositeElementMapping mapping) =>
            mapping.ApplicationCompositeElementRef.Value;

        public static IImplementationDataTypeElement GetImplementationCompositeElement(this ISenderRecCompositeElementMapping mapping) =>
            mapping.ImplementationCompositeElementRef.Value;

        /// <summary>The path of the mapped element inside the data element, e.g. "Data.Record.Member".</summary>
        public static string GetName(this ISenderRecCompositeElementMapping mapping)
        {
            var dataElement = ((ISenderReceiverToSignalGroupMapping)mapping.Owner).DataElementIref.Value?.TargetDataPrototypeRef.Value;
            IIdentifiable target = (IIdentifiable)mapping.GetApplicationCompositeElement() ?? mapping.GetImplementationCompositeElement();
            var path = dataElement?.TypeTref.Value is IApplicationDataType applicationType
                ? FindPath(applicationType, target, t => t is IApplicationRecordDataType r ? r.Elements.Select(e => ((IIdentifiable)e, (object)e.TypeTref.Value)) : [])
                : FindPath(dataElement?.TypeTref.Value as IImplementationDataTypeContent, target, t => ((IImplementationDataTypeContent)t).ResolveReference().SubElements.Select(e => ((IIdentifiable)e, (object)e)));
            return dataElement?.ShortName.Value + path;
        }

        private static string FindPath(object type, IIdentifiable target, Func<object, IEnumerable<(IIdentifiable Element, object Type)>> members)
        {
            foreach (var (element, elementType) in type == null ? [] : members(type))
            {
                if (element == target)
                {
                    return "." + element.ShortName.Value;
                }

                if (FindPath(elementType, target, members) is string inner)
                {
                    return "." + element.ShortName.Value + inner;
                }
            }

            return null;
        }

        public static ISwBaseType GetBaseType(this IISignal signal) => signal.BaseTypeRef.Value;

        public static ISwBaseType GetBaseType(this IImplementationDataTypeContent dataType) => dataType.ResolveReference()?.BaseTypeRef.Value;

        /// <summary>The kind of a base type, from its encoding and its size in bits.</summary>
        public static BaseTypeEnum GetBaseType(this ISwBaseType baseType) => (baseType.BaseTypeEncoding.Value, baseType.BaseTypeSize.Value) switch
        {
            ("BOOLEAN", _) => BaseTypeEnum.BOOLEAN,
            ("2C", 8) => BaseTypeEnum.SINT8,
            ("2C", 16) => BaseTypeEnum.SINT16,
            ("2C", 32) => BaseTypeEnum.SINT32,
            ("2C", 64) => BaseTypeEnum.SINT64,
            ("IEEE754", 32) => BaseTypeEnum.FLOAT32,
            ("IEEE754", 64) => BaseTypeEnum.FLOAT64,
            (_, 8) => BaseTypeEnum.UINT8,
            (_, 16) => BaseTypeEnum.UINT16,
            (_, 32) => BaseTypeEnum.UINT32,
            (_, 64) => BaseTypeEnum.UINT64,
            _ => BaseTypeEnum.UNKNOWN,
        };

        public static BaseTypeEnum GetBaseTypeEnum(this IImplementationDataTypeContent dataType) =>
            dataType.GetBaseType()?.GetBaseType() ?? BaseTypeEnum.UNKNOWN;

        /// <summary>Follows TYPE_REFERENCE chains to the type that defines the content.</summary>
        public static IImplementationDataTypeContent ResolveReference(this IImplementationDataTypeContent dataType)
        {
            while (dataType != null && "TYPE_REFERENCE".Equals(dataType.Category.Value, StringComparison.Ordinal))
            {
                dataType = dataType.ImplementationDataTypeRef.Value;
            }

            return dataType;
        }

        public static IImplementationDataTypeContent GetTypeReference(this IImplementationDataTypeContent dataType) => dataType.ImplementationDataTypeRef.Value;

        public static IImplementationDataTypeElement GetArrayElement(this IImplementationDataTypeContent dataType) =>
            "ARRAY".Equals(dataType.Category.Value, StringComparison.Ordinal) ? dataType.SubElements.FirstOrDefault() : null;

        public static EffectiveArraySize GetEffectiveArraySize(this IImplementationDataTypeContent dataType) => new(dataType.ArraySize.Value);

        /// <summary>The compu method of the type, or of the types it refers to.</summary>
        public static ICompuMethod GetResultingCompuMethod(this IImplementationDataTypeContent dataType)
        {
            for (var type = dataType; type != null; type = type.ImplementationDataTypeRef.Value)
            {
                if (type.CompuMethodRef.Value != null)
                {
                    return type.CompuMethodRef.Value;
                }
            }

            return null;
        }

        public static ICompuMethod GetCompuMethod(this IImplementationDataType dataType) => dataType.GetResultingCompuMethod();

        public static ICompuMethod GetCompuMethod(this IApplicationDataType dataType) => dataType.CompuMethodRef.Value;

        public static double? GetResultingInternalInvalidValue(this IImplementationDataTypeContent dataType)
        {
            for (var type = dataType; type != null; type = type.ImplementationDataTypeRef.Value)
            {
                if (type.InvalidValue != null)
                {
                    return type.InvalidValue.GetResultingInternalScalar(dataType.GetResultingCompuMethod());
                }
            }

            return null;
        }

        public static double? GetResultingInternalInvalidValue(this IApplicationDataType dataType) =>
            dataType?.InvalidValue?.GetResultingInternalScalar(dataType.CompuMethodRef.Value);

        /// <summary>The internal value of a value specification; application (physical) values go through the compu method.</summary>
        public static double? GetResultingInternalScalar(this IValueSpecification value, ICompuMethod compuMethod)
        {
            var resolved = value?.GetResultingValue();
            return resolved is IApplicationValueSpecification application
                ? application.Value.Value is double physical ? compuMethod.ToInternal(physical) : null
                : resolved.GetScalar();
        }

        internal static double? GetScalar(this IValueSpecification value) => value switch
        {
            INumericalValueSpecification numerical => numerical.Value.Value,
            IApplicationValueSpecification application => application.Value.Value,
            ITextValueSpecification text when double.TryParse(text.Value.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed) => parsed,
            _ => null,
        };

        internal static double? ToInternal(this ICompuMethod compuMethod, double physical) =>
            compuMethod == null ? physical : compuMethod.ComputePhysToInternal(physical);

        public static IValueSpecification GetResultingValue(this IValueSpecification value)
        {
            while (value is IConstantReference reference)
            {
                value = reference.ConstantRef.Value?.ValueSpec.Value;
            }

            return value;
        }

        public static double? CalculatedValue(this INumericalValueSpecification value, object variant) => value.Value.Value;

        public static double? CalculatedValue(this IApplicationValueSpecification value, object variant) => value.Value.Value;

        /// <summary>LINEAR: internal = (physical - Offset) / Factor; any other category leaves the value as it is.</summary>
        public static double? ComputePhysToInternal(this ICompuMethod compuMethod, double physical) =>
            "LINEAR".Equals(compuMethod.Category.Value, StringComparison.Ordinal)
                ? compuMethod.Factor.Value is double factor && factor != 0 ? (physical - (compuMethod.Offset.Value ?? 0)) / factor : null
                : physical;

        public static IImplementationDataType TryGetIdtForAdt(this ISwComponentType componentType, IApplicationDataType applicationDataType) =>
            componentType?.DataTypeMappingRefs.SelectMany(set => set.DataTypeMaps)
                .FirstOrDefault(map => map.ApplicationDataTypeRef.Value == applicationDataType)?.ImplementationDataTypeRef.Value;

        public static IImplementationDataType TryGetIdtForDataPrototype(this ISwComponentType componentType, IVariableDataPrototype dataPrototype) =>
            dataPrototype.TypeTref.Value as IImplementationDataType ?? componentType.TryGetIdtForAdt(dataPrototype.TypeTref.Value as IApplicationDataType);
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public static class SenderReceiverInterfaceExtensions
    {
        public static HandleInvalidEnum GetInvalidationPolicy(this ISenderReceiverInterface senderReceiverInterface, IVariableDataPrototype dataElement) =>
            senderReceiverInterface.InvalidationPolicys.FirstOrDefault(p => p.DataElementRef.Value == dataElement)?.HandleInvalid.Value ?? HandleInvalidEnum.NONE;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
    public static class CommunicationConnectorExtensions
    {
        /// <summary>The channels of the system that the connector is connected to.</summary>
        public static IEnumerable<IPhysicalChannel> GetConnectedPhysicalChannelsInSystem(this ICommunicationConnector connector, ISystem system) =>
            system.PhysicalChannels.Where(channel => channel.CommConnectors.Any(c => c.CommunicationConnectorRef.Value == connector)).ToList();
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps
{
    public interface ISwDataDefPropsHelper
    {
    }

    /// <summary>The data definition properties of a signal, collected from the elements that define them, in order.</summary>
    public class DefPropsHelper : ISwDataDefPropsHelper
    {
        private readonly List<object> instances = new();

        public DefPropsHelper()
        {
        }

        public DefPropsHelper(object networkRepresentation) => instances.Add(networkRepresentation);

        public void AddInstance(ISystemSignal systemSignal) => instances.Add(systemSignal);

        public void AddInstance(IISignal signal) => instances.Add(signal);
    }
}
