namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.EcuC {
    /// <summary>
    /// This is the collection of all objects which flow through the com.
    /// </summary>
    public interface IPduCollection : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// <br />
        /// One Pdu flowing through the COM-Stack.
        /// <br />
        /// <br />
        /// This Pdu is used by all Com-Stack modules to aggree on referencing the same Pdu.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description("One Pdu flowing through the COM-Stack.\r\nThis Pdu is used by all Com-Stack modules to aggree on referencing the same Pdu.")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.EcuC.IPdu> Pdu { get; }
    }
}
