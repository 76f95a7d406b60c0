namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// <br />
    /// This parameter defines the action performed upon reception of an invalid signal.
    /// Relating to signal groups the action in case if one of the included signals is an invalid signal.
    /// If Replace is used the ComSignalInitValue will be used for the replacement.
    /// <br />
    /// </summary>
    [global::System.ComponentModel.Description(@"
                                                    This parameter defines the action performed upon reception of an invalid signal.
                                                    Relating to signal groups the action in case if one of the included signals is an invalid signal.
                                                    If Replace is used the ComSignalInitValue will be used for the replacement.
                                                ")]
    public enum EnumComDataInvalidAction {
        /// <summary>
        /// Action on receiving an invalid value. REPLACE uses ComSignalInitValue in place of the
        /// received value. NOTIFY calls the ComInvalidNotification callback.
        /// </summary>
        NOTIFY,
        REPLACE,
    }
}
