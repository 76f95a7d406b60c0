namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com {
    /// <summary>
    /// An I-PDU group has a numeric handle used to start and stop the group. ComIPduGroupGroupRef
    /// names a parent group; when it is left empty, this group has no parent.
    /// </summary>
    public interface IComIPduGroup : torneTec.CmnEcuConfigBaseServices.IModuleContainer {
        /// <summary>
        /// <br />
        /// The numerical value used as the ID of this I-PDU Group .
        /// <br />
        /// <br />
        /// The ComIPduGroupHandleId is required by the API calls to start and stop I-PDU Groups.
        /// <br />
        /// <br />
        /// For the rational for the range see COM187.
        /// <br />
        /// </summary>
        [global::System.ComponentModel.Description("The numerical value used as the ID of this I-PDU Group .\r\n\r\nThe ComIPduGroupHandleId is required by the API calls to start and stop I-PDU Groups.\r\n\r\nFor the rational for the range see COM187.")]
        long ComIPduGroupHandleId { get; set; }

        /// <summary>
        /// If the I-PDU Group belongs to an I-PDU group, this is the name of the I-PDU group it belongs to. This I-PDU Group does not belong to another I-PDU group, if this reference is omitted.
        /// </summary>
        [global::System.ComponentModel.Description("If the I-PDU Group belongs to an I-PDU group, this is the name of the I-PDU group it belongs to. This I-PDU Group does not belong to another I-PDU group, if this reference is omitted.")]
        string ComIPduGroupGroupRef { get; set; }
    }
}
