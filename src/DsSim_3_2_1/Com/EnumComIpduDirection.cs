namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.
    /// </summary>
    [global::System.ComponentModel.Description("The direction defines if this I-PDU, and therefore the contributing signals and signal groups, shall be send or received.")]
    public enum EnumComIpduDirection {
        /// <summary>
        /// Direction of an I-PDU. Only RECEIVE I-PDUs use ComIPduRxHandleId.
        /// </summary>
        RECEIVE,
        SEND,
    }
}
