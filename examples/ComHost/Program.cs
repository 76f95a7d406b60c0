// The example host: does the host tool's part around the plug-in and no more. It reads an ECU
// extract and the starting Com/EcuC module values from a JSON file, finds the [BswPlugin] class,
// lists its menu entries, runs the entries named on the command line in order on one input, and
// prints the results, the messages and the progress.
using System.Reflection;
using ComHost;
using HostStandIn;
using torneTec.SystemDesk.BSWPluginBase;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: ComHost <input.json> [--interactive] [menu entry label ...]");
    return 2;
}

bool interactive = args.Contains("--interactive");
var (input, _) = ModelReader.LoadInput(File.ReadAllText(args[0]), interactive);
if (interactive)
{
    MessageLog.Answer = message =>
    {
        Console.WriteLine($"? {message.GetMessageText()} [y/N]");
        return Console.ReadLine()?.Trim().ToLowerInvariant() is "y" or "yes" ? DialogResultCode.Yes : DialogResultCode.No;
    };
}

var pluginType = Assembly.Load("ComGeneratorPlugin").GetTypes().Single(t => t.GetCustomAttribute<BswPluginAttribute>() != null);
var plugin = (BswPlugin)Activator.CreateInstance(pluginType);
var entries = plugin.GetMenuEntries();
Console.WriteLine($"Plug-in {pluginType.Name}, menu entries: " + string.Join(", ", entries.Select(e => $"\"{e.Label}\"")));

foreach (var label in args.Skip(1).Where(a => a != "--interactive"))
{
    var entry = entries.SingleOrDefault(e => e.Label == label);
    if (entry == null)
    {
        Console.Error.WriteLine($"No menu entry \"{label}\".");
        return 2;
    }

    Console.WriteLine($"\n== {label} ==");
    input.Progress.Clear();
    IPluginResults result;
    bool? success;
    using (var scope = FeatureResultLayer.Create())
    {
        result = plugin.Run(entry, input);
        success = scope.ChildResult;
    }

    Console.WriteLine("Progress: " + string.Join(", ", input.Progress.Select(p => $"{p.Percent}%")));
    Printer.PrintMessages();
    Console.WriteLine($"Result: {(result == null ? "none" : success == false ? "failed" : "succeeded")}");
    foreach (var module in (result as PluginResults)?.Modules ?? [])
    {
        Printer.Print(module, "  ");
    }

    if (Entity.Of(input.ModuleConfigurationEntity).Values.GetValueOrDefault("ModuleDescriptionRef") is IBswImplementation implementation)
    {
        Printer.Print(implementation, "  ");
        foreach (var moduleEntry in (IEnumerable<object>)Entity.Of(implementation.BehaviorRef.Value).Values.GetValueOrDefault("ModuleEntries") ?? [])
        {
            Printer.Print(moduleEntry, "  ");
        }

        foreach (var mapping in input.EventMappings.Where(m => m.Implementation == implementation))
        {
            Console.WriteLine($"  EventMapping: Tx {Entity.Of(mapping.TxEvent).Path}, Rx {Entity.Of(mapping.RxEvent).Path}");
        }
    }
}

return 0;
