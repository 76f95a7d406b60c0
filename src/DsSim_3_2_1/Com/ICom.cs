using torneTec.CmnEcuConfigBaseServices;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com
{
    /// <summary>
    /// Root Com module, defined by a DsSim path that refines the AUTOSAR Com definition. ComConfig
    /// exists once per configuration set, while ComGeneral holds the settings that apply to the
    /// module as a whole.
    /// </summary>
    [torneTec.CmnEcuConfigBaseServices.DefinitionRef("/torneTec_Sim/Com")]
    [torneTec.CmnEcuConfigBaseServices.RefinedDefinitionRef("/AUTOSAR/Com")]
    public interface ICom : torneTec.CmnEcuConfigBaseServices.IModule {
        /// <summary>
        /// This container contains the configuration parameters and sub containers of the COM module. This container is a MultipleConfigurationContainer, i.e. this container and its sub-containers exist once per configuration set.
        /// </summary>
        [System.ComponentModel.Description("This container contains the configuration parameters and sub containers of the COM module. This container is a MultipleConfigurationContainer, i.e. this container and its sub-containers exist once per configuration set.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComConfig ComConfig { get; }

        /// <summary>
        /// Contains the general configuration parameters of the Com module.
        /// </summary>
        [System.ComponentModel.Description("Contains the general configuration parameters of the Com module.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComGeneral ComGeneral { get; }
    }
}
