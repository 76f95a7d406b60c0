using System.Collections;
using System.Reflection;
using System.Text.Json;
using HostStandIn;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;

namespace ComHost;

/// <summary>
/// Maps JSON objects onto the stand-in's types and members: "$type" names the interface (simple
/// name, or full name where the simple one is not unique), "$id" names an object and {"$ref": id}
/// refers to it; every other key is a member of the object. Nested objects belong to the object
/// they stand in.
/// </summary>
public class ModelReader
{
    /// <summary>
    /// Type names are looked up only in these two assemblies; the plug-in assembly is loaded when
    /// the class is first used, so a missing plug-in fails there.
    /// </summary>
    private static readonly Assembly[] Assemblies = [typeof(Entity).Assembly, Assembly.Load("ComGeneratorPlugin")];
    private readonly Dictionary<string, object> objects = new();
    /// <summary>
    /// Deferred assignments for "$ref" values, run in the order they were read.
    /// </summary>
    private readonly List<Action> references = new();

    /// <summary>
    /// An unknown id throws KeyNotFoundException.
    /// </summary>
    public object this[string id] => objects[id];

    /// <summary>Reads the plug-in input: the model roots, the modules, the ECU configuration and the module configuration's id.</summary>
    public static (BswPluginInput Input, ModelReader Reader) LoadInput(string text, bool interactive)
    {
        using var document = JsonDocument.Parse(text);
        var json = document.RootElement;
        var reader = new ModelReader();
        // Roots get no declared type, so each root must carry "$type".
        var roots = json.GetProperty("model").EnumerateArray().Select(root => reader.Read(root, null, null)).ToList();
        // The manager is built before the modules are read, so module references can resolve into
        // these roots.
        var manager = new ModuleManager(roots);
        var modules = json.GetProperty("modules").EnumerateArray().Select(module => (IModule)reader.ReadModule(module, manager)).ToArray();
        var ecuConfiguration = (IEcuConfigurationEntity)reader.Read(json.GetProperty("ecuConfiguration"), typeof(IEcuConfigurationEntity), null);
        // References are resolved only after all three parts are read, so a "$ref" may point
        // forward to any object in the model, the modules or the ECU configuration.
        reader.ResolveReferences();
        // The module configuration is named by id, so it must be an object read above that carries
        // that "$id".
        var moduleConfiguration = (IEcucModuleConfigurationValues)reader[json.GetProperty("moduleConfiguration").GetString()];
        return (new BswPluginInput(ecuConfiguration, moduleConfiguration, modules) { InteractiveMode = interactive }, reader);
    }

    /// <summary>Reads an object of the given type (or of its "$type") below the owner.</summary>
    public object Read(JsonElement json, Type type, object owner)
    {
        // Passing the owner also adds the new entity to the owner's children.
        var entity = Entity.Create(TypeOf(json, type), owner);
        Fill(entity, json);
        return entity;
    }

    /// <summary>Reads a module: an ECUC module object whose references resolve into the model roots.</summary>
    public object ReadModule(JsonElement json, ModuleManager manager)
    {
        var module = torneTec.CmnEcuConfigBaseServices.Module.Create(TypeOf(json, null), json.GetProperty("ShortName").GetString(), manager);
        Fill(module, json);
        return module;
    }

    /// <summary>Resolves the references read so far; call once everything is read.</summary>
    public void ResolveReferences()
    {
        references.ForEach(resolve => resolve());
        references.Clear();
    }

    private static Type TypeOf(JsonElement json, Type declared)
    {
        if (!json.TryGetProperty("$type", out var name))
        {
            return declared;
        }

        // For example, "$type": "IModule" matches by simple name. If two interfaces in these
        // assemblies share that name, the full name is needed; no match or several matches throws.
        var candidates = Assemblies.SelectMany(a => a.GetTypes())
            .Where(t => t.IsInterface && (t.FullName == name.GetString() || t.Name == name.GetString())).ToList();
        return candidates.Count == 1 ? candidates[0] : throw new InvalidDataException($"Type '{name}' is unknown or not unique.");
    }

    private void Fill(object target, JsonElement json)
    {
        var entity = Entity.Of(target);
        foreach (var member in json.EnumerateObject())
        {
            if (member.Name == "$id")
            {
                // Dictionary.Add throws on a duplicate id.
                objects.Add(member.Value.GetString(), target);
            }
            else if (member.Name == "ShortName" && !HasProperty(entity.Type, "ShortName"))
            {
                entity.Name = member.Value.GetString();
            }
            else if (member.Name != "$type")
            {
                var property = FindProperty(entity.Type, member.Name)
                    ?? throw new InvalidDataException($"{entity.Type.Name} has no member '{member.Name}'.");
                Assign(target, property, member.Value);
            }
        }
    }

    private void Assign(object target, PropertyInfo property, JsonElement json)
    {
        var type = property.PropertyType;
        var current = property.GetValue(target);
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ValueProperty<>))
        {
            var set = type.GetMethod("Set");
            // The Set call is made on the existing ValueProperty. For a "$ref" it runs only at
            // resolution.
            Value(json, type.GetGenericArguments()[0], target, value => set.Invoke(current, [value]));
        }
        else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IContainers<>))
        {
            foreach (var item in json.EnumerateArray())
            {
                // Each array item becomes a new container named by its required ShortName and is
                // appended, not merged with an existing container of the same name.
                var container = type.GetMethod("AddNew").Invoke(current, [item.GetProperty("ShortName").GetString()]);
                Fill(container, item);
            }
        }
        else if (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type))
        {
            var list = (IList)current;
            // A non-generic collection reads its elements as object. Elements are appended to the
            // existing list.
            var elementType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
            foreach (var item in json.EnumerateArray())
            {
                Value(item, elementType, target, value => list.Add(value));
            }
        }
        else if (type.IsInterface && current != null && Entity.Of(current)?.Owner == target)
        {
            Fill(current, json);
        }
        else
        {
            // Anything else is stored directly in the value bag under the property name.
            Value(json, type, target, value => Entity.Of(target).Values[property.Name] = value);
        }
    }

    private void Value(JsonElement json, Type type, object owner, Action<object> assign)
    {
        // A "$ref" lookup is deferred and throws at resolution if the id is missing. A nested
        // object becomes a new entity owned by owner. A scalar is deserialized to the type, and
        // JSON null gives null.
        if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty("$ref", out var id))
        {
            references.Add(() => assign(objects.TryGetValue(id.GetString(), out var target) ? target
                : throw new InvalidDataException($"No object has the id '{id}'.")));
        }
        else if (json.ValueKind == JsonValueKind.Object)
        {
            assign(Read(json, type, owner));
        }
        else
        {
            assign(json.ValueKind == JsonValueKind.Null ? null : json.Deserialize(type, Options));
        }
    }

    /// <summary>
    /// Enum values may be given by name.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

    private static bool HasProperty(Type type, string name) => FindProperty(type, name) != null;

    /// <summary>
    /// The type comes first, then its interfaces, because GetProperty on an interface does not
    /// return members inherited from base interfaces. The first match wins.
    /// </summary>
    private static PropertyInfo FindProperty(Type type, string name) =>
        new[] { type }.Concat(type.GetInterfaces()).Select(t => t.GetProperty(name)).FirstOrDefault(p => p != null);
}
