namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// Defines the endianness of the signal's network representation.
    /// </summary>
    [global::System.ComponentModel.Description("Defines the endianness of the signal's network representation.")]
    public enum EnumComSignalEndianess {
        /// <summary>
        /// Byte order of a signal on the network. OPAQUE is the third choice, alongside big and
        /// little endian.
        /// </summary>
        BIG_ENDIAN,
        LITTLE_ENDIAN,
        OPAQUE,
    }
}
