/*
 * General COM settings: the main-function period and whether Det reporting is requested.
 */
using System;
using torneTec.CmnEcuConfigBaseServices;
using System.ComponentModel;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com
{
	public interface IComGeneral : IModuleContainer
	{
        /// <summary>
        /// Stored in seconds as a double, so a 10 ms call period is 0.01.
        /// </summary>
        [Description("The period between successive calls to the Main Functions "+
"(Rx, Tx, Routing) of AUTOSAR COM in seconds.")]
		double ComConfigurationTimeBase { get; set;}
		/// <summary>
		/// Nullable: null means not configured, which is distinct from an explicit false.
		/// </summary>
		[Description("The error hook shall contain code to call the Det.\r\n"+
"If this parameter is configured COM_DEV_ERROR_DETECT shall be set to ON as "+
"output of the configuration tool. (as input for the source code), see COM028.")]
		System.Nullable<bool> ComConfigurationUseDet { get; set;}
	}
}
