// Stand-in for the host tool's API: the plug-in interface, menu entries, plug-in input and results.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface.MenuEntries;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswEventSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using HostStandIn;

namespace torneTec.SystemDesk.BSWPluginBase.PluginInterface
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BswPluginAttribute : Attribute
    {
    }

    public abstract class BswPlugin
    {
        public abstract MenuEntry[] GetMenuEntries();

        public abstract IPluginResults Run(MenuEntry menuEntry, IBswPluginInput bswPluginInput);

        protected IPluginResults RunDelegationMenuEntry(DelegationMenuEntry menuEntry, IBswPluginInput bswPluginInput) =>
            menuEntry.Delegate(bswPluginInput);
    }

    public interface IPluginResults
    {
    }

    public class PluginResults : IPluginResults
    {
        public List<IModule> Modules { get; set; } = new();
    }

    /// <summary>The ECU configuration that the plug-in runs on.</summary>
    public interface IEcuConfigurationEntity
    {
        ValueProperty<IEcucValueCollection> EcucValueCollectionRef { get; }

        ValueProperty<IEcuInstance> EcuInstanceRef { get; }

        ValueProperty<ISystem> EcuExtractSystemRef { get; }
    }

    public interface IBswPluginInput
    {
        T GetModule<T>();

        bool InteractiveMode { get; }

        IEcucModuleConfigurationValues ModuleConfigurationEntity { get; }

        IEcuConfigurationEntity EcuConfigurationEntity { get; }

        void ReportProgress(string text, int percent);

        void GenerateEventMapping(IBswImplementation implementation, IBswTimingEvent txEvent, IBswTimingEvent rxEvent);
    }
}

namespace torneTec.SystemDesk.BSWPluginBase.PluginInterface.MenuEntries
{
    public class MenuEntry(string label)
    {
        public string Label { get; } = label;
    }

    public class DelegationMenuEntry(string label, Func<PluginInterface.IBswPluginInput, PluginInterface.IPluginResults> menuDelegate) : MenuEntry(label)
    {
        public Func<PluginInterface.IBswPluginInput, PluginInterface.IPluginResults> Delegate { get; } = menuDelegate;
    }
}

namespace HostStandIn
{
    using torneTec.SystemDesk.BSWPluginBase;
    using torneTec.SystemDesk.BSWPluginBase.PluginInterface;

    /// <summary>What the host hands to a plug-in: the ECU configuration, the modules, progress and event mapping.</summary>
    public class BswPluginInput(IEcuConfigurationEntity ecuConfiguration, IEcucModuleConfigurationValues moduleConfiguration, params IModule[] modules) : IBswPluginInput
    {
        public bool InteractiveMode { get; set; }

        public IEcucModuleConfigurationValues ModuleConfigurationEntity { get; } = moduleConfiguration;

        public IEcuConfigurationEntity EcuConfigurationEntity { get; } = ecuConfiguration;

        public List<(string Text, int Percent)> Progress { get; } = new();

        /// <summary>The Tx and Rx events mapped for each implementation.</summary>
        public List<(IBswImplementation Implementation, IBswTimingEvent TxEvent, IBswTimingEvent RxEvent)> EventMappings { get; } = new();

        public T GetModule<T>() => modules.OfType<T>().FirstOrDefault();

        public void ReportProgress(string text, int percent) => Progress.Add((text, percent));

        /// <summary>Maps each event to the task of its period; an event that starts no entity cannot be mapped.</summary>
        public virtual void GenerateEventMapping(IBswImplementation implementation, IBswTimingEvent txEvent, IBswTimingEvent rxEvent)
        {
            bool mapped = new[] { txEvent, rxEvent }.All(e => e?.StartsOnEventRef.Value != null && e.Period.Value > 0);
            if (mapped)
            {
                EventMappings.RemoveAll(m => m.Implementation == implementation);
                EventMappings.Add((implementation, txEvent, rxEvent));
            }

            FeatureResultLayer.Current?.ReportChild(mapped);
        }
    }
}
