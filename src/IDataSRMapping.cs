/*
 * Links one data element prototype instance, named by string, to its kind mapping, which is
 * get-only and so is reached rather than replaced.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	public interface IDataSRMapping : IModuleContainer
	{
		[Description("")]
		string DataElementPrototypeInstanceRef { get; set;}
		[Description("The ChoiceContainer deals with the fact that each DataElementPrototype might be primitive, arrayed or a record.")]
		IDataSRKindMapping DataSRKindMapping { get;}
	}
}
