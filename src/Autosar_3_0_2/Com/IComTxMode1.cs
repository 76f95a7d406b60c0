using DsSimCom = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// This container contains the configuration parameters and sub-containers of the COM transmission modes of an I-PDU.
    /// </summary>
    public interface IComTxMode1 : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// <br />
        /// The available transmission modes described in [18] shall be extended by the additional mode None.
        /// <br />
        /// <br />
        /// The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description("The available transmission modes described in [18] shall be extended by the additional mode None.\r\n\r\nThe transmission mode None shall not have any further sub-attributes in the ComTxMode object.")]
        DsSimCom.EnumComTxModeMode ComTxModeMode { get; set; }

        /// <summary>
        /// Defines the number of repetitions for the Direct/N-Times transmission mode and the event driven part of Mixed transmission mode.
        /// </summary>
        [global::System.ComponentModel.Description("Defines the number of repetitions for the Direct/N-Times transmission mode and the event driven part of Mixed transmission mode.")]
        long? ComTxModeNumberOfRepetitions { get; set; }

        /// <summary>
        /// Period of the repetition of the n transmission for the Direct/NTimes transmission mode and the event driven part of the Mixed transmission mode.
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// </summary>
        [global::System.ComponentModel.Description("Period of the repetition of the n transmission for the Direct/NTimes transmission mode and the event driven part of the Mixed transmission mode.\r\n\r\nDepending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.")]
        long? ComTxModeRepetitionPeriodFactor { get; set; }

        /// <summary>
        /// <br />
        /// Time until first transmission of this I-PDU.
        /// <br />
        /// <br />
        /// ComTxModeTimeOffsetFactor defines the time between Com_IpduGroupStart and the first transmission of the cyclic part of this transmission request for this I-PDU.
        /// <br />
        /// <br />
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description("Time until first transmission of this I-PDU.\r\n\r\nComTxModeTimeOffsetFactor defines the time between Com_IpduGroupStart and the first transmission of the cyclic part of this transmission request for this I-PDU.\r\n\r\nDepending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.")]
        long? ComTxModeTimeOffsetFactor { get; set; }

        /// <summary>
        /// Period of the repetition of cyclic transmissions.
        /// Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
        /// </summary>
        [global::System.ComponentModel.Description("Period of the repetition of cyclic transmissions.\r\nDepending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.")]
        long? ComTxModeTimePeriodFactor { get; set; }
    }
}
