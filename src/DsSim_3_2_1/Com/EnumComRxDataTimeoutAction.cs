namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// <br />
    /// COM412: This parameter defines the action performed upon a reception timeout violation.
    /// <br />
    /// <br />
    /// COM500: If this parameter is omitted or configured to None no replacement shall take place.
    /// <br />
    /// <br />
    /// COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.
    /// <br />
    /// <br />
    /// COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.
    /// <br />
    /// </summary>
    [global::System.ComponentModel.Description(@"
                                                    COM412: This parameter defines the action performed upon a reception timeout violation.

                                                    COM500: If this parameter is omitted or configured to None no replacement shall take place.

                                                    COM470:  Relating to signals: When this parameter is set to Replace, the replacement value used shall be the ComInitValue.

                                                    COM513: Relating to signal groups: When this parameter is set to Replace, all included signals shall be set to their ComInitValue.
                                                ")]
    public enum EnumComRxDataTimeoutAction {
        /// <summary>
        /// Action on a reception timeout. An empty nullable property and NONE both mean no
        /// replacement. REPLACE resets the signal to its init value, or resets every member of a
        /// signal group.
        /// </summary>
        NONE,
        REPLACE,
    }
}
