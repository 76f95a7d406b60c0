// Stand-in for the host tool's API: the ECU-configuration side (modules, containers, parameters,
// reference lists and the synchronized lists that keep a configuration in step with its source).
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;

namespace torneTec.CmnEcuConfigBaseServices
{
    public interface IModule
    {
    }

    public interface IModuleContainer
    {
        string Description { get; set; }
    }

    public interface IContainerHome
    {
    }

    public interface IContainerSource
    {
    }

    public interface IApplyCancel
    {
    }

    public interface IContainers<T> : IEnumerable<T>
    {
        int Count { get; }

        T this[int index] { get; }

        T AddNew(string shortName);

        void RemoveAt(int index);
    }

    public interface IParameters<T> : IList<T>
    {
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public class DefinitionRefAttribute(string definitionRef) : Attribute
    {
        public string DefinitionRef { get; } = definitionRef;
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public class RefinedDefinitionRefAttribute(string definitionRef) : Attribute
    {
        public string DefinitionRef { get; } = definitionRef;
    }

    /// <summary>The containers of one kind below a module or container.</summary>
    public class ContainerList<T>(object owner) : List<T>, IContainers<T>
    {
        public T AddNew(string shortName)
        {
            var container = Entity.Create<T>(owner, shortName);
            Add(container);
            return container;
        }

        /// <summary>Removing from an empty list, or past its end, leaves it as it is.</summary>
        public new void RemoveAt(int index)
        {
            if (index >= 0 && index < Count)
            {
                base.RemoveAt(index);
            }
        }
    }

    public class ParameterList<T> : List<T>, IParameters<T>
    {
    }

    /// <summary>An ECUC module; it knows the model its references point into.</summary>
    public class Module : Entity
    {
        internal ModuleManager Manager { get; set; }

        public static object Create(Type type, string name, ModuleManager manager)
        {
            var module = Create(type, null, name, typeof(Module));
            ((Module)module).Manager = manager;
            return module;
        }

        public ModuleManager GetModuleManager() => Manager;
    }

    /// <summary>Resolves reference paths into the model that the modules belong to.</summary>
    public class ModuleManager(IEnumerable<object> modelRoots)
    {
        public object GetRefTargetObject(string path) =>
            modelRoots.SelectMany(root => new[] { root }.Concat(Entity.Of(root).Descendants()))
                .FirstOrDefault(element => Entity.Of(element).Path == path);
    }

    public static class ModuleContainerExtensions
    {
        public static string GetName(this IModuleContainer container) => Entity.Of(container).Name;
    }

    /// <summary>Creates or gets containers by name; on disposal removes those not asked for.</summary>
    public class SynchronizedContainerList<T>(IContainers<T> containers) : IDisposable
    {
        private readonly HashSet<object> touched = new();

        public T CreateOrGetContainer(string shortName)
        {
            var container = containers.FirstOrDefault(c => Entity.Of(c).Name == shortName);
            if (container == null)
            {
                container = containers.AddNew(shortName);
            }

            touched.Add(container);
            return container;
        }

        public void Dispose()
        {
            for (int i = containers.Count - 1; i >= 0; i--)
            {
                if (!touched.Contains(containers[i]))
                {
                    containers.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>Creates or gets references by target; on disposal removes those not asked for.</summary>
    public class SynchronizedReferenceList(IParameters<string> references) : IDisposable
    {
        private readonly HashSet<string> touched = new();

        public string CreateOrGetReference(IModuleContainer container)
        {
            string reference = container.ToString();
            if (!references.Contains(reference))
            {
                references.Add(reference);
            }

            touched.Add(reference);
            return reference;
        }

        public void Dispose()
        {
            for (int i = references.Count - 1; i >= 0; i--)
            {
                if (!touched.Contains(references[i]))
                {
                    references.RemoveAt(i);
                }
            }
        }
    }
}
