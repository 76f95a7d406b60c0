/*
 * Top-level COM module configuration as an IModule, with get-only access to its two parts: the
 * configuration-set container and the general settings.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com
{
	public interface ICom : IModule
	{
		[Description("This container contains the configuration parameters and sub containers "+
"of the COM module. This container is a MultipleConfigurationContainer, i.e. "+
"this container and its sub-containers exist once per configuration set.")]
		IComConfig ComConfig { get;}
		[Description("Contains the general configuration parameters of the Com module.")]
		IComGeneral ComGeneral { get;}
	}
}
