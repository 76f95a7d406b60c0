// Stand-in for the host tool's API: the one generic in-memory object behind every model element,
// ECUC module and container interface, a property bag served through DispatchProxy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using torneTec.CmnEcuConfigBaseServices;

namespace HostStandIn
{
    /// <summary>A value or reference property of a model element: read with Value, written with Set.</summary>
    public class ValueProperty<T>
    {
        public T Value { get; private set; }

        public void Set(T value) => Value = value;
    }

    /// <summary>The object behind any host interface; see the file header.</summary>
    public class Entity : DispatchProxy
    {
        public Type Type { get; private set; }

        /// <summary>The element, module or container holding this one; null for a root.</summary>
        public object Owner { get; private set; }

        /// <summary>Short name of an ECUC container (model elements keep theirs in ShortName).</summary>
        public string Name { get; set; }

        public Dictionary<string, object> Values { get; } = new();

        /// <summary>The elements of a collection interface (one with AddNewX methods).</summary>
        public List<object> Items { get; } = new();

        public List<object> Children { get; } = new();

        public static T Create<T>(object owner = null, string name = null) => (T)Create(typeof(T), owner, name);

        public static object Create(Type type, object owner = null, string name = null, Type proxy = null)
        {
            var result = DispatchProxy.Create(type, proxy ?? typeof(Entity));
            var entity = (Entity)result;
            entity.Type = type;
            entity.Owner = owner;
            entity.Name = name;
            if (owner is Entity parent)
            {
                parent.Children.Add(result);
            }

            return result;
        }

        public static Entity Of(object element) => element as Entity;

        public string ShortName =>
            Values.TryGetValue("ShortName", out var value) && value is ValueProperty<string> shortName ? shortName.Value : Name;

        /// <summary>The path of short names from the root down to this element.</summary>
        public string Path
        {
            get
            {
                string ownerPath = (Owner as Entity)?.Path ?? string.Empty;
                return ShortName == null ? ownerPath : ownerPath + "/" + ShortName;
            }
        }

        public IEnumerable<object> Descendants() => Children.SelectMany(c => new[] { c }.Concat(Of(c)?.Descendants() ?? []));

        public override string ToString() => Path;

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.Name.StartsWith("get_", StringComparison.Ordinal) && args.Length == 0)
            {
                return Get(method.Name.Substring(4), method.ReturnType);
            }

            if (method.Name.StartsWith("set_", StringComparison.Ordinal) && args.Length == 1)
            {
                Values[method.Name.Substring(4)] = args[0];
                return null;
            }

            if (method.Name == nameof(IEnumerable.GetEnumerator))
            {
                var elementType = method.ReturnType.IsGenericType ? method.ReturnType.GetGenericArguments()[0] : typeof(object);
                return typeof(Entity).GetMethod(nameof(Enumerate), BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(elementType).Invoke(null, [Items]);
            }

            if (method.Name.StartsWith("AddNew", StringComparison.Ordinal) && args.Length == 0)
            {
                // The elements of a collection belong to the collection's owner.
                var item = Create(method.ReturnType, Owner ?? this);
                Items.Add(item);
                return item;
            }

            throw new NotSupportedException($"{Type.Name}.{method.Name} is not served by the host stand-in.");
        }

        private static IEnumerator<T> Enumerate<T>(List<object> items) => items.Cast<T>().ToList().GetEnumerator();

        private object Get(string property, Type type)
        {
            switch (property)
            {
                case "Owner":
                    return Owner;
                case "AUTOSARPathName":
                    return Path;
            }

            if (Values.TryGetValue(property, out var value))
            {
                return value;
            }

            if (property == "SdId")
            {
                value = Guid.NewGuid();
            }
            else if (type.IsClass && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                // Value and reference properties.
                value = Activator.CreateInstance(type);
            }
            else if (type.IsGenericType && Lists.TryGetValue(type.GetGenericTypeDefinition(), out var list))
            {
                var listType = list.MakeGenericType(type.GetGenericArguments());
                value = list == typeof(ContainerList<>) ? Activator.CreateInstance(listType, this) : Activator.CreateInstance(listType);
            }
            else if (type.IsInterface && (typeof(IEnumerable).IsAssignableFrom(type) || IsEcucContainer(type)))
            {
                // Collections with factories, and the sub-containers of an ECUC module or container.
                value = Create(type, this, IsEcucContainer(type) ? property : null);
            }
            else
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            Values[property] = value;
            return value;
        }

        /// <summary>The list that serves each kind of list property.</summary>
        private static readonly Dictionary<Type, Type> Lists = new()
        {
            [typeof(IEnumerable<>)] = typeof(List<>),
            [typeof(IContainers<>)] = typeof(ContainerList<>),
            [typeof(IParameters<>)] = typeof(ParameterList<>),
        };

        private static bool IsEcucContainer(Type type) => typeof(IModuleContainer).IsAssignableFrom(type);
    }
}
