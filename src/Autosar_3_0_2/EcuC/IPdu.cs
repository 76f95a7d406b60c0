namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.EcuC {
    /// <summary>
    /// PduLength is given in bits, unlike ComIPduSize, which is in bytes; for example, 8 bytes
    /// equals 64 bits. SysTPduToFrameMappingRef may be left empty.
    /// </summary>
    public interface IPdu : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// Length in bits of the Pdu.
        /// </summary>
        [global::System.ComponentModel.Description("Length in bits of the Pdu.")]
        long PduLength { get; set; }

        /// <summary>
        /// Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.
        /// </summary>
        [global::System.ComponentModel.Description("Optional reference to the PduToFrameMapping from the SystemTemplate which this Pdu represents.")]
        string SysTPduToFrameMappingRef { get; set; }
    }
}
