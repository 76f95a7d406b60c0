namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.EcuC {
    /// <summary>
    /// EcuC module holding the shared Pdu collections, which all modules of the communication stack
    /// reference so they agree on the same Pdu.
    /// </summary>
    public interface IEcuC : torneTec.CmnEcuConfigBaseServices.IModule {
        /// <summary>
        /// Collection of all Pdu objects flowing through the Com-Stack.
        /// </summary>
        [global::System.ComponentModel.Description("Collection of all Pdu objects flowing through the Com-Stack.")]
        torneTec.CmnEcuConfigBaseServices.IContainers<torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.EcuC.IPduCollection> PduCollection { get; }
    }
}
