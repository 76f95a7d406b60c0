namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin;

    /// <summary>
    /// Multi Container ComTxModeFalse.
    /// </summary>
    public interface IComTxModeFalse : IModuleContainer {
        
        /// <summary>
        /// Internal Access.
        /// </summary>
        [System.ComponentModel.Description("This container contains the configuration parameters of COM transmission modes.")]
        IComTxMode ComTxMode {get; }
    }
}
