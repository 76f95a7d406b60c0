// Stand-in for the host tool's API: the instance structure of the root composition (component,
// port, interface and interface-element instances, their connections, com specs and data
// mappings) and the data-type helper built on it.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

namespace torneTec.SystemDesk.SystemAnalysis.InstanceStructure
{
    /// <summary>One component in the flattened root composition; the root instance holds all others in Components.</summary>
    public class ComponentInstance
    {
        private readonly ComponentInstance parent;

        /// <summary>Builds the instance tree of the root composition and attaches the system's data mappings.</summary>
        public ComponentInstance(IRootSwCompositionPrototype rootPrototype)
            : this(rootPrototype.SoftwareCompositionTref.Value, null, null)
        {
            RootPrototype = rootPrototype;
            Components = new Dictionary<string, ComponentInstance>();
            AddComponents(this);
            foreach (var instance in new[] { this }.Concat(Components.Values))
            {
                instance.Connect();
            }

            foreach (var mapping in (rootPrototype.Owner as ISystem)?.DataMappings ?? [])
            {
                GetInterfaceElementInstance(mapping.GetDataElementIref())?.DataMappings.Add(mapping);
            }
        }

        private ComponentInstance(ISwComponentType type, ISwComponentPrototype prototype, ComponentInstance parent)
        {
            this.parent = parent;
            Type = type;
            Prototype = prototype;
            Ports = type.Ports.ToDictionary(p => p, p => new PortInstance(this, p));
            Children = (CompositionType?.Components ?? []).ToDictionary(c => c, c => new ComponentInstance(c.TypeTref.Value, c, this));
        }

        public IRootSwCompositionPrototype RootPrototype { get; }

        public ISwComponentPrototype Prototype { get; }

        public ISwComponentType Type { get; }

        public ICompositionSwComponentType CompositionType => Type as ICompositionSwComponentType;

        public ISwcInternalBehavior SwcInternalBehavior => Type.InternalBehaviors.FirstOrDefault();

        public Dictionary<IPortPrototype, PortInstance> Ports { get; }

        /// <summary>The component instances directly inside this composition instance.</summary>
        public Dictionary<ISwComponentPrototype, ComponentInstance> Children { get; }

        /// <summary>Every component instance below the root, keyed by its instance path.</summary>
        public Dictionary<string, ComponentInstance> Components { get; }

        public string Path => parent == null ? Type.ShortName.Value : parent.Path + "/" + Prototype.ShortName.Value;

        /// <summary>The element that the instance reference names, or null when it does not resolve.</summary>
        public InterfaceElementInstance GetInterfaceElementInstance(IVariableDataPrototypeInSystemInstanceRef iref)
        {
            var component = this;
            foreach (var prototype in iref?.ContextComponentRefs ?? [])
            {
                if (!component.Children.TryGetValue(prototype, out component))
                {
                    return null;
                }
            }

            return iref?.ContextPortRef.Value is IPortPrototype portPrototype && component.Ports.TryGetValue(portPrototype, out var port)
                && port.Interface.Elements.TryGetValue(iref.TargetDataPrototypeRef.Value, out var element) ? element : null;
        }

        private void AddComponents(ComponentInstance composition)
        {
            foreach (var child in composition.Children.Values)
            {
                Components.Add(child.Path, child);
                AddComponents(child);
            }
        }

        /// <summary>Joins the elements of the ports that this composition's connectors connect.</summary>
        private void Connect()
        {
            foreach (var connector in CompositionType?.Connectors ?? [])
            {
                var provider = PortOf(connector.ProviderComponentRef.Value, connector.ProviderPortRef.Value);
                var requester = PortOf(connector.RequesterComponentRef.Value, connector.RequesterPortRef.Value);
                if (provider == null || requester == null)
                {
                    continue;
                }

                foreach (var element in provider.Interface.Elements.Values)
                {
                    var other = requester.Interface.Elements.Values.FirstOrDefault(e => e.Element.ShortName.Value == element.Element.ShortName.Value);
                    if (other != null)
                    {
                        element.Connect(other, this);
                        other.Connect(element, this);
                    }
                }
            }
        }

        private PortInstance PortOf(ISwComponentPrototype prototype, IPortPrototype port)
        {
            var component = prototype == null ? this : Children.GetValueOrDefault(prototype);
            return port == null ? null : component?.Ports.GetValueOrDefault(port);
        }
    }

    public class PortInstance
    {
        internal PortInstance(ComponentInstance component, IPortPrototype prototype)
        {
            Component = component;
            Prototype = prototype;
            Interface = new InterfaceInstance(this, prototype.InterfaceTref.Value);
        }

        public ComponentInstance Component { get; }

        public IPortPrototype Prototype { get; }

        /// <summary>The port as a required port; null for a provided port.</summary>
        public IRPortPrototype RPrototype => Prototype as IRPortPrototype;

        public InterfaceInstance Interface { get; }
    }

    public class InterfaceInstance
    {
        internal InterfaceInstance(PortInstance port, ISenderReceiverInterface senderReceiverInterface)
        {
            Port = port;
            SenderReceiverType = senderReceiverInterface;
            Elements = (senderReceiverInterface?.DataElements ?? []).ToDictionary(e => (IIdentifiable)e, e => new InterfaceElementInstance(this, e));
        }

        public PortInstance Port { get; }

        public ISenderReceiverInterface SenderReceiverType { get; }

        public Dictionary<IIdentifiable, InterfaceElementInstance> Elements { get; }
    }

    public class InterfaceElementInstance
    {
        private readonly List<InterfaceElementInstance> directlyConnected = new();
        private readonly List<InterfaceElementInstance> outsideConnected = new();

        internal InterfaceElementInstance(InterfaceInstance interfaceInstance, IVariableDataPrototype element)
        {
            Interface = interfaceInstance;
            Element = element;
        }

        public InterfaceInstance Interface { get; }

        public IVariableDataPrototype Element { get; }

        /// <summary>The elements joined to this one by any connector.</summary>
        public IEnumerable<InterfaceElementInstance> DirectlyConnectedElements => directlyConnected;

        /// <summary>The elements joined to this one by connectors of the composition around its component.</summary>
        public IEnumerable<InterfaceElementInstance> OutsideConnectedElements => outsideConnected;

        public IRPortComSpec RPortComSpec =>
            (Interface.Port.Prototype as IRPortPrototype)?.RequiredComSpecs.FirstOrDefault(c => c.DataElementRef.Value == Element);

        public IPPortComSpec PPortComSpec =>
            (Interface.Port.Prototype as IPPortPrototype)?.ProvidedComSpecs.FirstOrDefault(c => c.DataElementRef.Value == Element);

        public List<IDataMapping> DataMappings { get; } = new();

        public IApplicationDataType ApplicationDataType => Element.TypeTref.Value as IApplicationDataType;

        internal void Connect(InterfaceElementInstance other, ComponentInstance composition)
        {
            directlyConnected.Add(other);
            if (composition != Interface.Port.Component)
            {
                outsideConnected.Add(other);
            }
        }

        public override string ToString() => Interface.Port.Component.Path + "/" + Interface.Port.Prototype.ShortName.Value + "/" + Element.ShortName.Value;
    }
}

namespace torneTec.SystemDesk.BSWPluginBase.DataTypeHelper
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;

    /// <summary>The data types of an interface element, and of its record members, with their init values.</summary>
    public class DataTypeHelper
    {
        public DataTypeHelper(InterfaceElementInstance element)
        {
            var dataPrototype = element.Element;
            ApplicationDataType = dataPrototype.TypeTref.Value as IApplicationDataType;
            ImplementationDataType = dataPrototype.TypeTref.Value as IImplementationDataTypeContent
                ?? new[] { element }.Concat(element.DirectlyConnectedElements)
                    .Select(e => e.Interface.Port.Component.Type.TryGetIdtForAdt(ApplicationDataType)).FirstOrDefault(t => t != null);
            var comSpec = (IComSpec)element.RPortComSpec ?? element.PPortComSpec;
            InitValue = ConstantValueHelper.Of(comSpec?.InitValue.Value ?? dataPrototype.InitValue.Value);
            SubElements = CreateSubElements();
        }

        private DataTypeHelper(IApplicationCompositeElementDataPrototype applicationElement, IImplementationDataTypeContent implementationDataType, IConstantValueHelper initValue)
        {
            ApplicationCompositeElement = applicationElement;
            ApplicationDataType = applicationElement?.TypeTref.Value;
            ImplementationDataType = implementationDataType;
            InitValue = initValue;
            SubElements = CreateSubElements();
        }

        public IImplementationDataTypeContent ImplementationDataType { get; }

        public IApplicationDataType ApplicationDataType { get; }

        public IApplicationArrayDataType ApplicationArrayDataType => ApplicationDataType as IApplicationArrayDataType;

        public IApplicationCompositeElementDataPrototype ApplicationCompositeElement { get; }

        public IConstantValueHelper InitValue { get; }

        /// <summary>The network representation of a com spec; com specs here carry none.</summary>
        public object NetworkRepresentation => null;

        public IEnumerable<long> ArraySizes =>
            new[] { ApplicationArrayDataType?.ArraySize.Value, ImplementationDataType?.ResolveReference()?.GetArrayElement() != null ? ImplementationDataType.ResolveReference().ArraySize.Value : null }
                .Where(size => size.HasValue).Select(size => size.Value).Take(1);

        public IEnumerable<DataTypeHelper> SubElements { get; }

        public SwDataDefProps GetResultingSwDataDefProps() => new(ApplicationDataType?.CompuMethodRef.Value ?? ImplementationDataType?.GetResultingCompuMethod());

        /// <summary>One helper per record member, matched by position with the implementation type's elements and the init value's fields.</summary>
        private List<DataTypeHelper> CreateSubElements()
        {
            var implementation = ImplementationDataType?.ResolveReference();
            if (!"STRUCTURE".Equals(implementation?.Category.Value, StringComparison.Ordinal))
            {
                return [];
            }

            var members = implementation.SubElements.ToList();
            var applicationMembers = (ApplicationDataType as IApplicationRecordDataType)?.Elements.ToList();
            var initValues = InitValue?.ResolveReference().SubElements().ToList();
            return members.Select((member, i) => new DataTypeHelper(
                applicationMembers?.ElementAtOrDefault(i), member, initValues?.ElementAtOrDefault(i))).ToList();
        }
    }

    public class SwDataDefProps(ICompuMethod compuMethod)
    {
        public ICompuMethod CompuMethodRef { get; } = compuMethod;
    }

    /// <summary>The host caches data-type mappings within this scope; the stand-in looks them up each time.</summary>
    public sealed class DataTypeMappingCache : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
