namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Settings that apply only to a sent I-PDU. When ComTxIPduMinimumDelayTimeFactor is left empty
    /// or set to 0, no minimum delay between transmissions is enforced. The delay is not reset when
    /// the mode changes, and it cannot be monitored for I-PDUs requested through
    /// Com_TriggerTransmit. ComTxIPduUnusedAreasDefault is required and is a byte pattern repeated
    /// over every unused byte of the I-PDU. ComTxModeTrue is used when the filter evaluates to true
    /// and ComTxModeFalse when it evaluates to false.
    /// </summary>
    public interface IComTxIPdu : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// <br />
        /// COM181: Minimum delay between successive transmissions of this I-PDU, independent of the transmission mode.
        /// There is only one minimum delay time parameter for the I-PDU. This minimum delay time does not change with mode changes. Neither is the timer reset. This means that mode changes are not allowed to violate the minimum delay time. It is not possible to monitor the minumum delay time for I-PDUs that are requested using the Com_TriggerTransmit API.
        /// 
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// 
        /// 
        /// COM471: No minimum delay time monitoring shall take place, if ComTxIPduMinimumDelayTimeFactor is omitted or configured to 0.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description(@"COM181: Minimum delay between successive transmissions of this I-PDU, independent of the transmission mode.
There is only one minimum delay time parameter for the I-PDU. This minimum delay time does not change with mode changes. Neither is the timer reset. This means that mode changes are not allowed to violate the minimum delay time. It is not possible to monitor the minumum delay time for I-PDUs that are requested using the Com_TriggerTransmit API.

Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.


COM471: No minimum delay time monitoring shall take place, if ComTxIPduMinimumDelayTimeFactor is omitted or configured to 0.")]
        long? ComTxIPduMinimumDelayTimeFactor { get; set; }

        /// <summary>
        /// AUTOSAR COM fills not used areas of an I-PDU with this bit-pattern. This attribute is mandatory to avoid undefined behaviour. This byte-pattern will be repeated throughout the I-PDU.
        /// </summary>
        [global::System.ComponentModel.Description("AUTOSAR COM fills not used areas of an I-PDU with this bit-pattern. This attribute is mandatory to avoid undefined behaviour. This byte-pattern will be repeated throughout the I-PDU.")]
        long ComTxIPduUnusedAreasDefault { get; set; }

        /// <summary>
        /// This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to false.
        /// </summary>
        [global::System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to false.")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComTxModeFalse> ComTxModeFalse { get; }

        /// <summary>
        /// This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to true.
        /// </summary>
        [global::System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes in the case the ComFilter evaluates to true.")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComTxModeTrue> ComTxModeTrue { get; }
    }
}
