namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// Wraps the transmission mode used when the filter evaluates to true. It exposes IComTxMode1,
    /// whose members match those of IComTxMode.
    /// </summary>
    public interface IComTxModeTrue : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// This container contains the configuration parameters of COM transmission modes.
        /// </summary>
        [global::System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes.")]
        torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com.IComTxMode1 ComTxMode { get; }
    }
}
