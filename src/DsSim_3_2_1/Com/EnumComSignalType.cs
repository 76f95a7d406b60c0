namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    /// <summary>
    /// <br />
    /// The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
    /// This type could also be used to reserved appropriate storage in AUTOSAR COM.
    /// <br />
    /// </summary>
    [global::System.ComponentModel.Description(@"
                                                    The AUTOSAR type of the signal. Whether or not the signal is signed or unsigned can be found by examining the value of this attribute.
                                                    This type could also be used to reserved appropriate storage in AUTOSAR COM.
                                                ")]
    public enum EnumComSignalType {
        /// <summary>
        /// AUTOSAR signal types. UINT8_N is the only type that uses ComSignalLength, which gives n
        /// bytes from 1 to 8. For an init value, the least significant byte of the integer goes
        /// into the last byte of the array.
        /// </summary>
        BOOLEAN,
        SINT16,
        SINT32,
        SINT8,
        UINT16,
        UINT32,
        UINT8,
        UINT8_N,
    }
}
