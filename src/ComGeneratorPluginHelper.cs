/*
 * Static helpers for the COM generator: reading an optional ECUC container, copying a numerical or
 * textual parameter between containers, sizing signals in bytes from implementation data types,
 * finding data mappings and computation methods for interface element instances, grouping RTE
 * events by the interface element they depend on, and turning physical values and time spans into
 * integer raw values and factors. The methods keep no shared state. GetSignalLength and the
 * GetBaseTypeSize overloads recurse through structures, arrays and base types, and
 * ConvertToInternalValue relies on ConvertDoubleToLong for rounding and out-of-range handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.HelperSystem.InstanceStructure;
using torneTec.SystemDesk.DomainModel.Services.VariantBinding;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin;

public static class ComGeneratorPluginHelper
{
    /// <summary>
    /// Two or more entries throw; zero entries return false with a null container, and a single
    /// null entry also returns false.
    /// </summary>
    public static bool CheckOptionalContainer<T>(IContainers<T> list, out T container) where T : class, IModuleContainer
    {
        if (list.Count > 1)
        {
            throw new ArgumentException("Optional parameter may be specified only once.");
        }

        container = null;
        if (list.Count != 1)
        {
            return false;
        }

        container = list[0];
        return container != null;
    }

    internal static bool CopyParameter(IEcucContainerValue oldContainer, IEcucContainerValue newContainer, string definitionReference, out IEcucParameterValue newParameter)
    {
        // EndsWith on the full definition path lets callers pass only the trailing part of the
        // path; the first match wins, and no match leads to the false return at the end.
        var oldEcucParameterValue = oldContainer.ParameterValues.FirstOrDefault(p => p.DefinitionReference().EndsWith(definitionReference));

        if (oldEcucParameterValue is IEcucNumericalParamValue oldNumParam)
        {
            var newNumParameter = newContainer.ParameterValues.AddNewEcucNumericalParamValue();
            // A resolved definition object is reused directly; otherwise the reference is rebuilt
            // from the textual path plus the destination type stored in the old reference's export
            // information.
            if (oldEcucParameterValue.DefinitionRef.Value != null)
            {
                newNumParameter.DefinitionRef.Set(oldEcucParameterValue.DefinitionRef.Value);
            }
            else
            {
                newNumParameter.DefinitionRef.Set(oldEcucParameterValue.DefinitionReference(), oldEcucParameterValue.DefinitionRef.AUTOSARReference.ExportInformation.Dest);
            }

            // A newly added numerical parameter may have no value object yet; one is created so
            // TrySetValue below has a target.
            if (newNumParameter.Value.Value == null)
            {
                newNumParameter.Value.SetNew();
            }

            if (oldNumParam.Value.Value != null)
            {
                // CalculatedValue evaluates the old value to a double; when it yields none, the
                // new parameter keeps an empty value.
                double? value = oldNumParam.Value.Value.CalculatedValue();
                if (value.HasValue)
                {
                    newNumParameter.Value.Value.TrySetValue(value.Value);
                }
            }

            newParameter = newNumParameter;
            return true;
        }

        if (oldEcucParameterValue is IEcucTextualParamValue oldTxtParam)
        {
            var newTxtParam = newContainer.ParameterValues.AddNewEcucTextualParamValue();
            if (oldEcucParameterValue.DefinitionRef.Value != null)
            {
                newTxtParam.DefinitionRef.Set(oldEcucParameterValue.DefinitionRef.Value);
            }
            else
            {
                newTxtParam.DefinitionRef.Set(oldEcucParameterValue.DefinitionReference(), oldEcucParameterValue.DefinitionRef.AUTOSARReference.ExportInformation.Dest);
            }

            // Null or empty text is not copied, leaving the new textual value unset.
            if (!string.IsNullOrEmpty(oldTxtParam.Value.Value))
            {
                newTxtParam.Value.Set(oldTxtParam.Value.Value);
            }

            newParameter = newTxtParam;
            return true;
        }

        // Parameters of any other kind, or no match at all, add nothing to the new container.
        newParameter = null;
        return false;
    }

    /// <summary>
    /// Comparison for sorting signal-to-PDU mappings; a missing start position counts as 0, so such
    /// mappings sort together with those at position 0.
    /// </summary>
    internal static int CompareByStartPosition(IISignalToIPduMapping mapping1, IISignalToIPduMapping mapping2)
    {
        long m1StartPos = mapping1.StartPosition.Value.HasValue ? mapping1.StartPosition.Value.Value : 0;
        long m2StartPos = mapping2.StartPosition.Value.HasValue ? mapping2.StartPosition.Value.Value : 0;
        return m1StartPos.CompareTo(m2StartPos);
    }

    /// <summary>
    /// Size in bytes from the type's category: VALUE uses its base size, STRUCTURE sums its
    /// sub-elements recursively, ARRAY multiplies element size by the array size, and any other
    /// category keeps the default of 1. Example: a structure of a uint16 and an array of 4 uint8
    /// gives 2 + 1 * 4 = 6.
    /// </summary>
    internal static long GetSignalLength(IImplementationDataTypeContent dataType)
    {
        long length = 1;
        dataType = dataType.ResolveReference();
        switch (dataType.Category.Value)
        {
            case "VALUE":
                length = GetBaseTypeSize(dataType);
                break;
            case "STRUCTURE":
                length = dataType.SubElements.Sum(p => GetSignalLength(p));
                break;
            case "ARRAY":
                length = GetBaseTypeSize(dataType);
                // If the effective array size cannot be computed, the length stays at one
                // element's size.
                var arraySize = dataType.GetEffectiveArraySize().CalculatedValue();
                if (arraySize.HasValue)
                {
                    length *= arraySize.Value;
                }
                break;
        }

        return length;
    }

    internal static uint GetBaseTypeSize(IImplementationDataTypeContent dataType)
    {
        // Nested arrays are unwrapped down to the innermost element type, so an array of arrays of
        // uint16 yields 2.
        while ("ARRAY".Equals(dataType.Category.Value, StringComparison.InvariantCulture))
        {
            dataType = dataType.GetArrayElement().ResolveReference();
        }

        // A base type, when present, decides the size; only without one is the type's own short
        // name matched against the names below, and any other name throws a plugin exception.
        var baseType = dataType.GetBaseType();
        if (baseType != null)
        {
            return GetBaseTypeSize(baseType);
        }

        return dataType.ShortName.Value switch
        {
            "boolean" or "uint8" or "sint8" => 1,
            "uint16" or "sint16" => 2,
            "float32" or "uint32" or "sint32" => 4,
            "float64" or "uint64" or "sint64" => 8,
            _ => throw new ComGeneratorPluginException(Messages.ComGeneratorPluginMessages.GenericComPluginErrorMessage(
                                                           "The implementation data type " + dataType.ShortName.Value + " is unsupported.")),
        };
    }

    internal static uint GetBaseTypeSize(ISwBaseType baseType)
    {
        // UINT8_DYN counts as one byte; every unlisted enum value throws a plugin exception naming
        // the base type.
        return baseType.GetBaseType() switch
        {
            BaseTypeEnum.BOOLEAN or BaseTypeEnum.UINT8 or BaseTypeEnum.SINT8 or BaseTypeEnum.UINT8_DYN => 1,
            BaseTypeEnum.UINT16 or BaseTypeEnum.SINT16 => 2,
            BaseTypeEnum.FLOAT32 or BaseTypeEnum.UINT32 or BaseTypeEnum.SINT32 => 4,
            BaseTypeEnum.FLOAT64 or BaseTypeEnum.UINT64 or BaseTypeEnum.SINT64 => 8,
            _ => throw new ComGeneratorPluginException(Messages.ComGeneratorPluginMessages.GenericComPluginErrorMessage("The SW base type " + baseType.ShortName.Value + " is unsupported.")),
        };
    }

    /// <summary>
    /// Lazily yields the element's own mappings; only when it has none are the mappings of its
    /// directly connected elements yielded, so the two sources are never mixed.
    /// </summary>
    internal static IEnumerable<IDataMapping> GetSignalMappings(InterfaceElementInstance elementInstance)
    {
        if (elementInstance.DataMappings.Any())
        {
            // If the loop yields nothing even though Any was true, the flag stays false and
            // control falls through to the connected elements.
            var foundMapping = false;
            foreach (var mapping in elementInstance.DataMappings)
            {
                foundMapping = true;
                yield return mapping;
            }

            if (foundMapping)
            {
                yield break;
            }
        }

        foreach (var connectedElement in elementInstance.DirectlyConnectedElements)
        {
            foreach (var mapping in connectedElement.DataMappings)
            {
                yield return mapping;
            }
        }
    }

    /// <summary>
    /// Lookup order: the implementation data type's method; else the application data type's own
    /// method; else the method of the implementation type mapped to it through the owning component
    /// type. A non-variable element or a missing type yields null.
    /// </summary>
    internal static ICompuMethod GetCompuMethod(InterfaceElementInstance elementInstance)
    {
        if (elementInstance.Element is IVariableDataPrototype varPrototype && varPrototype.TypeTref.Value != null)
        {
            if (varPrototype.TypeTref.Value is IImplementationDataType implDataType)
            {
                return implDataType.GetCompuMethod();
            }

            if (varPrototype.TypeTref.Value is IApplicationDataType appDataType)
            {
                var foundCompuMethod = appDataType.GetCompuMethod();
                if (foundCompuMethod != null)
                {
                    return foundCompuMethod;
                }

                var foundImplementationDataType = elementInstance.Interface.Port.Component.Type.TryGetIdtForAdt(appDataType);
                if (foundImplementationDataType != null)
                {
                    return foundImplementationDataType.GetCompuMethod();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Searches for each SignalRef an InterfaceElementInstance in the RootComponentInstance.
    /// </summary>
    /// <param name="rootComponentInstance">The RootComponentInstance whose InterfaceElementInstances will be searched.</param>
    /// <param name="dataMappings">The list of DataMappings for which the InterfaceElementInstances are searched.</param>
    /// <returns>Returns all matching InterfaceElementInstances.</returns>
    internal static List<InterfaceElementInstance> GetMappedInterfaceElementInstances(ComponentInstance rootComponentInstance, IEnumerable<IDataMapping> dataMappings)
    {
        var elements = new List<InterfaceElementInstance>();
        if (dataMappings == null)
        {
            return elements;
        }

        // Mappings whose instance reference does not resolve are skipped, and each instance is
        // added only once, in order of first occurrence.
        foreach (var signalMapping in dataMappings)
        {
            var elementInstance = rootComponentInstance.GetInterfaceElementInstance(signalMapping.GetDataElementIref());
            if (elementInstance != null && !elements.Contains(elementInstance))
            {
                elements.Add(elementInstance);
            }
        }

        return elements;
    }

    /// <summary>
    /// Handle all RTE event which is interface related. Interface related means: external dependency on data elements.
    /// </summary>
    /// <param name="componentInstance">Searches for the interface element instance of a given RTE Event.</param>
    /// <param name="triggerEvent">The event dependent on an interface element.</param>
    /// <param name="eventsByElement">The dictionary with the interface element as key and a list of events which are dependant on this interface element.</param>
    internal static void HandleInterfaceRelatedEvent(ComponentInstance componentInstance, IRTEEvent triggerEvent, Dictionary<InterfaceElementInstance, List<IRTEEvent>> eventsByElement)
    {
        // handle interface related events (external receive dependency)
        IRVariableInAtomicSwcInstanceRef variableIRef = null;

        // Received and receive-error events both reference their data through an instance
        // reference with a receiver port context, so one lookup below serves both.
        if (triggerEvent is IDataReceivedEvent dataReceivedEvent)
        {
            variableIRef = dataReceivedEvent.DataIref.Value;
        }

        if (triggerEvent is IDataReceiveErrorEvent rteDataReceiveErrorEvent)
        {
            variableIRef = rteDataReceiveErrorEvent.DataIref.Value;
        }

        if (variableIRef != null)
        {
            // Events whose element does not resolve on this instance are ignored.
            var foundInterfaceElementInstance = componentInstance.GetInterfaceElementInstanceFromThisInstance(variableIRef.ContextRPortRef.Value, variableIRef.TargetDataElementRef.Value);
            if (foundInterfaceElementInstance == null)
            {
                return;
            }

            // The list for an element is created on first use, so several events on one element
            // accumulate in call order.
            if (!eventsByElement.ContainsKey(foundInterfaceElementInstance))
            {
                eventsByElement.Add(foundInterfaceElementInstance, new List<IRTEEvent>());
            }

            eventsByElement[foundInterfaceElementInstance].Add(triggerEvent);
        }
        else if (triggerEvent is IDataSendCompletedEvent sendCompletedEvent)
        {
            var variableAccess = sendCompletedEvent.EventSourceRef.Value;
            // A missing variable access or accessed variable drops the event without adding an
            // entry.
            if (variableAccess == null || variableAccess.AccessedVariable.Value == null)
            {
                return;
            }

            var iRef = variableAccess.AccessedVariable.Value.AutosarVariableIref.Value;
            var foundInterfaceElementInstance = componentInstance.GetInterfaceElementInstanceFromThisInstance(iRef.PortPrototypeRef.Value, iRef.TargetDataPrototypeRef.Value);
            if (foundInterfaceElementInstance == null)
            {
                return;
            }

            if (!eventsByElement.ContainsKey(foundInterfaceElementInstance))
            {
                eventsByElement.Add(foundInterfaceElementInstance, new List<IRTEEvent>());
            }

            eventsByElement[foundInterfaceElementInstance].Add(sendCompletedEvent);
        }
    }

    /// <summary>
    /// Converts and rounds a double value to long.
    /// </summary>
    internal static long ConvertToInternalValue(double physicalValue, ICompuMethod compuMethod)
    {
        // Without a computation method the physical value is used as the raw value.
        if (compuMethod == null)
        {
            return ConvertDoubleToLong(physicalValue);
        }

        // When the method gives no result, the physical value is rounded unchanged instead of
        // failing.
        double? internalValue = compuMethod.ComputePhysToInternal(physicalValue);
        if (internalValue.HasValue)
        {
            physicalValue = internalValue.Value;
        }

        return ConvertDoubleToLong(physicalValue);
    }

    /// <summary>
    /// Converts and rounds a double value to long.
    /// </summary>
    internal static long ConvertDoubleToLong(double value)
    {
        // Away-from-zero rounding: 2.5 becomes 3 and -2.5 becomes -3.
        value = Math.Round(value, MidpointRounding.AwayFromZero);
        // Non-finite or out-of-range values return 0 instead of letting Convert.ToInt64 throw; the
        // >= is needed because long.MaxValue converted to double rounds up to 2^63, which does not
        // fit in a long.
        return double.IsInfinity(value) ||
               double.IsNaN(value) ||
               value >= long.MaxValue ||
               value < long.MinValue
            ? 0
            : Convert.ToInt64(value);
    }

    /// <summary>
    /// Calculate timing factor.
    /// </summary>
    internal static bool CalculateTimingFactor(float timespan, double timebase, out long factor)
    {
        // Widening to double keeps the float's binary error, e.g. 0.1f becomes about 0.100000001
        // before the division.
        return CalculateTimingFactor((double)timespan, timebase, out factor);
    }

    /// <summary>
    /// Calculate timing factor.
    /// </summary>
    internal static bool CalculateTimingFactor(double timespan, double timebase, out long factor)
    {
        // A positive span shorter than the base would round to a zero factor and is rejected; zero
        // and negative spans pass, giving factor 0 or a negative factor.
        if (timespan < timebase && timespan > 0)
        {
            factor = 0;
            return false;
        }

        // Example: 0.05 / 0.01 gives 5, and 0.015 / 0.01 = 1.5 rounds to 2. A zero timebase makes
        // the quotient infinite or NaN, and Convert.ToInt64 then throws.
        factor = Convert.ToInt64(Math.Round(timespan / timebase, MidpointRounding.AwayFromZero));

        return true;
    }
}
