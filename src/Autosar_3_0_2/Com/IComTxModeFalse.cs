namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Wraps the transmission mode used when the filter evaluates to false. It exposes IComTxMode,
    /// whereas the true branch uses IComTxMode1.
    /// </summary>
    public interface IComTxModeFalse : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// This container contains the configuration parameters of COM transmission modes.
        /// </summary>
        [global::System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComTxMode ComTxMode { get; }
    }
}
