/*
 * Collects the signals mapped into sent and received IPdus, and records the timeout of every
 * signal whose triggering on one of the given channels references a given signal port. Callers
 * feed IPdus and ports through the two AddSignals overloads, then query direction with FindSignal
 * or call Validate, which needs both collections filled first to give a meaningful result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    public class SignalHandler
    {
        /// <summary>
        /// Distinct signal lists per direction; duplicates are kept out by a Contains check before
        /// each Add, so lookups are linear.
        /// </summary>
        private readonly List<IISignal> sentIPduSignals = new List<IISignal>();
        private readonly List<IISignal> receivedIPduSignals = new List<IISignal>();
        private readonly IEnumerable<IPhysicalChannel> channels;
        /// <summary>
        /// Maps each triggered signal to its port's timeout; a null timeout is stored as-is.
        /// </summary>
        private readonly Dictionary<IISignal, double?> signalsWithTriggering = new Dictionary<IISignal, double?>();
        public SignalHandler(IEnumerable<IPhysicalChannel> channels)
        {
            this.channels = channels;
        }
        public Dictionary<IISignal, double?> SignalsWithTriggering
        {
            get { return signalsWithTriggering; }
        }
        /// <summary>
        /// Skips mappings with no resolved signal; isSent picks which list receives the signal.
        /// </summary>
        public void AddSignals(IISignalIPdu ipdu, bool isSent)
        {
            foreach (var isignalToIPduMapping in ipdu.ISignalToPduMappings)
            {
                if (isignalToIPduMapping.ISignalRef.Value != null)
                {
                    if (isSent)
                    {
                        if (!sentIPduSignals.Contains(isignalToIPduMapping.ISignalRef.Value))
                        {
                            sentIPduSignals.Add(isignalToIPduMapping.ISignalRef.Value);
                        }
                    }
                    else
                    {
                        if (!receivedIPduSignals.Contains(isignalToIPduMapping.ISignalRef.Value))
                        {
                            receivedIPduSignals.Add(isignalToIPduMapping.ISignalRef.Value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scans every channel's triggerings for each port, so the cost grows with ports times
        /// channels times triggerings.
        /// </summary>
        public void AddSignals(IEnumerable<IISignalPort> signalPorts)
        {
            foreach (IISignalPort signalPort in signalPorts)
            {
                foreach (var channel in channels)
                {
                    foreach (var triggering in channel.ISignalTriggerings)
                    {
                        if (triggering.ISignalPortRefs.Contains(signalPort))
                        {
                            if (triggering.ISignalRef.Value != null)
                            {
                                // Indexer assignment, so if several ports reach the same signal
                                // the last port processed sets the timeout.
                                signalsWithTriggering[triggering.ISignalRef.Value] = signalPort.Timeout.Value;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns whether the signal is in either list; isSent is true only when found among sent
        /// signals.
        /// </summary>
        public bool FindSignal(IISignal signal, out bool isSent)
        {
            isSent = false;
            // Sent is checked first, so a signal in both lists reports as sent.
            if (sentIPduSignals.Contains(signal))
            {
                isSent = true;
                return true;
            }
            return receivedIPduSignals.Contains(signal);
        }
        /// <summary>
        /// Throws on the first triggered signal that no added IPdu maps, in dictionary enumeration
        /// order.
        /// </summary>
        public void Validate()
        {
            foreach (var signal in signalsWithTriggering.Keys)
            {
                if (!sentIPduSignals.Contains(signal) && !receivedIPduSignals.Contains(signal))
                {
                    throw new ComGeneratorPluginException(ComGeneratorPluginMessages.ISignalNotInIPduErrorMessage(signal));
                }
            }
        }
    }
}
