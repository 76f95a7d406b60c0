/*
 * Declares the transmit-only settings of an I-PDU: a minimum gap between sends, a fill pattern for
 * unused bytes, and two collections of transmission modes. One mode collection applies while the
 * filter result is true and the other while it is false. It is reached through IComIPdu.ComTxIPdu.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComTxIPdu : IModuleContainer {
        
        /// <summary>
        /// A factor of the time base. At 0.01 s, a value of 2 keeps sends at least 20 ms apart,
        /// even across mode changes. Null or 0 switches the check off.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                            COM181: Minimum delay between successive transmissions of this I-PDU, independent of the transmission mode.\r\n                                                            There is only one minimum delay time parameter for the I-PDU. This minimum delay time does not change with mode changes. Neither is the timer reset. This means that mode changes are not allowed to violate the minimum delay time. It is not possible to monitor the minumum delay time for I-PDUs that are requested using the Com_TriggerTransmit API.\r\n\r\n                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n\r\n\r\n                                                            COM471: No minimum delay time monitoring shall take place, if ComTxIPduMinimumDelayTimeFactor is omitted or configured to 0.\r\n                                                        ")]
        System.Nullable<long> ComTxIPduMinimumDelayTimeFactor {
            get;
            set;
        }
        
        /// <summary>
        /// A non-nullable long used as a byte pattern. A value of 0xFF fills every unused byte of
        /// the I-PDU with 0xFF.
        /// </summary>
        [System.ComponentModel.Description("AUTOSAR COM fills not used areas of an I-PDU with this bit-pattern. This attribute is mandatory to avoid undefined behaviour. This byte-pattern will be repeated throughout the I-PDU.")]
        long ComTxIPduUnusedAreasDefault {
            get;
            set;
        }
        
        /// <summary>
        /// Element type IComTxModeFalse differs from the true case's IComTxModeTrue, so the two
        /// collections cannot be merged into one typed list.
        /// </summary>
        [System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to false.")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComTxModeFalse> ComTxModeFalse {
            get;
        }
        
        [System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to true.")]
        IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.IComTxModeTrue> ComTxModeTrue {
            get;
        }
    }
}
