/*
 * RTE module configuration as an IModule, holding one container per software component instance.
 * These lead down to the mappings from data elements to COM signals.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IRte : IModule
	{
		[Description("Representation of one SW-Component instance located on the to be configured ECU. All subcontainer configuration aspects are in relation to this SW-Component instance.\r\n\r\n"+
"The SwComponentInstance can be either an ApplicationSoftwareComponenInstance "+
"or a ServiceComponentInstance.")]
		IContainers<ISwComponentInstance> SwComponentInstance { get;}
	}
}
