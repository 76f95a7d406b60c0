using ComHost;
using HostStandIn;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ComGeneratorPlugin.Tests;

/// <summary>Runs the plug-in as the host does, on the example's sample or on a changed copy of it.</summary>
internal static class Host
{
    public static (BswPluginInput Input, ModelReader Model) Sample(bool interactive = false)
    {
        MessageLog.Clear();
        return ModelReader.LoadInput(File.ReadAllText("sample.json"), interactive);
    }

    public static IPluginResults Run(BswPluginInput input, string label)
    {
        var plugin = new torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.ComGeneratorPlugin();
        return plugin.Run(plugin.GetMenuEntries().Single(e => e.Label == label), input);
    }

    public static ICom Com(this BswPluginInput input) => input.GetModule<ICom>();

    public static T Get<T>(this ModelReader model, string id) => (T)model[id];

    /// <summary>The codes of the messages submitted so far.</summary>
    public static List<int> MessageCodes() => MessageLog.Entries.Select(e => e.Message.Code).ToList();
}
