/*
 * Declares three separate periods, in seconds, for the gateway, receive and transmit main
 * functions. Each one is used to turn the timing factors of its own area into ticks of its main
 * function. This lets the three areas run at different rates instead of sharing the single
 * IComGeneral.ComConfigurationTimeBase.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com {
    using torneTec.CmnEcuConfigBaseServices;
    
    
    public interface IComTimeBase : IModuleContainer {
        
        /// <summary>
        /// Seconds as a double: 0.01 means the routing main function runs every 10 ms.
        /// </summary>
        [System.ComponentModel.Description("The period between successive calls to Com_MainFunctionRouteSignals in seconds. This parameter may be used by the COM generator to transform the values of the signal gateway related timing configuration parameters of the COM module to internal implementation specific counter or tick values. The COM module\'s internal timing handling is implementation specific. The COM module (generator) might rely on the fact that Com_MainFunctionRouteSignals is scheduled according to the value configured here.")]
        double ComGwTimeBase {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: with 0.005 s and a 0.1 s deadline, the receive main function runs 20 times
        /// within the deadline.
        /// </summary>
        [System.ComponentModel.Description("The period between successive calls to Com_MainFunctionRx in seconds. This parameter may be used by the COM generator to transform the values of the reception related timing configuration parameters of the COM module to internal implementation specific counter or tick values. The COM module\'s internal timing handling is implementation specific. The COM module (generator) may rely on the fact that Com_MainFunctionRx is scheduled according to the value configured here.")]
        double ComRxTimeBase {
            get;
            set;
        }
        
        /// <summary>
        /// Worked case: with 0.01 s, a transmit period of 0.1 s spans 10 calls of the transmit main
        /// function.
        /// </summary>
        [System.ComponentModel.Description("The period between successive calls to Com_MainFunctionTx in seconds. This parameter may be used by the COM generator to transform the values of the transmission related timing configuration parameters of the COM module to internal implementation specific counter or tick values. The COM module\'s internal timing handling is implementation specific. The COM module (generator) may rely on the fact that Com_MainFunctionTx is scheduled according to the value configured here.")]
        double ComTxTimeBase {
            get;
            set;
        }
    }
}
