// Stand-in for the host tool's API: the BSW plug-in base helpers (message wrapper, result scopes,
// PDU names, creation of the BSW implementation and its entries, element names).
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswInterfaces;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using HostStandIn;

namespace torneTec.SystemDesk.BSWPluginBase
{
    public class MessageWrapper
    {
        public MessageWrapper(bool runsInteractive)
        {
        }

        public void Submit(RawMessage message) => message.Submit();
    }

    /// <summary>A result scope; a scope's result becomes the child result of the scope around it.</summary>
    public class FeatureResultLayer : IDisposable
    {
        [ThreadStatic]
        private static FeatureResultLayer current;

        private FeatureResultLayer parent;

        public static FeatureResultLayer Current => current;

        /// <summary>Success (true) or failure (false) of this scope; null while nothing is reported.</summary>
        public bool? Result { get; private set; }

        /// <summary>The combined result of the scopes and operations inside this one; null while none reported.</summary>
        public bool? ChildResult { get; private set; }

        public static FeatureResultLayer Create()
        {
            current = new FeatureResultLayer { parent = current };
            return current;
        }

        public void ReportSuccess() => Result ??= true;

        public void ReportFail() => Result = false;

        public void ReportError(RawMessage message, bool display)
        {
            var submitted = message.Submit();
            if (display)
            {
                submitted.Display();
            }

            Result = false;
        }

        public void ReportChild(bool success) => ChildResult = (ChildResult ?? true) && success;

        public void Dispose()
        {
            current = parent;
            parent?.ReportChild(Result ?? ChildResult ?? true);
        }
    }

    public static class PduHelper
    {
        public static string GetComIPduName(IISignalIPdu ipdu) => ipdu.ShortName.Value;

        public static string GetPduRPduName(string globalPduName) => globalPduName;
    }

    public static class BswcHelper
    {
        /// <summary>The implementation the module configuration describes, created with its behaviour when missing.</summary>
        public static IBswImplementation CreateOrGetBswImplementation(IEcucModuleConfigurationValues moduleConfiguration)
        {
            var values = Entity.Of(moduleConfiguration).Values;
            if (!values.TryGetValue("ModuleDescriptionRef", out var found) || found is not IBswImplementation implementation)
            {
                implementation = Entity.Create<IBswImplementation>(moduleConfiguration.Owner);
                implementation.ShortName.Set(moduleConfiguration.ShortName.Value + "_Implementation");
                values["ModuleDescriptionRef"] = implementation;
            }

            if (implementation.BehaviorRef.Value == null)
            {
                var behavior = Entity.Create<IBswInternalBehavior>(implementation);
                behavior.ShortName.Set(moduleConfiguration.ShortName.Value + "_InternalBehavior");
                implementation.BehaviorRef.Set(behavior);
            }

            return implementation;
        }

        /// <summary>The module entry of that name for the behaviour, created once.</summary>
        public static IBswModuleEntry CreateOrGetBswEntry(IBswInternalBehavior behavior, string name)
        {
            var values = Entity.Of(behavior).Values;
            if (!values.TryGetValue("ModuleEntries", out var list))
            {
                values["ModuleEntries"] = list = new List<IBswModuleEntry>();
            }

            var entries = (List<IBswModuleEntry>)list;
            var entry = entries.FirstOrDefault(e => e.ShortName.Value == name);
            if (entry == null)
            {
                entry = Entity.Create<IBswModuleEntry>(behavior.Owner?.Owner);
                entry.ShortName.Set(name);
                entries.Add(entry);
            }

            return entry;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

    public static class ElementNameHelper
    {
        public static void GetMessageInfos(object element, out string name, out string typeName)
        {
            name = element is IReferrable referrable ? referrable.ShortName.Value : element?.ToString();
            typeName = (Entity.Of(element)?.Type ?? element?.GetType())?.Name.TrimStart('I');
        }

        /// <summary>The base name, or the base name with the first free number, among the owner's elements.</summary>
        public static string CreateNewDefaultName(object owner, string baseName)
        {
            var taken = Entity.Of(owner).Children.OfType<IReferrable>().Select(c => c.ShortName.Value).ToHashSet();
            string name = baseName;
            for (int i = 1; taken.Contains(name); i++)
            {
                name = baseName + "_" + i;
            }

            return name;
        }
    }
}
