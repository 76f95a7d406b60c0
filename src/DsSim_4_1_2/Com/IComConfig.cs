/*
 * Lists the four collections that make up one Com configuration set: signals, signal groups, I-PDU
 * groups and I-PDUs. All four are get-only, so entries are added or removed through the returned
 * collections rather than by swapping the collections themselves. The collections are tied
 * together by string references held on IComIPdu and IComIPduGroup, which name entries in the
 * other collections.
 */
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;

/* *********************************************************************************************** */
/* ****************************************** IComConfig ***************************** */
/* *********************************************************************************************** */
public interface IComConfig :
	IModuleContainer,
	IContainerHome,
	IContainerSource,
	IApplyCancel
{
	/// <summary>
	/// IComIPdu.ComIPduSignalRef entries point at signals in this collection. Because each
	/// shortName doubles as a handle name, two signals sharing a shortName would give clashing
	/// handles.
	/// </summary>
	[Description(@"
                      Contains the configuration parameters of Com signals.

                      COM163: The shortName is used as the symbolic name of the signal (ComSignalName). This name is also used as the handle name for the signal.
                      This parameter is only stored in the XML file, and must not be used within the implementation.
                    ")]
	IContainers<IComSignal> ComSignal { get; }
	[Description(@"
                      Contains the configuration parameters of Com signal groups.

                      COM044: The shortName is used as the symbolic name of the signal group (ComSignalGroupName). This name is also used as the handle name for the signal group. This parameter is only stored in the XML file, and must not be used within the implementation.
                    ")]
	IContainers<IComSignalGroup> ComSignalGroup { get; }
	/// <summary>
	/// Both IComIPdu.ComIPduGroupRef and IComIPduGroup.ComIPduGroupGroupRef name entries of this
	/// collection.
	/// </summary>
	[Description(@"
                      Contains the configuration parameters of Com I-Pdu groups.

                      COM126: The shortName is used as the symbolic name of the I-Pdu group (ComIpduGroupName).
                      This parameter is only stored in the XML file, and must not be used within the implementation.
                    ")]
	IContainers<IComIPduGroup> ComIPduGroup { get; }
	[Description(@"
                      Contains the configuration parameters of Com I-Pdus.

                      COM174: The shortName is used as the symbolic name (ComIpduName) of this I-Pdu when communicating with the PduR. Is optional because the Com module might be used for internal communication only. This parameter is only stored in the XML file, and must not be used within the implementation.
                    ")]
	IContainers<IComIPdu> ComIPdu { get; }
}
