/*
 * Finds, through reflection, the one type in the plugin assembly marked with the plugin attribute,
 * creates it, checks its menu labels and runs each entry.
 */
using System.Reflection;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface.MenuEntries;
using Xunit;

namespace ComGeneratorPlugin.Tests;

public class StartTests
{
    [Fact]
    public void HostFindsThePluginByItsAttributeAndRunsEachEntry()
    {
        var assembly = typeof(torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.ComGeneratorPlugin).Assembly;
        // Fails when no type, or more than one, carries the attribute.
        var pluginType = Assert.Single(assembly.GetTypes(), t => t.GetCustomAttribute<BswPluginAttribute>() != null);
        var plugin = (BswPlugin)Activator.CreateInstance(pluginType);

        var entries = plugin.GetMenuEntries();

        // The labels are compared in order.
        Assert.Equal(["Update COM Configuration", "Update COM Component"], entries.Select(e => e.Label));
        // Each run gets null as its second argument and must return null.
        Assert.All(entries, entry => Assert.Null(plugin.Run(entry, null)));
    }
}
