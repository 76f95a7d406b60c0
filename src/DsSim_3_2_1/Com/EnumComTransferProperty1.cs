namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// <br />
    /// Optionally defines whether this group signal shall contribute to the
    /// TRIGGERED_ON_CHANGE transfer property of the signal group. If at least one group signal of a signal group has the ComTransferProperty
    /// configured all other group signals of that signal group shall have the attribute configured as well.
    /// <br />
    /// <br />
    /// PENDING: a change of the value of this group signal shall not be considered
    /// in the evaluation of the signal groups ComTransferProperty.
    /// <br />
    /// <br />
    /// TRIGGERED_ON_CHANGE:  a change of the value of this group signal shall be
    /// considered in the in the evaluation of the signal groups ComTransferProperty.
    /// <br />
    /// </summary>
    [global::System.ComponentModel.Description(@"
                                                            Optionally defines whether this group signal shall contribute to the
                                                            TRIGGERED_ON_CHANGE transfer property of the signal group. If at least one group signal of a signal group has the ComTransferProperty
                                                            configured all other group signals of that signal group shall have the attribute configured as well.

                                                            PENDING: a change of the value of this group signal shall not be considered
                                                            in the evaluation of the signal groups ComTransferProperty.

                                                            TRIGGERED_ON_CHANGE:  a change of the value of this group signal shall be
                                                            considered in the in the evaluation of the signal groups ComTransferProperty.
                                                        ")]
    public enum EnumComTransferProperty1 {
        /// <summary>
        /// Transfer property for group signals only. If any group signal in a signal group sets
        /// this property, all the others in that group must set it too. Only TRIGGERED_ON_CHANGE
        /// members count when the group decides whether its value has changed.
        /// </summary>
        PENDING,
        TRIGGERED_ON_CHANGE,
    }
}
