using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

namespace torneTec.SystemDesk.DomainModel.HelperSystem.InstanceStructure;

/// <summary>
/// Static <see cref="ComponentInstance"/> extension methods.
/// </summary>
internal static class ComponentInstanceExtension
{
    /// <summary>
    /// Searches for an <see cref="InterfaceElementInstance"/> in each <see cref="PortInstance"/> of a component instance.
    /// </summary>
    internal static InterfaceElementInstance GetInterfaceElementInstanceFromThisInstance(this ComponentInstance componentInstance, IPortPrototype portPrototype, IIdentifiable element)
    {
        // Returns null rather than throwing when the component instance has no such port, so
        // callers must handle a null result.
        if (!componentInstance.Ports.TryGetValue(portPrototype, out var port))
        {
            return null;
        }

        // A null result also covers a port whose interface lacks the element.
        return port.Interface.Elements.TryGetValue(element, out var elementInstance) ? elementInstance : null;
    }
}
