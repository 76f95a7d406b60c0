namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// For the definition of the two modes Immediate and Defered, see COM298.
    /// </summary>
    [global::System.ComponentModel.Description("For the definition of the two modes Immediate and Defered, see COM298.")]
    public enum EnumComIPduSignalProcessing {
        /// <summary>
        /// Names the I-PDU signal processing modes; the spelling DEFERED must stay as written.
        /// </summary>
        DEFERED,
        IMMEDIATE,
    }
}
