/*
 * Maps a whole complex data element to a COM signal group named by string, with one
 * IDataSRComplexElement entry for each element of that data element.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IDataSRComplexMapping : IModuleContainer
	{
		[Description("Lets you reference a COM signal group for a complex DataElementPrototype.")]
		string DataSRSignalGroupRef { get; set;}
		[Description("Mapping of one element of a complex DataElementPrototype.")]
		IContainers<IDataSRComplexElement> DataSRComplexElement { get;}
	}
}
