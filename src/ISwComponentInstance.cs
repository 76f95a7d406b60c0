/*
 * One software component instance: a string reference naming the component, and the list of its
 * data element mappings. Each mapping resolves through IDataSRMapping and IDataSRKindMapping to
 * COM signals or signal groups.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface ISwComponentInstance : IModuleContainer
	{
		[Description("Lets you specify an atomic software component for selecting an internal behavior.\r\n\r\n"+
"NOTE: Do not specify an atomic software component and a service component "+
"simultaniously.\r\n\r\nNOTE: This option is changed automatically by the "+
"Plugin - Update RTE Configuration command. SystemDesk might override manual "+
"changes.")]
		string SoftwareComponentInstanceRef { get; set;}
		[Description("Mapping of a DataElementPrototype on a ComSignal of ComSignalGroup.")]
		IContainers<IDataSRMapping> DataSRMapping { get;}
	}
}
