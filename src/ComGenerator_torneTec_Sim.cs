using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
  using torneTec.SystemDesk.Core;
  using torneTec.SystemDesk.Entities;
  using torneTec.SystemDesk.Entities.Algorithms;
  using torneTec.SystemDesk.Entities.Algorithms.BasicSw;
  using torneTec.SystemDesk.Entities.Applications;
  using torneTec.SystemDesk.Entities.Buses;
  using torneTec.SystemDesk.Entities.Descriptions.DataTypeMappingSets;
  using torneTec.SystemDesk.Entities.EcuConfigurations;
  using torneTec.SystemDesk.Entities.EcuConfigurations.BasicSw;
  using torneTec.SystemDesk.Entities.EcuConfigurations.BasicSw.Components;
  using torneTec.SystemDesk.Entities.EcuConfigurations.BswConfigurationUtilities;
  using torneTec.SystemDesk.Entities.EcuConfigurations.ComMApiTypes;
  using torneTec.SystemDesk.Entities.EcuConfigurations.DataManipulation;
  using torneTec.SystemDesk.Entities.EcuConfigurations.Generic;
  using torneTec.SystemDesk.Entities.EcuConfigurations.InstanceEditing;
  using torneTec.SystemDesk.Entities.EcuConfigurations.PduStreamEditing;
  using torneTec.SystemDesk.Entities.Mcd;
  using torneTec.SystemDesk.Entities.Nvram;
  using torneTec.SystemDesk.Entities.Systems;
  using torneTec.SystemDesk.Libraries.BSWPluginBase;
  using torneTec.SystemDesk.Libraries.BSWPluginBase.Com;
  using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin;
  using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
  using ComMac = torneTec.SystemDesk.Entities.EcuConfigurations.BasicSw.Components.SwComponentComMac;
  using ComMacOsekTp = torneTec.SystemDesk.Entities.EcuConfigurations.BasicSw.Components.SwComponentComMacOsekTp;

  /// <summary>
  /// Implementation of torneTec_Sim Com Configuration Generator plugin.
  /// </summary>
  public class ComGenerator_torneTec_Sim : ComGenerator_AR3_2
  {
    #region Overrides

    /// <summary>
    /// Gets the default reference to the ECUC parameter definition file for MSR/OSEK COM.
    /// </summary>
    protected override string DefaultDefinitionFilename
    {
      get
      {
        // Relative path, so it resolves against the current working directory of the process.
        return ".\\BswPlugins\\torneTec_Sim_EcuCParamDef_VET_1.0.arxml";
      }
    }      

    /// <summary>
    /// Specifies the prefix inside the file which references the part <see cref="DefaultDefinitionFilename"/> containing the ECUC parameter definitions.
    /// </summary>
    protected override string DefaultDefinitionReferencePrefix
    {
      // Leading and trailing slashes delimit the definition package in reference paths inside that
      // file.
      get { return "/torneTec_Sim/"; }
    }

    #endregion // Overrides

    /// <summary>
    /// Updates communication configuration for torneTec_Sim
    /// </summary>
    /// <param name="ecuConfig">EcuConfiguration of the targeted DS Sim ECU</param>
    /// <param name="mode">PluginMessageMode flag</param>
    public static new void UpdateComConfiguration(EcuConfiguration ecuConfig, torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.ICom com, PluginMessageMode mode, ValidationCallback validate)
    {
      // A null configuration or null Com makes the whole call a no-op, leaving the validation
      // callback untouched.
      if (ecuConfig != null && com != null)
      {
        // Assign validation callback
        validationCallback = validate;

        bool continueGeneration = false;
        bool interactive = false;

        // In any other mode nothing is asked and generation always runs, with interactive left
        // false.
        if (mode == PluginMessageMode.CanShowMessages)
        {
          interactive = true;
          // The overwrite question is asked only when messages may be shown; answering anything
          // but Yes leaves the configuration unchanged, and interactive is set whatever the answer.
          if (DialogResultCode.Yes == new OverwriteComConfigurationWarningMessage(com.GetName()).Submit().Display().DialogResult)
            continueGeneration = true;
        } 
        else 
        {
          continueGeneration = true;
        }

        if (continueGeneration) 
        {
          // Each run uses a fresh generator whose connection analysis is the system analyzer's
          // AnalyzeSystem; the progress bar is created with a null argument.
          new ComGenerator_torneTec_Sim
          { connectionAnalysisMethod = Entities.Systems.ConnectionAnalysis.ConnectionAnalyzer.AnalyzeSystem}.UpdateComConfiguration(interactive, ecuConfig, new ComConfigGenProcessBar(null), com);
          
        }

        // De-assign validation callback
        validationCallback = null;
      }
    }

    /// <summary>
    /// Updates the I-Pdu Node Paths - required after an Import of a Com Configuration
    /// </summary>
    /// <param name="ecuConfig">EcuConfiguration of the targeted DS Sim ECU</param>
    /// <param name="mode">PluginMessageMode flag</param>
    public static new void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfig, PluginMessageMode mode)
    {
      if (ecuConfig!=null)
      {
        // Uses a generator without a connection analysis method, since only path references are
        // refreshed here; mode is not consulted and no question is asked.
        ComGenerator_torneTec_Sim generator = new ComGenerator_torneTec_Sim();
        generator.UpdateIPduPathsAfterImport(ecuConfig);
      }
    }
  }
}
