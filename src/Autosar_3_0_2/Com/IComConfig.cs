/*
 * One COM configuration set: a settable numeric id plus four get-only collections for I-PDUs,
 * I-PDU groups, signals and signal groups. Only the id is written directly; none of the
 * collections can be reassigned through this interface. The RTE mapping interfaces name signals
 * and signal groups by string references.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com
{
	public interface IComConfig : IModuleContainer
	{
		/// <summary>
		/// Unlike the collections below, this value can be set directly on the container.
		/// </summary>
		[Description("This ID is returned by a call to Com_GetConfigurationId.")]
		long ComConfigurationId { get; set;}
		/// <summary>
		/// Getter only, like the other three collections: code works with the returned
		/// IContainers&lt;IComIPdu&gt; instead of assigning a new one.
		/// </summary>
		[Description("Contains the configuration parameters of Com I-Pdus. \r\n\r\nCOM174: The "+
"shortName is used as the symbolic name (ComIpduName) of this I-Pdu when "+
"communicating with the PduR. Is optional because the Com module might be used "+
"for internal communication only. This parameter is only stored in the XML "+
"file, and must not be used within the implementation.")]
		IContainers<IComIPdu> ComIPdu { get;}
		[Description("Contains the configuration parameters of Com I-Pdu groups.\r\n\r\n"+
"COM126: The shortName is used as the symbolic name of the I-Pdu group (ComIpduGroupName).\r\nThis "+
"parameter is only stored in the XML file, and must not be used within the "+
"implementation.")]
		IContainers<IComIPduGroup> ComIPduGroup { get;}
		[Description("Contains the configuration parameters of Com signals.\r\n"+
"\r\n"+
"COM163: The shortName is used as the symbolic name of the signal (ComSignalName). " +
"This name is also used as the handle name for the signal. \r\n"+
"This parameter is only stored in the XML file, and must not be used within "+
"the implementation.")]
		IContainers<IComSignal> ComSignal { get;}
		[Description("\r\n"+
"                      Contains the configuration parameters of Com signal groups.\r\n\r\n"+
"                      COM044: The "+
"shortName is used as the symbolic name of the signal group (ComSignalGroupName). This name is also "+
"used as the handle name for the signal group. This parameter is only stored in "+
"the XML file, and must not be used within the implementation.\r\n"+
"                    ")]
		IContainers<IComSignalGroup> ComSignalGroup { get;}
	}
}
