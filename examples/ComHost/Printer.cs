/*
 * Writes an entity tree to the console. Print lists the values an entity has stored, unwrapping
 * objects that have a Value property. PrintValue recurses into values owned by the printed element
 * and shows any other entity as "-> path" and plain values as text. Properties that were never
 * read or set are not in the value bag, so they are not shown. PrintMessages writes the shared
 * message log, indented by context depth, and then empties it.
 */
using System.Collections;
using System.Globalization;
using HostStandIn;
using torneTec.SystemDesk.Core;

namespace ComHost;

/// <summary>Prints objects of the stand-in: each with its values, what it holds nested, what it refers to as "-> path".</summary>
public static class Printer
{
    public static void Print(object element, string indent = "")
    {
        var entity = Entity.Of(element);
        Console.WriteLine($"{indent}{entity.Type.Name.TrimStart('I')} {entity.ShortName}");
        foreach (var (name, value) in entity.Values.Where(v => v.Key is not ("ShortName" or "SdId")))
        {
            var content = value?.GetType().GetProperty("Value") is { } property && value is not string ? property.GetValue(value) : value;
            if (content is not string && content is IEnumerable items)
            {
                var list = items.Cast<object>().ToList();
                // Empty lists are left out entirely, heading included.
                if (list.Count == 0)
                {
                    continue;
                }

                Console.WriteLine($"{indent}  {name}:");
                list.ForEach(item => PrintValue(element, item, indent + "    ", null));
            }
            else if (content != null)
            {
                PrintValue(element, content, indent + "  ", name);
            }
        }
    }

    private static void PrintValue(object owner, object value, string indent, string name)
    {
        // Ownership decides between nesting and a path, so an element referenced from elsewhere is
        // not printed twice.
        if (Entity.Of(value) is { } entity && entity.Owner == owner)
        {
            if (name != null)
            {
                Console.WriteLine($"{indent}{name}:");
                indent += "  ";
            }

            Print(value, indent);
        }
        else
        {
            string text = Entity.Of(value) is { } target ? "-> " + target.Path : Convert.ToString(value, CultureInfo.InvariantCulture);
            Console.WriteLine(name == null ? $"{indent}{text}" : $"{indent}{name} = {text}");
        }
    }

    public static void PrintMessages()
    {
        Console.WriteLine("Messages:");
        foreach (var (depth, message) in MessageLog.Entries)
        {
            // Indent is 2 spaces plus 2 per context depth; for example, depth 1 gives 4 spaces.
            Console.WriteLine(new string(' ', 2 + 2 * depth) + message.GetMessageText());
        }

        // Emptied so the next call shows only messages submitted after this one.
        MessageLog.Entries.Clear();
    }
}
