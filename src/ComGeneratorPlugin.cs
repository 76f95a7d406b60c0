/*
 * Registers a plugin offering two menu entries, each wrapping a ComGenerator method as a delegate;
 * Run passes the chosen entry back to the base class's delegation runner.
 */
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface.MenuEntries;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin;

[BswPlugin]
public class ComGeneratorPlugin : BswPlugin
{
    public override MenuEntry[] GetMenuEntries()
    {
        return 
        [
            new DelegationMenuEntry("Update COM Configuration", ComGenerator.UpdateComConfiguration),
            new DelegationMenuEntry("Update COM Component", ComGenerator.UpdateComComponent)
        ];
    }

    public override IPluginResults Run(MenuEntry menuEntry, IBswPluginInput bswPluginInput)
    {
        // The cast holds because GetMenuEntries only creates DelegationMenuEntry objects; any
        // other MenuEntry type would throw InvalidCastException here.
        return RunDelegationMenuEntry((DelegationMenuEntry)menuEntry, bswPluginInput);
    }
}
