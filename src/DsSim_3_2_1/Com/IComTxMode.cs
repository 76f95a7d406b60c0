/*
 * Declares a transmission mode: its kind from EnumComTxModeMode, plus the optional timing of its
 * cyclic part (offset and period) and its repeated part (repetition count and spacing). All timing
 * members are nullable factors of the Com time base. A mode that needs only some of them leaves
 * the rest null, and None carries none of them.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComTxMode : IModuleContainer {
        
        /// <summary>
        /// Non-nullable, so every mode states its kind. The other members are read according to it.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                                            The available transmission modes described in [18] shall be extended by the additional mode None.\r\n\r\n                                                                            The transmission mode None shall not have any further sub-attributes in the ComTxMode object.\r\n                                                                        ")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com.EnumComTxModeMode ComTxModeMode {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: 3 repetitions with ComTxModeRepetitionPeriodFactor 2 and a time base of
        /// 0.01 s put the repeated sends 20 ms apart.
        /// </summary>
        [System.ComponentModel.Description("Defines the number of repetitions for the Direct/N-Times transmission mode and the event driven part of Mixed transmission mode.")]
        System.Nullable<long> ComTxModeNumberOfRepetitions {
            get;
            set;
        }
        
        /// <summary>
        /// Spacing between the repeated sends counted by ComTxModeNumberOfRepetitions. A factor of
        /// 5 at 0.01 s means 50 ms.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                                            Period of the repetition of the n transmission for the Direct/NTimes transmission mode and the event driven part of the Mixed transmission mode.\r\n\r\n                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n                                                                        ")]
        System.Nullable<long> ComTxModeRepetitionPeriodFactor {
            get;
            set;
        }
        
        /// <summary>
        /// Delay from group start to the first cyclic send. A factor of 3 at 0.01 s gives 30 ms.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                                            Time until first transmission of this I-PDU.\r\n\r\n                                                                            ComTxModeTimeOffsetFactor defines the time between Com_IpduGroupStart and the first transmission of the cyclic part of this transmission request for this I-PDU.\r\n\r\n                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n                                                                        ")]
        System.Nullable<long> ComTxModeTimeOffsetFactor {
            get;
            set;
        }
        
        /// <summary>
        /// Cycle length of the periodic part. A factor of 10 at 0.01 s sends every 100 ms once the
        /// offset has passed.
        /// </summary>
        [System.ComponentModel.Description("\r\n                                                                            Period of the repetition of cyclic transmissions.\r\n                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.\r\n                                                                        ")]
        System.Nullable<long> ComTxModeTimePeriodFactor {
            get;
            set;
        }
    }
}
