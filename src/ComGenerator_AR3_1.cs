/*
 * Regenerates a COM configuration from an ECU configuration, or refreshes its I-PDU paths after an
 * import, on top of the AUTOSAR 3.0 generator, using the 3.1 parameter definition file. The GUI
 * entry point stores the validation callback in static state, asks the user for confirmation only
 * in dialog mode, runs the generation, then clears the callback.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
using torneTec.SystemDesk.Entities;
using torneTec.SystemDesk.Libraries.BSWPluginBase;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    public class ComGenerator_AR3_1 : ComGenerator_AR3_0
    {
        /// <summary>
        /// Overrides the base generator's default parameter definition file with the 3.1 one.
        /// </summary>
        protected override string DefaultDefinitionFilename
        {
            get
            {
                return @".\BswPlugins\AUTOSAR_EcucParamDef_3.1.arxml";
            }
        }

        // public entry point to make signal routing
        // a) for the GUI-system
        public static void UpdateComConfiguration(torneTec.SystemDesk.Entities.EcuConfigurations.EcuConfiguration ecuConfig,
            Autosar_3_0_2.Com.ICom com, torneTec.CmnEcuConfigBaseServices.PluginMessageMode mode, torneTec.CmnEcuConfigBaseServices.ValidationCallback validate)
        {
            // If either argument is null, nothing runs and the static callback is left unchanged.
            if (ecuConfig != null && com != null)
            {
                // This static field is shared by all generator instances and is cleared again at
                // the end, whether or not generation ran.
                validationCallback = validate;
                bool execute = false;
                bool interactive = false;
                // Only dialog mode prompts; every other mode runs without asking.
                if (mode == torneTec.CmnEcuConfigBaseServices.PluginMessageMode.sdMsgModeDialog)
                {
                    interactive = true;
                    RawMessage yesNo = new OverwriteComConfigurationWarningMessage(com.GetName());
                    Response yesNoResult = yesNo.Submit().Display();
                    // Any answer other than Yes leaves execute false, so the existing
                    // configuration stays as it is.
                    if (DialogResultCode.Yes == yesNoResult.DialogResult)
                    {
                        execute = true;
                    }
                }
                else // we are within a command so no user interactions allowed
                {
                    execute = true;
                }
                if (execute)
                {
                    // The connection analysis method is set in the initializer before generation
                    // starts, and interactive tells the generator whether a dialog was involved.
                    new ComGenerator_AR3_1() { connectionAnalysisMethod = torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis.ConnectionAnalyzer.AnalyzeSystem}.UpdateComConfiguration(interactive, ecuConfig, new ComConfigGenProcessBar(null), com);
                }
                validationCallback = null;
            }
        }

        // public entry point to make signal routing
        // b) for import file for com-plugin
        public static void UpdateIPduPathsAfterImport(torneTec.SystemDesk.Entities.EcuConfigurations.EcuConfiguration ecuConfig, torneTec.CmnEcuConfigBaseServices.PluginMessageMode mode)
        {
            if (ecuConfig != null)
            {
                // Unlike the GUI path, this path sets no analysis method and no callback, and
                // never prompts.
                ComGenerator_AR3_1 comGenerator = new ComGenerator_AR3_1();
                comGenerator.UpdateIPduPathsAfterImport(ecuConfig);
            }
        }

    }
}
