using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.BSWPluginBase.ErrorHandling;
using torneTec.SystemDesk.BSWPluginBase.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.CommunicationManagement;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Serialization;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    /// <summary>
    /// Collects the signal I-PDUs one ECU sends and receives. Each I-PDU is kept only if at least
    /// one of its signals or signal groups is triggered to a port of that ECU, and its signals are
    /// passed to SignalHandler on first addition.
    /// </summary>
    public class IPduHandler
    {
        /// <summary>
        /// Channels connected to the connector in the given system. Every frame port lookup scans
        /// all of them.
        /// </summary>
        private readonly IEnumerable<IPhysicalChannel> channels;

        public IPduHandler(ICommunicationConnector connector, ISystem contextSystem)
        {
            // SignalHandler receives the same channel set, so signal lookups stay scoped to this
            // connector's channels.
            channels = connector.GetConnectedPhysicalChannelsInSystem(contextSystem);
            SignalHandler = new SignalHandler(channels);
        }

        public List<IISignalIPdu> SentIPdus { get; private set; } = [];
        public List<IISignalIPdu> ReceivedIPdus { get; private set; } = [];
        public SignalHandler SignalHandler { get; private set; }
        /// <summary>
        /// Set once a multiplexed I-PDU is met and never cleared. Such an I-PDU is skipped.
        /// </summary>
        public bool MultiplexedIPduIgnored { get; private set; }

        /// <summary>
        /// Retrieve the I-PDUs which are available for sending or receiving in frame ports.
        /// </summary>
        /// <param name="framePorts">Frame port</param>
        public void AddIPdus(IEnumerable<IFramePort> framePorts)
        {
            // Three nested loops run frame ports × channels × frame triggerings. A frame
            // triggering that references the port but has no frame is skipped.
            foreach (IFramePort framePort in framePorts)
            {
                foreach (IPhysicalChannel physicalChannel in channels)
                {
                    foreach (IFrameTriggering triggering in physicalChannel.FrameTriggerings)
                    {
                        if (triggering.FramePortRefs.Contains(framePort) && triggering.FrameRef.Value != null)
                        {
                            // The frame port's owner's owner is cast directly to the ECU instance.
                            // Any other owner chain throws InvalidCastException here.
                            IEcuInstance ecuInstance = (IEcuInstance)framePort.Owner.Owner;
                            foreach (IPduToFrameMapping pduToFrameMapping in triggering.FrameRef.Value.PduToFrameMappings)
                            {
                                if (pduToFrameMapping.PduRef.Value is IMultiplexedIPdu)
                                {
                                    MultiplexedIPduIgnored = true;
                                    continue;
                                }

                                // Only the first matching PDU triggering is checked. Other
                                // triggerings of the same PDU on this frame that reach the ECU are
                                // not considered.
                                IPduTriggering pduTriggering = GetIPduTriggeringsForEcu(
                                    pduToFrameMapping.PduRef.Value,
                                    triggering,
                                    ecuInstance).FirstOrDefault();

                                // No PDU triggering of this frame reaches the ECU's ports, so the
                                // PDU is skipped silently without a message.
                                if (pduTriggering != null)
                                {
                                    // Direction comes from the frame port. Any value other than
                                    // OUT, including IN, counts as received.
                                    if (IsAnySignalTriggered(pduTriggering, ecuInstance))
                                        AddIPdu(pduToFrameMapping.PduRef.Value, framePort.CommunicationDirection.Value == CommunicationDirectionTypeEnum.OUT);
                                    else
                                        ComGeneratorPluginMessages.NoSignalTriggeringExistsForIPduMessage(pduToFrameMapping.PduRef.Value).Submit();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each I-PDU at most once per direction. The same I-PDU can appear in both lists, and
        /// then its signals are added twice, once as sent and once as received. Non-signal PDUs are
        /// ignored.
        /// </summary>
        private void AddIPdu(I_Pdu ipdu, bool isSent)
        {
            // skip pdus that are not signal pdus
            if (ipdu is not IISignalIPdu iSignalIPdu)
                return;

            if (isSent)
            {
                // The same I-PDU is reached again through other frame ports or channels. This
                // check stops duplicate entries and repeated signal registration.
                if (!SentIPdus.Contains(iSignalIPdu))
                {
                    SentIPdus.Add(iSignalIPdu);
                    SignalHandler.AddSignals(iSignalIPdu, true);
                }
            }
            else
            {
                if (!ReceivedIPdus.Contains(iSignalIPdu))
                {
                    ReceivedIPdus.Add(iSignalIPdu);
                    SignalHandler.AddSignals(iSignalIPdu, false);
                }
            }
        }

        /// <summary>
        /// Get all IPdu triggerings that are connected to both:
        /// - the provided frameTriggering (by checking the pdu reference), and
        /// - the provided ECU (by checking the IPduPortRefs references)
        /// </summary>
        /// <param name="pdu">Reference pdu to be used when searching for the IPduTriggering</param>
        /// <param name="frameTriggering">Frame triggering used to filter out possible candidates, i.e. IPduTriggerings that do not contain pdus belonging to this frame</param>
        /// <param name="ecu">ECU used to filter out possible candidates, i.e. IPduTriggerings that are not connected to any port of the provided ECU</param>
        /// <returns>Enumerable of all matching IPduTriggerings</returns>
        private IEnumerable<IPduTriggering> GetIPduTriggeringsForEcu(I_Pdu pdu, IFrameTriggering frameTriggering, IEcuInstance ecu)
        {
            // Assumes the frame triggering is owned by a physical channel. Otherwise the cast
            // throws.
            IPhysicalChannel channel = (IPhysicalChannel)frameTriggering.Owner;
            List<IIPduPort> ports = GetPortsConnectedToEcu<IIPduPort>(channel, ecu).ToList();
            // Candidates are PDU triggerings referenced from this frame whose I-PDU is the given
            // PDU. Unresolved references are skipped.
            var candidates = frameTriggering.PduTriggerings
                    .Where(conditional => conditional.PduTriggeringRef.Value != null
                                && conditional.PduTriggeringRef.Value.IPduRef.Value == pdu)
                    .Select(conditional => conditional.PduTriggeringRef.Value);

            foreach (IPduTriggering triggering in candidates)
            {
                // A triggering matches only if it shares at least one I-PDU port with the ECU's
                // connectors on this channel.
                if (triggering.IPduPortRefs.Intersect(ports).Any())
                    yield return triggering;
            }
        }

        /// <summary>
        /// Get all ISignal/ISignalGroup triggerings that are connected to both:
        /// - the provided pduTriggering (it contains the specified signal/group), and
        /// - the provided ECU
        /// </summary>
        /// <param name="iSignalOrGroup">ISignal/ISignalGroup that will be searched for in the list of signal triggerings</param>
        /// <param name="pduTriggering">PDU triggering used to filter out possible candidates, i.e. signal triggerings that do not exist in this pdu triggering</param>
        /// <param name="ecu">ECU used to filter out possible candidates, i.e. signal triggerings that are not connected to any port of the provided ECU</param>
        /// <returns>Enumerable of all matching ISignalTriggerings</returns>
        private IEnumerable<IISignalTriggering> GetISignalTriggeringsForEcu(IFibexElement iSignalOrGroup, IPduTriggering pduTriggering, IEcuInstance ecu)
        {
            // The channel is taken from the PDU triggering's owner, which the cast requires to be
            // a physical channel.
            IPhysicalChannel channel = (IPhysicalChannel)pduTriggering.Owner;
            List<IISignalPort> ports = GetPortsConnectedToEcu<IISignalPort>(channel, ecu).ToList();
            var candidates = pduTriggering.ISignalTriggerings
                    .Where(conditional => conditional.ISignalTriggeringRef.Value != null
                                        && (conditional.ISignalTriggeringRef.Value.ISignalRef.Value == iSignalOrGroup ||
                                            conditional.ISignalTriggeringRef.Value.ISignalGroupRef.Value == iSignalOrGroup))
                    .Select(conditional => conditional.ISignalTriggeringRef.Value);

            foreach (IISignalTriggering signalTr in candidates)
            {
                // Same port rule as for PDU triggerings, but using the ECU's signal ports.
                if (signalTr.ISignalPortRefs.Intersect(ports).Any())
                    yield return signalTr;
            }
        }

        /// <summary>
        /// Check if any of the signals in that pdu triggering is triggered to the ecu instance
        /// </summary>
        /// <param name="pduTriggering">Pdu triggering that includes the signals</param>
        /// <param name="ecu">Ecu instance</param>
        private bool IsAnySignalTriggered(IPduTriggering pduTriggering, IEcuInstance ecu)
        {
            // Non-signal PDUs, such as container ones, never count as triggered. The caller then
            // reports that no signal triggering exists.
            if (pduTriggering.IPduRef.Value is not IISignalIPdu signalIPdu)
                return false;
            foreach (var signalMap in signalIPdu.ISignalToPduMappings)
            {
                // A mapping refers either to a signal or to a group. If both are null, the
                // comparison can only match triggerings whose signal or group reference is also
                // unresolved.
                IFibexElement iSignalOrGroup = signalMap.ISignalRef.Value ?? (IFibexElement)signalMap.ISignalGroupRef.Value;
                var signalTriggerings = GetISignalTriggeringsForEcu(iSignalOrGroup, pduTriggering, ecu);
                // Stops at the first mapping that has a triggering toward the ECU.
                if (signalTriggerings.Any())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns ports connected to Ecu only.
        /// </summary>
        /// <typeparam name="TPort">Port type</typeparam>
        /// <param name="channel">Physical channel</param>
        /// <param name="ecu">Ecu</param>
        /// <returns>IEnumerable of port</returns>
        private IEnumerable<TPort> GetPortsConnectedToEcu<TPort>(IPhysicalChannel channel, IEcuInstance ecu)
        {
            // Only connectors owned by this ECU contribute ports. Unresolved connector references
            // are dropped.
            return channel.CommConnectors
                .Select(conditional => conditional.CommunicationConnectorRef.Value)
                .Where(c => c != null && c.Owner == ecu)
                .SelectMany(c => c.EcuCommPortInstances.OfType<TPort>());
        }

        /// <summary>
        /// Returns a flat collection of all ISignalToIPdu Mappings available for processing
        /// </summary>
        public IEnumerable<IISignalToIPduMapping> GetAllSignalToIPduMappings()
        {
            // Sent mappings are yielded first, then received ones. An I-PDU present in both lists
            // yields its mappings twice.
            foreach (var signalMap in SentIPdus.SelectMany(ipdu => ipdu.ISignalToPduMappings))
            {
                yield return signalMap;
            }
            foreach (var signalMap in ReceivedIPdus.SelectMany(ipdu => ipdu.ISignalToPduMappings))
            {
                yield return signalMap;
            }
        }
    }
}
