namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using System;
    using torneTec.CmnEcuConfigBaseServices;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin;

    /// <summary>
    /// Multi Container ComTxMode.
    /// </summary>
    public interface IComTxMode1 : IModuleContainer {
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description(@"
                                                                            The available transmission modes described in [18] shall be extended by the additional mode None.

                                                                            The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
                                                                        ")]
        EnumComTxModeMode ComTxModeMode {get; set;}
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description("Defines the number of repetitions for the Direct/N-Times transmission mode and the event driven part of Mixed transmission mode.")]
        Nullable<long> ComTxModeNumberOfRepetitions {get; set;}
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description(@"
                                                                            Period of the repetition of the n transmission for the Direct/NTimes transmission mode and the event driven part of the Mixed transmission mode.

                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
                                                                        ")]
        Nullable<long> ComTxModeRepetitionPeriodFactor {get; set;}
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description(@"
                                                                            Time until first transmission of this I-PDU.

                                                                            ComTxModeTimeOffsetFactor defines the time between Com_IpduGroupStart and the first transmission of the cyclic part of this transmission request for this I-PDU.

                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
                                                                        ")]
        Nullable<long> ComTxModeTimeOffsetFactor {get; set;}
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description(@"
                                                                            Period of the repetition of cyclic transmissions.
                                                                            Depending on the implementation, this timeout may be implemented as a 32-bit or a 16-bit counter.
                                                                        ")]
        Nullable<long> ComTxModeTimePeriodFactor {get; set;}
    }
}
