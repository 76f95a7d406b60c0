/*
 * Declares an I-PDU group as a numeric handle plus references to enclosing groups, so groups can
 * nest. I-PDUs point into groups through IComIPdu.ComIPduGroupRef, and groups point upward through
 * ComIPduGroupGroupRef.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComIPduGroup : IModuleContainer {
        
        [System.ComponentModel.Description("\r\n                                                    The numerical value used as the ID of this I-PDU Group .\r\n\r\n                                                    The ComIPduGroupHandleId is required by the API calls to start and stop I-PDU Groups.\r\n\r\n                                                    For the rational for the range see COM187.\r\n                                                ")]
        long ComIPduGroupHandleId {
            get;
            set;
        }
        
        /// <summary>
        /// Strings naming other IComIPduGroup entries. An empty list means this is a top-level
        /// group.
        /// </summary>
        [System.ComponentModel.Description("References to all I-PDU groups including this I-PDU group. If this reference is omitted, this I-PDU group is not included in another I-PDU group.")]
        IParameters<string> ComIPduGroupGroupRef {
            get;
        }
    }
}
