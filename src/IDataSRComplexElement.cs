/*
 * Maps one element of a complex data element, identified by its numeric position, to a COM group
 * signal named by string. A list of these sits under IDataSRComplexMapping.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IDataSRComplexElement : IModuleContainer
	{
		[Description("Lets you specify the position of an element of a complex DataElementPrototype.")]
		long ElementPosition { get; set;}
		[Description("Lets you reference a COM group signal for an element of a complex DataElementPrototype.")]
		string DataSRGroupSignalRef { get; set;}
	}
}
