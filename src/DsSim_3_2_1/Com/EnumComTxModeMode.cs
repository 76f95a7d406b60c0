namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// <br />
    /// The available transmission modes described in [18] shall be extended by the additional mode None.
    /// <br />
    /// <br />
    /// The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
    /// <br />
    /// </summary>
    [global::System.ComponentModel.Description(@"
                                                                            The available transmission modes described in [18] shall be extended by the additional mode None.

                                                                            The transmission mode None shall not have any further sub-attributes in the ComTxMode object.
                                                                        ")]
    public enum EnumComTxModeMode {
        /// <summary>
        /// NONE must have no further sub-settings. The repetition count and repetition period apply
        /// to DIRECT and to the event-driven part of MIXED. The cyclic period applies to PERIODIC
        /// and MIXED.
        /// </summary>
        DIRECT,
        MIXED,
        NONE,
        PERIODIC,
    }
}
