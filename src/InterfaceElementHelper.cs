/*
 * Collects the interface element instances that a list of data mappings reaches from a root
 * component instance, and derives the Com settings for one ISignal-to-IPdu mapping from them. The
 * constructor gathers the elements and their directly connected elements, and builds one
 * DataTypeHelper per element. It checks the data type of the first variable data prototype against
 * the signal's base type. It then reduces port com specs to timeouts, a queue length, an
 * invalidation policy, a callback flag and a computation method. Getters later read data type,
 * invalid value, init value and network representation, either from the first helper that has one
 * or, for a group signal, from the helper that a signal group mapping points at.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using torneTec.SystemDesk.BSWPluginBase;
    using torneTec.SystemDesk.BSWPluginBase.DataTypeHelper;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.DataMapping;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;
    using torneTec.SystemDesk.DomainModel.SystemHelper.SystemTemplate.DataMapping;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
    using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

    /// <summary>
    /// Each instance serves the one ISignal-to-IPdu mapping given to its constructor. Every derived
    /// property is computed there once and only read afterwards. The overloads taking a group
    /// signal mapping serve the signals of a signal group on top of that.
    /// </summary>
    public class InterfaceElementHelper
    {
        /// <summary>
        /// Each data mapping's data element reference is resolved under this instance in
        /// GetInterfaceElements.
        /// </summary>
        private readonly ComponentInstance rootComponentInstance;
        /// <summary>
        /// Filled once by GetInterfaceElements during construction. It holds mapped elements and
        /// their directly connected elements, each once, in the order the mappings reach them.
        /// </summary>
        private List<InterfaceElementInstance> interfaceElements;
        /// <summary>
        /// One helper per entry of interfaceElements, in the same order. Every data type, init
        /// value and network representation lookup searches these helpers and, recursively, their
        /// SubElements.
        /// </summary>
        private readonly List<DataTypeHelper> dataTypeHelpers;
        private readonly IISignalToIPduMapping iSignalToIPduMapping;
        /// <summary>
        /// Never null after construction. A null argument becomes an empty list, which leaves the
        /// instance with no interface elements and all flags false.
        /// </summary>
        private readonly List<IDataMapping> dataMappings;

        // runnable timeout property settings read from the interface elements
        private double? senderAckTimeout;

        /// <summary>
        /// Set when any provided-port sender com spec gives an acknowledgement timeout, even 0. It
        /// lets the acknowledgement timeout report 0 when no positive value exists.
        /// </summary>
        private bool senderAckTimeoutSpecified;
        /// <summary>
        /// Smallest positive alive timeout among nonqueued receiver com specs. It stays null when
        /// none is positive.
        /// </summary>
        private double? aliveTimeout;

        // queue length property setting read from an interface element
        private uint? receiverQueueLength;

        /// <summary>
        /// The mapping must not be null, since its ISignal reference and short name are read
        /// without a check. Construction throws ComGeneratorPluginException for an unsupported data
        /// mapping, a signal without base type, an unsupported type conversion, or conflicting
        /// invalidation policies.
        /// </summary>
        public InterfaceElementHelper(MessageWrapper messageWrapper, ComponentInstance rootComponentInstance, IISignalToIPduMapping mapping, List<IDataMapping> dataMappings)
        {
            this.rootComponentInstance = rootComponentInstance;
            this.iSignalToIPduMapping = mapping;
            this.dataMappings = dataMappings ?? new List<IDataMapping>();
            // Must run first, because the helper list and every step below read interfaceElements.
            GetInterfaceElements();

            // Helpers are built in element order, so "first helper" in later lookups means the
            // helper of the earliest mapped or connected element.
            dataTypeHelpers = interfaceElements.Select(e => new DataTypeHelper(e)).ToList();

            if (interfaceElements.Any())
            {
                // Only the first element whose Element is a variable data prototype decides
                // IsMapped, IsDataElement and the type check. With no such element, both flags
                // keep their default false.
                var interfaceElement = interfaceElements.FirstOrDefault(e => e.Element is IVariableDataPrototype);
                var variableDataPrototype = interfaceElement?.Element as IVariableDataPrototype;

                if (variableDataPrototype != null)
                {
                    IsMapped = true;

                    // A queued implementation policy gives IsDataElement false.
                    // ExtractPropertiesFromElements then reads queued receiver com specs instead
                    // of nonqueued ones.
                    if (variableDataPrototype.GetSwImplPolicy() == SwImplPolicyEnum.Queued)
                    {
                        IsDataElement = false;
                    }
                    else
                    {
                        IsDataElement = true;
                    }

                    if (mapping.ISignalRef.Value != null)
                    {
                        // The base type comparison runs only when the ISignal takes its data type
                        // from application data type props. Under any other policy it is skipped
                        // entirely.
                        if (mapping.ISignalRef.Value.DataTypePolicy.Value == DataTypePolicyEnum.ImplicitApplDataTypeProps ||
                            mapping.ISignalRef.Value.DataTypePolicy.Value == DataTypePolicyEnum.OverrideApplDataTypeProps)
                        {
                            IImplementationDataType implementationDataType;
                            // The implementation data type is taken directly when the prototype is
                            // typed by one. Otherwise it is looked up through a component type
                            // that maps the prototype's application type.
                            if (variableDataPrototype.TypeTref.Value is IImplementationDataType)
                            {
                                implementationDataType = variableDataPrototype.TypeTref.Value as IImplementationDataType;
                            }
                            else
                            {
                                ISwComponentType swComponentType;
                                // An element on a composition port has no component type to look
                                // in. The first directly connected element on an atomic component
                                // (CompositionType null) supplies it instead. With none, the type
                                // stays null and the comparison below is skipped.
                                if (interfaceElement.Interface.Port.Component.CompositionType == null)
                                {
                                    swComponentType = interfaceElement.Interface.Port.Component.Type;
                                }
                                else
                                {
                                    var connectedAtomicElement = interfaceElement.DirectlyConnectedElements.FirstOrDefault(e => e.Interface.Port.Component.CompositionType == null);
                                    swComponentType = connectedAtomicElement != null ? connectedAtomicElement.Interface.Port.Component.Type : null;
                                }

                                implementationDataType = swComponentType?.TryGetIdtForDataPrototype(variableDataPrototype);
                            }

                            // This check comes before the implementation type is resolved, so a
                            // missing signal base type throws even when no implementation data
                            // type is found.
                            if (mapping.ISignalRef.Value.GetBaseType() == null)
                            {
                                throw new ComGeneratorPluginException(ComGeneratorPluginMessages.BaseTypeNotSetErrorMessage(mapping.ISignalRef.Value));
                            }

                            var implDataTypeContent = implementationDataType?.ResolveReference();

                            if (implDataTypeContent != null)
                            {
                                // Example: a Float32 data type on a Uint16 or Boolean signal
                                // passes. A Sint16 data type on a Uint16 signal throws. A Float64
                                // data type on a Float32 signal also throws, since Float32 is not
                                // in the integral list. Equal base types never reach this branch.
                                if (implDataTypeContent.GetBaseTypeEnum() != mapping.ISignalRef.Value.GetBaseType().GetBaseType())
                                {
                                    var idtBaseType = implDataTypeContent.GetBaseTypeEnum();
                                    var signalBaseType = mapping.ISignalRef.Value.GetBaseType().GetBaseType();

                                    // floating point data types may be mapped to integer or boolean signals
                                    bool isFloat = idtBaseType == BaseTypeEnum.Float32 || idtBaseType == BaseTypeEnum.Float64;
                                    bool signalIsIntegral = signalBaseType == BaseTypeEnum.Boolean || signalBaseType == BaseTypeEnum.Uint8 || signalBaseType == BaseTypeEnum.Uint16 || signalBaseType == BaseTypeEnum.Uint32 || signalBaseType == BaseTypeEnum.Uint64 ||
                                                            signalBaseType == BaseTypeEnum.Sint8 || signalBaseType == BaseTypeEnum.Sint16 || signalBaseType == BaseTypeEnum.Sint32 || signalBaseType == BaseTypeEnum.Sint64;
                                    if (!(isFloat && signalIsIntegral))
                                    {
                                        if (idtBaseType != signalBaseType)
                                        {
                                            throw new ComGeneratorPluginException(ComGeneratorPluginMessages.ConversionNotSupportedErrorMessage(mapping.ISignalRef.Value, implementationDataType, mapping.ISignalRef.Value.GetBaseType()));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Set before property extraction. When no element gives a policy other than
            // DoNotHandleInvalid or DoNotInvalidate, HandleInvalid therefore keeps
            // DoNotInvalidate.
            HandleInvalid = HandleInvalidEnum.DoNotInvalidate;

            // Needs IsDataElement from above, because it picks which receiver com spec kind to
            // read for each element.
            ExtractPropertiesFromElements(GetComSignalName(mapping));
        }

        /// <summary>
        /// True only when some interface element is a variable data prototype. It is set in the
        /// constructor.
        /// </summary>
        public bool IsMapped
        {
            get;
            private set;
        }

        public IEnumerable<InterfaceElementInstance> InterfaceElements
        {
            get
            {
                return interfaceElements;
            }
        }

        public IISignalToIPduMapping SignalToIPduMapping
        {
            get
            {
                return iSignalToIPduMapping;
            }
        }

        /// <summary>
        /// A mapping that references an ISignal group marks a complex signal. The helper lookups
        /// for group signals return null unless this is true.
        /// </summary>
        public bool IsComplexSignal
        {
            get
            {
                return iSignalToIPduMapping.ISignalGroupRef.Value != null;
            }
        }

        // If there are only service components or sensors/actuators -> true
        // If there are software components and/or composition components -> false
        public bool IsDataElement
        {
            get;
            private set;
        }

        /// <summary>
        /// Set by ExtractPropertiesFromElements. Every source is OR-ed in, so once one element
        /// requires a callback, the flag stays true.
        /// </summary>
        public bool IsComCallbackRequired
        {
            get;
            private set;
        }

        /// <summary>
        /// Either DoNotInvalidate or the single policy that all sender-receiver elements with a
        /// real policy agree on. Disagreeing policies throw during construction.
        /// </summary>
        public HandleInvalidEnum HandleInvalid
        {
            get;
            private set;
        }

        /// <summary>
        /// Taken from the last nonqueued receiver com spec, in element order, that sets the flag.
        /// Earlier values are overwritten, not combined. It stays false when none sets it.
        /// </summary>
        public bool HandleNeverReceived
        {
            get;
            private set;
        }

        /// <summary>
        /// First computation method found among the interface elements, in element order, or null
        /// when none has one.
        /// </summary>
        public ICompuMethod CompuMethod
        {
            get;
            private set;
        }

        /// <summary>
        /// Reports the smallest positive alive timeout. It returns false with 0 when no receiver
        /// com spec gave a positive one.
        /// </summary>
        public bool TryGetAliveTimeout(out double timeout)
        {
            if (aliveTimeout.HasValue)
            {
                timeout = aliveTimeout.Value;
                return true;
            }
            else
            {
                timeout = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns true with 0 when timeouts were specified but all were 0. It returns true with
        /// the smallest positive timeout otherwise, and false with 0 when no sender com spec
        /// specified any.
        /// </summary>
        public bool TryGetAcknowledgeTimeout(out double timeout)
        {
            if (senderAckTimeout.HasValue)
            {
                timeout = senderAckTimeout.Value;
                return true;
            }
            else
            {
                timeout = 0;
                return false;
            }
        }

        /// <summary>
        /// Reports the largest queue length among queued receiver com specs. It returns false with
        /// 0 when none sets one.
        /// </summary>
        public bool TryGetReceiverQueueLength(out uint queueLength)
        {
            if (receiverQueueLength.HasValue)
            {
                queueLength = receiverQueueLength.Value;
                return true;
            }
            else
            {
                queueLength = 0;
                return false;
            }
        }

        /// <summary>
        /// Returns the first helper, in element order, that carries an implementation data type, or
        /// null when none does.
        /// </summary>
        public IImplementationDataTypeContent GetDataType()
        {
            return dataTypeHelpers.Where(h => h.ImplementationDataType != null)
                                  .Select(h => h.ImplementationDataType).FirstOrDefault();
        }

        /// <summary>
        /// Resolves the data type for one group signal of a complex signal. It returns null when
        /// the signal is not complex, the group signal's ISignal has no system signal, or no helper
        /// matches.
        /// </summary>
        public IImplementationDataTypeContent GetDataType(IISignalToIPduMapping groupSignalMapping)
        {
            // For a match as an array element, the helper's type must resolve to an array whose
            // element type also resolves. For a plain match, the helper only needs an
            // implementation data type.
            var dataTypeHelper = GetDataTypeHelperForDataType(groupSignalMapping, (helper, isArray) =>
            {
                if (isArray)
                {
                    var dataType = helper.ImplementationDataType.ResolveReference();
                    return dataType != null && dataType.GetArrayElement() != null && dataType.GetArrayElement().ResolveReference() != null;
                }

                return helper.ImplementationDataType != null;
            });

            if (dataTypeHelper == null)
            {
                return null;
            }

            return dataTypeHelper.ImplementationDataType;
        }

        /// <summary>
        /// Implementation data types take precedence; application data types are tried only when no
        /// implementation type gives a computable invalid value. Each value is converted to its
        /// internal form with the matching computation method and turned into a long by
        /// ConvertDoubleToLong.
        /// </summary>
        public long? GetInvalidValue()
        {
            foreach (var dataTypeHelper in dataTypeHelpers.Where(dth => dth.ImplementationDataType != null))
            {
                if (dataTypeHelper.ImplementationDataType.InvalidValue != null)
                {
                    var resultingValue = dataTypeHelper.ImplementationDataType.InvalidValue.GetResultingInternalScalar(dataTypeHelper.ImplementationDataType.GetResultingCompuMethod());
                    if (resultingValue.HasValue)
                    {
                        return ComGeneratorPluginHelper.ConvertDoubleToLong(resultingValue.Value);
                    }
                }
            }

            foreach (var dataTypeHelper in dataTypeHelpers.Where(dth => dth.ApplicationDataType != null))
            {
                if (dataTypeHelper.ApplicationDataType.InvalidValue != null)
                {
                    // We need to use the below function to get the computation method, because of the different behavior of the VFB Tracing plugin.
                    var resultingValue = dataTypeHelper.ApplicationDataType.InvalidValue.GetResultingInternalScalar(dataTypeHelper.GetResultingSwDataDefProps().CompuMethodRef);
                    if (resultingValue.HasValue)
                    {
                        return ComGeneratorPluginHelper.ConvertDoubleToLong(resultingValue.Value);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the group signal's helper through ExistsInvalidValue, so the helper is known to
        /// carry a computable invalid value. The value is then read from the innermost element type
        /// of any array nesting.
        /// </summary>
        public long? GetInvalidValue(IISignalToIPduMapping groupSignalMapping)
        {
            var dataTypeHelper = GetDataTypeHelperForDataType(groupSignalMapping, ExistsInvalidValue);

            if (dataTypeHelper == null)
            {
                return null;
            }

            double? invalidValue = null;
            if (dataTypeHelper.ImplementationDataType != null)
            {
                var idt = dataTypeHelper.ImplementationDataType;

                // Unwraps nested arrays. An array of arrays of some type yields that inner type,
                // whose invalid value applies to each single element.
                while ("ARRAY".Equals(idt.ResolveReference().Category.Value, StringComparison.InvariantCulture))
                {
                    idt = idt.ResolveReference().GetArrayElement();
                }

                invalidValue = idt.GetResultingInternalInvalidValue();
            }

            // The application data type is used only as a fallback, when the implementation path
            // gives no value.
            if (!invalidValue.HasValue && dataTypeHelper.ApplicationDataType != null)
            {
                var applicationDataType = dataTypeHelper.ApplicationDataType;
                while (applicationDataType is IApplicationArrayDataType arrayDataType)
                {
                    applicationDataType = arrayDataType.ElementTypeTRef;
                }

                invalidValue = applicationDataType.GetResultingInternalInvalidValue();
            }

            if (!invalidValue.HasValue)
            {
                return null;
            }

            return ComGeneratorPluginHelper.ConvertDoubleToLong(invalidValue.Value);
        }

        /// <summary>
        /// Follows TYPE_REFERENCE chains until it reaches a type with an invalid value. A type of
        /// any other category without one ends the search with null.
        /// </summary>
        private IImplementationDataTypeContent GetIdtWithInvalidValue(IImplementationDataTypeContent dataType)
        {
            if (dataType != null)
            {
                if (dataType.InvalidValue != null)
                {
                    return dataType;
                }
                else if ("TYPE_REFERENCE".Equals(dataType.Category.Value, StringComparison.InvariantCulture))
                {
                    return GetIdtWithInvalidValue(dataType.GetTypeReference());
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first init value, in element order, that resolves to an application,
        /// numerical or text value specification. Other kinds of value specification are passed
        /// over.
        /// </summary>
        public IConstantValueHelper GetInitValue()
        {
            return dataTypeHelpers.Where(h => IsValidScalarValue(h.InitValue))
                                  .Select(h => h.InitValue)
                                  .FirstOrDefault();
        }

        /// <summary>
        /// A group signal's helper may hold a composite init value. The element mapping's name is
        /// turned into indices that pick out the sub-value for this signal.
        /// </summary>
        public IConstantValueHelper GetInitValue(IISignalToIPduMapping groupSignalMapping)
        {
            var dataTypeHelper = GetDataTypeHelperForInitValue(groupSignalMapping, out var path);

            if (dataTypeHelper == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(path))
            {
                var result = dataTypeHelper.InitValue.ResolveReference();

                // Each index selects a sub-element one nesting level deeper. An index past the end
                // makes ElementAt throw ArgumentOutOfRangeException.
                foreach (int index in GetIndices(dataTypeHelper, path))
                {
                    result = result.SubElements().ElementAt(index);
                }

                return result;
            }
            else
            {
                // Without a path, the helper's whole init value is returned.
                return dataTypeHelper.InitValue;
            }
        }

        /// <summary>
        /// An array contributes its single element prototype, and a record its elements in order.
        /// Any other type, or null, gives nothing.
        /// </summary>
        private IEnumerable<IApplicationCompositeElementDataPrototype> GetSubElementsOfApplicationDataType(IApplicationDataType dataType)
        {
            if (dataType != null)
            {
                if (dataType is IApplicationArrayDataType arrayDataType)
                {
                    yield return arrayDataType.Element.Value;
                }
                else if (dataType is IApplicationRecordDataType recordDataType)
                {
                    foreach (var element in recordDataType.Elements)
                    {
                        yield return element;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a path such as Root.arr[4].y into positions within the init value's nesting. The
        /// first segment's name is skipped, though its brackets still count. Each later name yields
        /// its position among the current level's application sub-elements, or among implementation
        /// sub-elements when the application level is empty. Each bracket value yields itself.
        /// Example: with arr at position 1 of the record, the indices are 1, 4, then y's position.
        /// </summary>
        private IEnumerable<int> GetIndices(DataTypeHelper dataTypeHelper, string path)
        {
            var implSubElements = dataTypeHelper.ImplementationDataType.SubElements.ToList();
            var applSubElements = GetSubElementsOfApplicationDataType(dataTypeHelper.ApplicationDataType).ToList();

            var matches = GetPathMatches(path);

            for (int i = 0; i < matches.Count; ++i)
            {
                // A name that matches no sub-element yields nothing and leaves the level
                // unchanged, so the indices that follow apply to the same level.
                if ((matches[i].Groups[1].Success) && (i > 0))
                {
                    string name = matches[i].Groups[1].Value;

                    if (applSubElements.Count > 0)
                    {
                        for (int j = 0; j < applSubElements.Count; ++j)
                        {
                            // The first matching position is yielded; the search then goes on one
                            // level down with the next segment.
                            if (name.Equals(applSubElements[j].ShortName.Value))
                            {
                                // Stepping into the matched element's type keeps the list in step
                                // with the next path segment. Only the first element with that
                                // name counts.
                                applSubElements = GetSubElementsOfApplicationDataType(applSubElements[j].TypeTref.Value).ToList();
                                yield return j;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < implSubElements.Count; ++j)
                        {
                            if (name.Equals(implSubElements[j].ShortName.Value))
                            {
                                implSubElements = implSubElements[j].ResolveReference().SubElements.ToList();
                                yield return j;
                                break;
                            }
                        }
                    }
                }

                // Each bracket capture of a segment, such as the 2 and the 3 of m[2][3], is one
                // more array level. The first sub-element stands for the array element, so the
                // lists step into it before the index is yielded.
                if (matches[i].Groups[2].Success)
                {
                    for (int j = 0; j < matches[i].Groups[2].Captures.Count; ++j)
                    {
                        // A non-numeric bracket value, such as [n], throws.
                        if (!int.TryParse(matches[i].Groups[2].Captures[j].Value, out var index))
                        {
                            // should never happen
                            throw new ComGeneratorPluginException(ComGeneratorPluginMessages.GenericComPluginErrorMessage("Could not get init value for data type"));
                        }

                        if (applSubElements.Count > 0)
                        {
                            applSubElements = GetSubElementsOfApplicationDataType(applSubElements[0].TypeTref.Value).ToList();
                        }
                        else if (implSubElements.Count > 0)
                        {
                            implSubElements = implSubElements[0].ResolveReference().SubElements.ToList();
                        }

                        yield return index;
                    }
                }
            }
        }

        /// <summary>
        /// Each match is one dot-separated segment. Group 1 holds its name, and group 2 captures
        /// every bracketed value that follows it.
        /// </summary>
        private static MatchCollection GetPathMatches(string path)
        {
            return regex.Matches(path);
        }

        /// <summary>
        /// Only ISignals whose policy takes application data type props, or the network
        /// representation, give a result. Other policies and a missing ISignal give null.
        /// </summary>
        public ISwDataDefPropsHelper GetNetworkRepresentation()
        {
            var systemSignal = iSignalToIPduMapping.ISignalRef.Value;
            if (systemSignal == null)
            {
                return null;
            }

            switch (systemSignal.DataTypePolicy.Value)
            {
                case DataTypePolicyEnum.ImplicitApplDataTypeProps:
                case DataTypePolicyEnum.OverrideApplDataTypeProps:
                    // The referenced system signal, when present, is added before the ISignal
                    // itself.
                    var defPropsHelper = new DefPropsHelper();
                    var referencedSystemSignal = systemSignal.SystemSignalRef.Value;

                    if (referencedSystemSignal != null)
                    {
                        defPropsHelper.AddInstance(referencedSystemSignal);
                    }

                    defPropsHelper.AddInstance(systemSignal);

                    return defPropsHelper;

                case DataTypePolicyEnum.NetworkRepresentation:
                    // Takes the first helper, in element order, that has a network representation.
                    // With none, the method falls through to null.
                    var dataTypeHelper = dataTypeHelpers.Where(h => h.NetworkRepresentation != null).FirstOrDefault();
                    if (dataTypeHelper != null)
                    {
                        return new DefPropsHelper(dataTypeHelper.NetworkRepresentation);
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Follows the same rules as the parameterless overload, but for the group signal's own
        /// ISignal. Under the network representation policy, the helper is the one the signal
        /// group's element mapping points at.
        /// </summary>
        public ISwDataDefPropsHelper GetNetworkRepresentation(IISignalToIPduMapping groupSignalMapping)
        {
            var systemSignal = groupSignalMapping.ISignalRef.Value;
            if (systemSignal == null)
            {
                return null;
            }

            switch (systemSignal.DataTypePolicy.Value)
            {
                case DataTypePolicyEnum.ImplicitApplDataTypeProps:
                case DataTypePolicyEnum.OverrideApplDataTypeProps:
                    var defPropsHelper = new DefPropsHelper();
                    var referencedSystemSignal = systemSignal.SystemSignalRef.Value;
                    if (referencedSystemSignal != null)
                    {
                        defPropsHelper.AddInstance(referencedSystemSignal);
                    }

                    defPropsHelper.AddInstance(systemSignal);

                    return defPropsHelper;

                case DataTypePolicyEnum.NetworkRepresentation:
                    var dataTypeHelper = this.GetDataTypeHelperForDataType(groupSignalMapping, (helper, isArray) => helper.NetworkRepresentation != null);

                    if (dataTypeHelper != null)
                    {
                        return new DefPropsHelper(dataTypeHelper.NetworkRepresentation);
                    }

                    break;
            }

            return null;
        }

        private long? ConvertToInternalValue(IValueSpecification valueSpecification)
        {
            valueSpecification = valueSpecification.GetResultingValue();

            if (valueSpecification is INumericalValueSpecification numericalValueSpecification)
            {
                var value = numericalValueSpecification.CalculatedValue(null);
                if (value.HasValue)
                {
                    return ComGeneratorPluginHelper.ConvertDoubleToLong(value.Value);
                }
            }

            if (valueSpecification is IApplicationValueSpecification applicationValueSpecification)
            {
                var value = applicationValueSpecification.CalculatedValue(null);
                if (value.HasValue)
                {
                    return ComGeneratorPluginHelper.ConvertToInternalValue(value.Value, CompuMethod);
                }
            }

            return null;
        }

        private bool IsValidScalarValue(IConstantValueHelper valueHelper)
        {
            if (valueHelper == null)
            {
                return false;
            }

            return IsValidScalarValue(valueHelper.ThisValue());
        }

        /// <summary>
        /// Accepts only application, numerical and text value specifications. The check is made on
        /// the value that GetResultingValue returns.
        /// </summary>
        private bool IsValidScalarValue(IValueSpecification valueSpecification)
        {
            if (valueSpecification == null)
            {
                return false;
            }

            valueSpecification = valueSpecification.GetResultingValue();

            if ((valueSpecification is IApplicationValueSpecification) ||
                (valueSpecification is INumericalValueSpecification) ||
                (valueSpecification is ITextValueSpecification))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Serves as the condition for the group invalid value lookup. The implementation type, or
        /// with isArray its innermost element type, decides alone once its type-reference chain
        /// holds an invalid value, even if that value does not compute. The application type is
        /// checked only when the chain holds none.
        /// </summary>
        private bool ExistsInvalidValue(DataTypeHelper dataTypeHelper, bool isArray)
        {
            if (dataTypeHelper.ImplementationDataType != null)
            {
                var idt = dataTypeHelper.ImplementationDataType;

                if (isArray)
                {
                    // For array matches, the array type itself is stepped over first, and then any
                    // further nesting.
                    idt = idt.ResolveReference().GetArrayElement();

                    while ("ARRAY".Equals(idt.ResolveReference().Category.Value, StringComparison.InvariantCulture))
                    {
                        idt = idt.ResolveReference().GetArrayElement();
                    }
                }

                var elementWithInvalidValue = GetIdtWithInvalidValue(idt);
                if (elementWithInvalidValue != null)
                {
                    return elementWithInvalidValue.GetResultingInternalInvalidValue().HasValue;
                }
            }

            if (dataTypeHelper.ApplicationDataType != null)
            {
                var applicationDataType = dataTypeHelper.ApplicationDataType;
                if (isArray)
                {
                    while (applicationDataType is IApplicationArrayDataType arrayDataType)
                    {
                        applicationDataType = arrayDataType.ElementTypeTRef;
                    }
                }

                return applicationDataType.GetResultingInternalInvalidValue().HasValue;
            }

            return false;
        }

        /// <summary>
        /// Shared lookup for the group-signal getters. The condition receives the helper and
        /// whether it matched as an array element; returning false rejects the match and lets the
        /// search go on.
        /// </summary>
        private DataTypeHelper GetDataTypeHelperForDataType(IISignalToIPduMapping groupSignalMapping, Func<DataTypeHelper, bool, bool> condition)
        {
            if (!IsComplexSignal)
            {
                return null;
            }

            // The group signal mapping must reference an ISignal, since its system signal
            // reference is read without a check.
            var systemSignal = groupSignalMapping.ISignalRef.Value.SystemSignalRef.Value;
            if (systemSignal == null)
            {
                return null;
            }

            // Only sender-receiver-to-signal-group mappings take part. The first one whose element
            // mapping leads to an accepted helper decides the result.
            var signalGroupMappings = dataMappings.OfType<ISenderReceiverToSignalGroupMapping>();

            foreach (var mapping in signalGroupMappings)
            {
                // Signal group mappings without an element mapping for this system signal are
                // passed over.
                var elementMapping = mapping.GetPrimitiveCompositeElementMappings().FirstOrDefault(m => m.SystemSignalRef.Value == systemSignal);
                if (elementMapping == null)
                {
                    continue;
                }

                DataTypeHelper foundHelper = null;

                // An application composite element takes precedence. The implementation composite
                // element is used only when the element mapping has no application one.
                var applicationElement = elementMapping.GetApplicationCompositeElement();
                if (applicationElement != null)
                {
                    foundHelper = GetDataTypeHelperForDataType(dataTypeHelpers, applicationElement, condition);
                }
                else
                {
                    var dataTypeElement = elementMapping.GetImplementationCompositeElement();
                    if (dataTypeElement != null)
                    {
                        foundHelper = GetDataTypeHelperForDataType(dataTypeHelpers, dataTypeElement, condition);
                    }
                }

                if (foundHelper != null)
                {
                    return foundHelper;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches depth-first over the helpers in order. An array helper without sub-elements
        /// matches when the target lies anywhere inside its application array type. An array helper
        /// with sub-elements is searched only through those sub-elements. Any other helper matches
        /// through ReferencesApplicationDataType and is then searched through its sub-elements. A
        /// null condition accepts every match.
        /// </summary>
        private static DataTypeHelper GetDataTypeHelperForDataType(IEnumerable<DataTypeHelper> dataTypeHelpers, IApplicationCompositeElementDataPrototype applicationElement, Func<DataTypeHelper, bool, bool> condition)
        {
            foreach (var helper in dataTypeHelpers)
            {
                if (helper.ArraySizes.Any())
                {
                    if (!helper.SubElements.Any())
                    {
                        if (!DataTypeContainsElement(helper.ApplicationArrayDataType, applicationElement))
                        {
                            continue;
                        }

                        if ((condition == null) || (condition(helper, true)))
                        {
                            return helper;
                        }
                    }
                    else
                    {
                        var subElementFoundHelper = GetDataTypeHelperForDataType(helper.SubElements, applicationElement, condition);
                        if (subElementFoundHelper == null)
                        {
                            continue;
                        }
                        else
                        {
                            return subElementFoundHelper;
                        }
                    }
                }
                else
                {
                    // A match rejected by the condition does not end the search. The helper's
                    // sub-elements and the later helpers are still tried.
                    if (ReferencesApplicationDataType(helper, applicationElement))
                    {
                        if ((condition == null) || (condition(helper, false)))
                        {
                            return helper;
                        }
                    }

                    var foundHelper = GetDataTypeHelperForDataType(helper.SubElements, applicationElement, condition);
                    if (foundHelper != null)
                    {
                        return foundHelper;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Helpers without an implementation data type are skipped together with their
        /// sub-elements. A helper matches as an array when its resolved type is an ARRAY whose
        /// element is the target. It matches plainly when its type is the target itself. Each match
        /// goes through the condition, a null condition accepting all.
        /// </summary>
        private static DataTypeHelper GetDataTypeHelperForDataType(IEnumerable<DataTypeHelper> dataTypeHelpers, IImplementationDataTypeElement implementationDataTypeElement, Func<DataTypeHelper, bool, bool> condition)
        {
            foreach (var helper in dataTypeHelpers)
            {
                if (helper.ImplementationDataType != null)
                {
                    var idt = helper.ImplementationDataType.ResolveReference();
                    if ("ARRAY".Equals(idt.Category.Value, StringComparison.InvariantCulture))
                    {
                        if (idt.GetArrayElement() == implementationDataTypeElement)
                        {
                            if (condition == null)
                            {
                                return helper;
                            }

                            if (condition(helper, true))
                            {
                                return helper;
                            }
                        }
                    }

                    if (helper.ImplementationDataType == implementationDataTypeElement)
                    {
                        if (condition == null)
                        {
                            return helper;
                        }

                        if (condition(helper, false))
                        {
                            return helper;
                        }
                    }

                    var foundHelper = GetDataTypeHelperForDataType(helper.SubElements, implementationDataTypeElement, condition);
                    if (foundHelper != null)
                    {
                        return foundHelper;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Works like the data type lookup, but without a condition, and returns the matched
        /// element mapping's name in path. Path stays null when nothing matches.
        /// </summary>
        private DataTypeHelper GetDataTypeHelperForInitValue(IISignalToIPduMapping groupSignalMapping, out string path)
        {
            path = null;

            if (!IsComplexSignal)
            {
                return null;
            }

            var systemSignal = groupSignalMapping.ISignalRef.Value.SystemSignalRef.Value;
            if (systemSignal == null)
            {
                return null;
            }

            var signalGroupMappings = dataMappings.OfType<ISenderReceiverToSignalGroupMapping>();

            foreach (var mapping in signalGroupMappings)
            {
                var elementMapping = mapping.GetPrimitiveCompositeElementMappings().FirstOrDefault(m => m.SystemSignalRef.Value == systemSignal);
                if (elementMapping == null)
                {
                    continue;
                }

                DataTypeHelper foundHelper = null;

                var applicationElement = elementMapping.GetApplicationCompositeElement();
                if (applicationElement != null)
                {
                    foundHelper = GetDataTypeHelperForInitValue(dataTypeHelpers, applicationElement);
                }
                else
                {
                    var dataTypeElement = elementMapping.GetImplementationCompositeElement();
                    if (dataTypeElement != null)
                    {
                        foundHelper = GetDataTypeHelperForInitValue(dataTypeHelpers, dataTypeElement);
                    }
                }

                if (foundHelper != null)
                {
                    path = elementMapping.GetName();
                    return foundHelper;
                }
            }

            return null;
        }

        /// <summary>
        /// Only helpers with an init value are checked or descended into. An array helper whose
        /// application array type contains the target matches at once. Otherwise the helper must
        /// reference the target itself, or one of its sub-elements must match.
        /// </summary>
        private static DataTypeHelper GetDataTypeHelperForInitValue(IEnumerable<DataTypeHelper> dataTypeHelpers, IApplicationCompositeElementDataPrototype applicationElement)
        {
            foreach (var helper in dataTypeHelpers)
            {
                if (helper.InitValue != null)
                {
                    if (helper.ArraySizes.Any() && DataTypeContainsElement(helper.ApplicationArrayDataType, applicationElement))
                    {
                        return helper;
                    }
                    else
                    {
                        if (ReferencesApplicationDataType(helper, applicationElement))
                        {
                            return helper;
                        }

                        var foundHelper = GetDataTypeHelperForInitValue(helper.SubElements, applicationElement);
                        if (foundHelper != null)
                        {
                            return foundHelper;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Checks in the same order for implementation elements. A helper with an init value must
        /// also have an implementation data type here, since that type is resolved without a null
        /// check.
        /// </summary>
        private static DataTypeHelper GetDataTypeHelperForInitValue(IEnumerable<DataTypeHelper> dataTypeHelpers, IImplementationDataTypeElement implementationDataTypeElement)
        {
            foreach (var helper in dataTypeHelpers)
            {
                if (helper.InitValue != null)
                {
                    var idt = helper.ImplementationDataType.ResolveReference();
                    if ("ARRAY".Equals(idt.Category.Value, StringComparison.InvariantCulture))
                    {
                        if (idt.GetArrayElement() == implementationDataTypeElement)
                        {
                            return helper;
                        }
                    }

                    if (helper.ImplementationDataType == implementationDataTypeElement)
                    {
                        return helper;
                    }

                    var foundHelper = GetDataTypeHelperForInitValue(helper.SubElements, implementationDataTypeElement);
                    if (foundHelper != null)
                    {
                        return foundHelper;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches when the target is the helper's own composite element, or when the target is the
        /// element owned by the helper's application array type.
        /// </summary>
        private static bool ReferencesApplicationDataType(DataTypeHelper dataTypeHelper, IApplicationCompositeElementDataPrototype applicationPrototype)
        {
            return dataTypeHelper.ApplicationCompositeElement == applicationPrototype ||
                (dataTypeHelper.ApplicationArrayDataType == applicationPrototype.Owner);
        }

        /// <summary>
        /// Searches arrays through their element prototype and then their element type, and records
        /// through each element and then its type, to any depth. Any other type gives false.
        /// </summary>
        private static bool DataTypeContainsElement(IApplicationDataType dataType, IApplicationCompositeElementDataPrototype applicationElement)
        {
            if (dataType is IApplicationArrayDataType arrayDataType)
            {
                if (arrayDataType.Element.Value == applicationElement)
                {
                    return true;
                }

                return DataTypeContainsElement(arrayDataType.ElementTypeTRef, applicationElement);
            }
            else if (dataType is IApplicationRecordDataType recordDataType)
            {
                foreach (var recordElement in recordDataType.Elements)
                {
                    if (recordElement == applicationElement)
                    {
                        return true;
                    }

                    if (DataTypeContainsElement(recordElement.TypeTref.Value, applicationElement))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Throws for a mapping whose data element reference cannot be obtained. A reference that
        /// resolves to no instance under the root is skipped without error.
        /// </summary>
        private void GetInterfaceElements()
        {
            interfaceElements = new List<InterfaceElementInstance>();

            if (dataMappings == null)
            {
                return;
            }

            foreach (var mapping in dataMappings)
            {
                // error if iref is null or not supported
                var iref = mapping.GetDataElementIref();
                if (iref is null)
                {
                    throw new ComGeneratorPluginException(ComGeneratorPluginMessages.UnsupportedDataMappingTypeMessage(mapping));
                }

                var elementInstance = rootComponentInstance.GetInterfaceElementInstance(iref);
                if (elementInstance != null)
                {
                    // Contains keeps each element once, even when several mappings or connections
                    // reach it.
                    if (!interfaceElements.Contains(elementInstance))
                    {
                        interfaceElements.Add(elementInstance);
                    }

                    // Directly connected elements are added as well, so their com specs and types
                    // also feed the derived settings.
                    foreach (var connectedElement in elementInstance.DirectlyConnectedElements)
                    {
                        if (!interfaceElements.Contains(connectedElement))
                        {
                            interfaceElements.Add(connectedElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: short name Speed gives ComSpeed. The name appears only in the warning and error
        /// messages of property extraction.
        /// </summary>
        private static string GetComSignalName(IISignalToIPduMapping mapping)
        {
            return "Com" + mapping.ShortName.Value;
        }

        /// <summary>
        /// Called once from the constructor, after IsDataElement and HandleInvalid are set. It
        /// collects per-element values into lists, then reduces each list after the loop.
        /// </summary>
        private void ExtractPropertiesFromElements(string comSignalName)
        {
            var aliveTimeoutList = new List<double>();
            var ackTimeoutList = new List<double>();
            var handleInvalidList = new List<HandleInvalidEnum>();
            var queueLengthList = new List<uint>();
            var compuMethodList = new List<ICompuMethod>();

            HandleNeverReceived = false;
            IsComCallbackRequired = false;

            foreach (var interfaceElement in interfaceElements)
            {
                var cm = ComGeneratorPluginHelper.GetCompuMethod(interfaceElement);
                if (cm != null)
                {
                    compuMethodList.Add(cm);
                }

                // Elements whose interface is not sender-receiver contribute only their
                // computation method.
                if (interfaceElement.Interface.SenderReceiverType != null)
                {
                    var handleInvalid = interfaceElement.Interface.SenderReceiverType.GetInvalidationPolicy(interfaceElement.Element as IVariableDataPrototype);

                    // Only policies other than DoNotHandleInvalid and DoNotInvalidate are
                    // collected. Those two therefore never count as conflicting, neither with each
                    // other nor with a real policy.
                    if ((handleInvalid != HandleInvalidEnum.DoNotHandleInvalid) && (handleInvalid != HandleInvalidEnum.DoNotInvalidate))
                    {
                        handleInvalidList.Add(handleInvalid);
                    }

                    if (interfaceElement.Interface.Port.RPrototype != null)
                    {
                        var component = interfaceElement.Interface.Port.Component;
                        if (interfaceElement.RPortComSpec != null)
                        {
                            // The com spec is cast to the kind that IsDataElement implies. A com
                            // spec of the other kind makes the cast throw InvalidCastException.
                            if (IsDataElement)
                            {
                                // Data elements
                                var nonqueuedRComSpec = (INonqueuedReceiverComSpec)interfaceElement.RPortComSpec;

                                // Zero and negative alive timeouts are left out.
                                if (nonqueuedRComSpec.AliveTimeout.Value.HasValue)
                                {
                                    if (nonqueuedRComSpec.AliveTimeout.Value.Value > 0)
                                    {
                                        aliveTimeoutList.Add(nonqueuedRComSpec.AliveTimeout.Value.Value);
                                    }
                                }

                                if (nonqueuedRComSpec.HandleNeverReceived.Value.HasValue)
                                {
                                    HandleNeverReceived = nonqueuedRComSpec.HandleNeverReceived.Value.Value;
                                }

                                if (nonqueuedRComSpec.EnableUpdate.Value.HasValue)
                                {
                                    // Any element with update enabled requires a callback.
                                    IsComCallbackRequired = IsComCallbackRequired | nonqueuedRComSpec.EnableUpdate.Value.Value;
                                }
                            }
                            else
                            {
                                // Non-data elements
                                var queuedReceiverComSpec = (IQueuedReceiverComSpec)interfaceElement.RPortComSpec;

                                if (queuedReceiverComSpec.QueueLength.Value.HasValue)
                                {
                                    queueLengthList.Add(queuedReceiverComSpec.QueueLength.Value.Value);
                                }
                            }
                        }

                        // callbacks
                        if (interfaceElement.Interface.Port.RPrototype != null)
                        {
                            // On Root Level
                            if (component.RootPrototype != null)
                            {
                                // At root level, a callback is needed once any connected element
                                // links further to an element of a component without a root
                                // prototype.
                                foreach (var connectedElement in interfaceElement.DirectlyConnectedElements)
                                {
                                    // rootLevel -> innerLevel
                                    if (connectedElement.DirectlyConnectedElements.Any(e => e.Interface.Port.Component.RootPrototype == null))
                                    {
                                        IsComCallbackRequired = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // On Inner Level
                                IsComCallbackRequired = IsComCallbackRequired |
                                    (interfaceElement.DirectlyConnectedElements.Any(e => e.Interface.Port.Component.RootPrototype == null) &&
                                     interfaceElement.OutsideConnectedElements.Any(e => e.Interface.Port.Component.RootPrototype != null));
                            }
                        }

                        // A callback is also needed when the receiving component's runnables have
                        // both a receive point and a send point on this port and element. The two
                        // flags accumulate over all runnables, so they may come from different
                        // runnables.
                        if (component.SwcInternalBehavior != null)
                        {
                            bool isIndirectlyModified = false;
                            bool isAccessed = false;

                            foreach (var runnable in component.SwcInternalBehavior.Runnables)
                            {
                                foreach (var accessPoint in runnable.DataReceivePointByArguments.Concat(runnable.DataReceivePointByValues))
                                {
                                    if (accessPoint.AccessedVariable.Value != null && accessPoint.AccessedVariable.Value.AutosarVariableIref.Value != null)
                                    {
                                        var iRef = accessPoint.AccessedVariable.Value.AutosarVariableIref.Value;
                                        if (iRef.PortPrototypeRef.Value == interfaceElement.Interface.Port.Prototype && iRef.TargetDataPrototypeRef.Value == interfaceElement.Element)
                                        {
                                            isIndirectlyModified = true;
                                        }
                                    }
                                }

                                foreach (var accessPoint in runnable.DataSendPoints)
                                {
                                    if (accessPoint.AccessedVariable.Value != null && accessPoint.AccessedVariable.Value.AutosarVariableIref.Value != null)
                                    {
                                        var iRef = accessPoint.AccessedVariable.Value.AutosarVariableIref.Value;
                                        if (iRef.PortPrototypeRef.Value == interfaceElement.Interface.Port.Prototype && iRef.TargetDataPrototypeRef.Value == interfaceElement.Element)
                                        {
                                            isAccessed = true;
                                        }
                                    }
                                }
                            }

                            IsComCallbackRequired |= isIndirectlyModified & isAccessed;
                        }
                    }
                    else if (interfaceElement.PPortComSpec != null)
                    {
                        // Provided ports
                        var pportComSpec = interfaceElement.PPortComSpec as ISenderComSpec;

                        // Any specified acknowledgement timeout sets senderAckTimeoutSpecified,
                        // but only positive ones enter the list.
                        if (pportComSpec.TransmissionAcknowledge.Value != null)
                        {
                            if (pportComSpec.TransmissionAcknowledge.Value.Timeout.Value.HasValue)
                            {
                                senderAckTimeoutSpecified = true;
                                if (pportComSpec.TransmissionAcknowledge.Value.Timeout.Value.Value > 0)
                                {
                                    // Ignore timeouts with value 0
                                    ackTimeoutList.Add(pportComSpec.TransmissionAcknowledge.Value.Timeout.Value.Value);
                                }
                            }
                        }
                    }
                }
            }

            // Handle alive timeouts
            if (aliveTimeoutList.Count > 0)
            {
                // Example: alive timeouts 0.5, 0.2 and 0.5 give 0.2 and one warning, since two
                // distinct values exist.
                aliveTimeout = aliveTimeoutList.Min();

                if (aliveTimeoutList.Distinct().Count() > 1)
                {
                    ComGeneratorPluginMessages.InconsistentTimeoutWarningMessage("alive", comSignalName, aliveTimeout.Value, interfaceElements, null).Submit();
                }
            }

            // Handle transmisionAcknowledge timeouts
            if (senderAckTimeoutSpecified)
            {
                // Gives 0 when timeouts were specified but none is positive. The minimum below
                // replaces it otherwise, so 0 and 0.1 give 0.1.
                senderAckTimeout = 0;
            }

            if (ackTimeoutList.Count > 0)
            {
                senderAckTimeout = ackTimeoutList.Min();

                if (ackTimeoutList.Distinct().Count() > 1)
                {
                    ComGeneratorPluginMessages.InconsistentTimeoutWarningMessage("acknowledgement", comSignalName, senderAckTimeout.Value, null, interfaceElements).Submit();
                }
            }

            // Handle invalid policy
            if (handleInvalidList.Count > 0)
            {
                // Differing policies cannot be merged, so construction fails. The same policy
                // listed several times is accepted.
                if (handleInvalidList.Distinct().Count() > 1)
                {
                    throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InconsistentHandleInvalidErrorMessage(comSignalName, this.interfaceElements));
                }

                // All entries are equal at this point, so the first one stands for all of them.
                HandleInvalid = handleInvalidList[0];
            }

            // Handle queue length
            if (queueLengthList.Count > 0)
            {
                // The largest length wins. Example: 3 and 5 give 5 and a warning.
                receiverQueueLength = queueLengthList.Max();

                if (queueLengthList.Distinct().Count() > 1)
                {
                    ComGeneratorPluginMessages.InconsistentQueueLengthWarningMessage(comSignalName, receiverQueueLength.Value, interfaceElements).Submit();
                }
            }

            if (compuMethodList.Count > 0)
            {
                // NOTE: the first CompuMethod is used since it shouldn't be relevant in our check
                CompuMethod = compuMethodList.First();
            }
        }

        /// <summary>
        /// Example: Root.m[2][3].x gives the matches Root., m[2][3]. and x. Group 2 of the second
        /// match captures 2 and 3.
        /// </summary>
        private static readonly Regex regex = new Regex(@"([^\.\[\]]+)(?:\[([^\]]+)\])*\.?");
    }
}
