/*
 * Choice container for one data element mapping. ChoiceDataSRKindMapping says whether the complex
 * collection or the primitive collection holds the mapping, and both collections are exposed
 * get-only.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IDataSRKindMapping : IModuleContainer
	{
		/// <summary>
		/// An unset choice defaults to DataSRComplexMapping, the 0 member.
		/// </summary>
		EnumDataSRKindMapping ChoiceDataSRKindMapping { get; set; }
		[Description("Mapping of a complex DataElementPrototype.")]
		IContainers<IDataSRComplexMapping> DataSRComplexMapping { get;}
		[Description("Mapping of a primitive DataElementPrototype.")]
		IContainers<IDataSRPrimitive> DataSRPrimitive { get;}
	}
	[Description("The ChoiceContainer deals with the fact that each DataElementPrototype might be primitive, arrayed or a record.")]
    public enum EnumDataSRKindMapping {

        DataSRComplexMapping = 0,

        DataSRPrimitive = 1,
    }
}
