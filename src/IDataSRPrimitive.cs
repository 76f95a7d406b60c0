/*
 * Maps a primitive data element directly to one ComSignal, named by a string reference.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IDataSRPrimitive : IModuleContainer
	{
		[Description("Reference to the ComSignal this primitive element is mapped to.")]
		string DataSRPrimitiveSignalRef { get; set;}
	}
}
