/*
 * Builds or refreshes one ECU's Com module configuration from its communication model and keeps
 * Rte data mappings, IPDU routing paths and Com main-function task mappings in step with it. The
 * static UpdateComConfiguration asks for confirmation in interactive mode and then runs a fresh
 * instance. Init finds the Com and Rte modules, and InternalUpdateComConfiguration rebuilds
 * groups, IPDUs, signals and signal groups through ProcessIPdu, UpdateIPdu and UpdateComSignal. On
 * success the wrappers are exported and paths, references and tasks are linked. Per-run state such
 * as the handle counter and the needed mappings lives in instance fields, so each instance serves
 * one run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.CmnEcuConfigBaseServices;
using torneTec.CmnEcuConfigBaseServices.Messages;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Entities;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
using torneTec.SystemDesk.Entities.EntityFoundation;
using torneTec.SystemDesk.Entities.EntityFoundation.Collections;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.Entities.EntityFoundation.TypedElements;
using torneTec.SystemDesk.Entities.SoftwareSystems.Datatype;
using torneTec.SystemDesk.Entities.SoftwareSystems.Implementation;
using torneTec.SystemDesk.Entities.SoftwareSystems.InterfaceElements;
using torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour;
using torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent;
using torneTec.SystemDesk.Entities.Systems;
using torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport.ImportExport;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_3_2_1.Com;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    /// <summary>
    /// Defines the ARXML COM configuration based on a COM configuration model.
    /// </summary>
    public class ComGenerator_AR3_2
    {
        /// <summary>
        /// Taken from the Com module in Init and handed to WrapperGenerator when the Rte wrapper is
        /// built, so it must be set before CreateOrGetRteConfiguration runs.
        /// </summary>
        internal ModuleManager moduleManager = null;

        /// <summary>
        /// Paths beginning with .\ resolve against the process's current directory, not the
        /// assembly location. The properties are virtual, so a derived generator can return other
        /// definition files and prefixes.
        /// </summary>
        protected virtual string DefaultDefinitionFilename
        {
            get { return @".\BswPlugins\AUTOSAR_EcucParamDef_3.2.arxml"; }
        }

        /// <summary>
        /// Implements property <see cref="DefaultRteDefinitionFilename"/>.
        /// </summary>
        protected virtual string DefaultRteDefinitionFilename
        {
            get { return @".\BswPlugins\torneTec_Rte_3.2.arxml"; }
        }

        protected virtual string DefaultDefinitionReferencePrefix
        {
            get { return @"/AUTOSAR/"; }
        }

        /// <summary>
        /// Delegate holding the method that performs the connection analysis
        /// </summary>
        protected AnalyzeSystemDelegate connectionAnalysisMethod = null;

        /// <summary>
        /// Created at the start of each instance run with the interactive flag. Every warning and
        /// error of a generation run goes through it, including the failure path of
        /// CreateOrGetRteConfiguration, so it must exist before Init.
        /// </summary>
        private MessageWrapper messageWrapper;

        /// <summary>
        /// Maps each data interface element to the Rte events that trigger runnables or their wait
        /// points. HandleInterfaceRelatedEvent fills it at the start of
        /// InternalUpdateComConfiguration, and CreateAndSetComNotification reads it to choose
        /// callback names.
        /// </summary>
        private readonly Dictionary<DataInterfaceElementValue, List<RteEventValue>> eventRelatedDataElements =
            new Dictionary<DataInterfaceElementValue, List<RteEventValue>>();
        /// <summary>
        /// Holds, for each signal IPDU, the reference string of the Com IPDU group it belongs to.
        /// UpdateIPduGroup fills it before any IPDU is processed, so UpdateIPdu can already add the
        /// group reference.
        /// </summary>
        private readonly Dictionary<SignalIPduValue, string> ipduToIPduGroupMappings = new Dictionary<SignalIPduValue, string>();
        private ComConfigGenProcessBar _progressBar;
        /// <summary>
        /// Static, so the instance created by the static UpdateComConfiguration can see it; it is
        /// set for the duration of that call and reset to null afterwards. While it is null,
        /// ProcessIPdu accepts every IPDU.
        /// </summary>
        protected static ValidationCallback validationCallback;
        private EcuConfiguration _ecuConfiguration;
        private ModuleConfiguration _comModuleConfiguration;
        private ModuleConfiguration _rteModuleConfiguration;
        protected ModuleConfiguration commonModuleConfiguration;
        private ICom _comConfiguration;
        private IRte _rteConfiguration;
        private EcuInstanceValue ecu;
        /// <summary>
        /// ProcessIPdu fills these with each created Com IPDU and the routing path it claimed.
        /// After export, UpdateIPduPaths uses them to attach the exported IPDU containers to those
        /// paths.
        /// </summary>
        private Dictionary<IComIPdu, IPduPath> rxPduList;
        private Dictionary<IComIPdu, IPduPath> txPduList;
        /// <summary>
        /// A single counter, starting at zero per instance, numbers received IPDUs, signals, signal
        /// groups and group signals alike. Handle ids are therefore unique across all four kinds
        /// within a run and depend on processing order, with sent IPDUs handled before received
        /// ones.
        /// </summary>
        private long currentHandleId;

        /// <summary>
        /// Com IPDU names already created in this run; a repeated name aborts generation with a
        /// duplicate-name error.
        /// </summary>
        private readonly List<string> ipduNames = new List<string>(); 
        /// <summary>
        /// Rte data mappings touched in this run, each paired with the name of the Com signal or
        /// signal group it must point at. UpdateComSignalReferences uses them to resolve signal
        /// references after export, and the end of InternalUpdateComConfiguration deletes every
        /// other mapping.
        /// </summary>
        private readonly Dictionary<IDataSRMapping, string> neededDataMappings = new Dictionary<IDataSRMapping, string>();

        /// <summary>
        /// The module manager and ECU configuration must be stored before
        /// CreateOrGetRteConfiguration, which reads both. The ecu field is set by an as-cast, so an
        /// owner that is not an EcuInstanceValue leaves it null. The Com module is the first one
        /// whose definition reference ends with Com and whose name equals the wrapper's name,
        /// compared case-sensitively.
        /// </summary>
        private void Init(EcuConfiguration ecuConfiguration,
            ComConfigGenProcessBar progressBar, ICom com)
        {
            if (progressBar == null)
            {
                throw new ArgumentNullException("progressBar");
            }
            if (com == null)
                throw new ArgumentNullException("com");

            // The cast requires the ICom instance to be a Module; any other implementation throws
            // InvalidCastException here.
            moduleManager = ((Module)com).GetModuleManager();
            _progressBar = progressBar;
            _ecuConfiguration = ecuConfiguration;
            ecu = ecuConfiguration.Owner as EcuInstanceValue;
            CreateOrGetRteConfiguration();

            // get ComModuleConfiguration
            _comModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(p => p.DefinitionReference.EndsWith("Com")
                && p.Name.Equals(com.GetName(), StringComparison.InvariantCulture));

            _comConfiguration = com;
        }

        /// <summary>
        /// Updates a selected existing Com ModuleConfiguration in ECU configuration based on Com inputs.
        /// </summary>
        /// <param name="com">The com input.</param>
        /// <param name="mode">Silent or interactive mode.</param>
        /// <param name="validate">Validation callback for mapping inspect view</param>
        public static void UpdateComConfiguration(EcuConfiguration ecuConfig, ICom com, PluginMessageMode mode, ValidationCallback validate)
        {
            // Does nothing when either argument is null. In interactive mode generation runs only
            // if the overwrite warning is answered Yes; silent mode always proceeds.
            if ((ecuConfig != null) && (com != null))
            {
                // register validation callback
                validationCallback = validate;

                bool continueProcessing = false;
                bool interactive = false;
                if (mode == PluginMessageMode.Interactive)
                {
                    interactive = true;
                    var messageObject = new OverwriteComConfigurationWarningMessage(com.GetName());

                    // Only an explicit Yes continues; any other answer leaves the configuration
                    // unchanged, while the callback is still registered and then cleared.
                    if (messageObject.Submit().Display().DialogResult == DialogResultCode.Yes)
                    {
                        continueProcessing = true;
                    }
                }
                else
                {
                    // silent mode
                    continueProcessing = true;
                }

                if (continueProcessing)
                {
                    // A fresh instance per call starts with an empty handle counter, name list and
                    // mapping tables. The connection analyzer is wired in here, so this entry
                    // point always analyses the system before generating.
                    new ComGenerator_AR3_2
                    {
                        connectionAnalysisMethod = ConnectionAnalyzer.AnalyzeSystem
                    }.UpdateComConfiguration(interactive, ecuConfig, new ComConfigGenProcessBar(null), com);
                }
                // deregister callback
                validationCallback = null;
            }
        }

        /// <summary>
        /// Runs the path relinking on a new instance, so no state from a generation run takes part;
        /// a null configuration is ignored.
        /// </summary>
        public static void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfig, PluginMessageMode mode)
        {
            if (ecuConfig != null)
            {
                var comGenerator = new ComGenerator_AR3_2();
                comGenerator.UpdateIPduPathsAfterImport(ecuConfig);
            }
        }

        /// <summary>
        /// Drives one generation run. Exceptions raised outside InternalUpdateComConfiguration are
        /// not caught here, such as the Rte wrapper failure in Init, task mapping errors in
        /// UpdateComSwc or an unknown mapping kind in UpdateComSignalReferences. The finally block
        /// still removes the pushed message context and hides the progress bar before they
        /// propagate.
        /// </summary>
        internal void UpdateComConfiguration(bool runsInteractive, EcuConfiguration ecuConfiguration, ComConfigGenProcessBar progressBar, ICom com)
        {
            bool pushedMessageContext = false;
            try
            {
                // Must be created before Init, because CreateOrGetRteConfiguration submits through
                // it when the Rte wrapper cannot be built.
                messageWrapper = new MessageWrapper(runsInteractive);

                Init(ecuConfiguration, progressBar, com);

                progressBar.SetStatusText(Properties.Resources.UpdatingComConfigurationProgressBarString);
                progressBar.SetProgressBar(0);
                progressBar.Show();

                // push message context
                var forwarder = new UpdateComStartedInfoMessage(_comModuleConfiguration).Submit();
                // Interactive runs make this message the root of a new message context, and silent
                // runs nest it under the current one. The flag records that a context was pushed,
                // so the finally block pops exactly that one.
                if (forwarder != null)
                {
                    if (runsInteractive)
                    {
                        forwarder.SetAsRootContext();
                    }
                    else
                    {
                        forwarder.SetAsContext();
                    }
                    pushedMessageContext = true;
                }

                // Runs the software component connection analysis on the owning system before any
                // model data is read; an instance created without a delegate skips it.
                if (connectionAnalysisMethod != null)
                {
                    connectionAnalysisMethod(ecuConfiguration.OwnerSystemValue, ConnectionAnalyzer.AnalysisType.SoftwareComponents);
                }

                progressBar.SetProgressBar(5);

                // check if existing mappings of RTE are still valid, remove invalid mappings
                // needed for updating specific receiver mappings and Rte_InitData mappings of legacy projects
                if (_rteConfiguration != null)
                {
                    // Walks each instance's mappings from the end, so RemoveAt does not shift
                    // entries not yet visited. A mapping is dropped when its data element
                    // reference no longer resolves or the element's owner three levels up is not
                    // an atomic software component.
                    foreach (var swcInstance in _rteConfiguration.SwComponentInstance)
                    {
                        for (int i = swcInstance.DataSRMapping.Count - 1; i >= 0; i--)
                        {
                            var dataElementInstance = (INamedEntity)EntityImportExportBase.ResolveReference(ecuConfiguration, swcInstance.DataSRMapping[i].DataElementPrototypeInstanceRef);
                            if ((dataElementInstance == null) || 
                                !(dataElementInstance.Owner.Owner.Owner is AtomicSoftwareComponentValue))
                            {
                                swcInstance.DataSRMapping.RemoveAt(i);
                            }
                        }
                    }
                }

                // Export and all follow-up steps run only when InternalUpdateComConfiguration
                // returned true; the finished message and the final progress are submitted either
                // way.
                bool success = InternalUpdateComConfiguration();

                if (success)
                {
                    // Export must come first: UpdateIPduPaths and UpdateComSignalReferences look
                    // up the exported Com containers in the module configuration. The Rte export
                    // follows UpdateComSignalReferences, so the resolved signal references are
                    // written with it.
                    EntityExport.Export(_comModuleConfiguration, _comConfiguration);
                    UpdateIPduPaths();

                    if (_rteConfiguration != null)
                    {
                        UpdateComSignalReferences();
                        EntityExport.Export(_rteModuleConfiguration, _rteConfiguration);
                    }
                    // Runs after both exports. It can still throw a plugin exception for
                    // conflicting task mappings, and that exception is not turned into a false
                    // result.
                    UpdateComSwc();
                }

                messageWrapper.Submit(new UpdateComFinishedInfoMessage());

                progressBar.SetProgressBar(100);
            }
            finally
            {
                if (pushedMessageContext)
                {
                    // remove context
                    MessageForwarder.RemoveContext();
                }

                // Progress is forced to 100 here as well, so a run that threw still ends with a
                // full bar before it is hidden.
                progressBar.SetProgressBar(100);
                progressBar.Hide();
            }
        }

        /// <summary>
        /// Finds the first module whose definition reference ends with Rte. When none exists, a new
        /// module is added with the definition reference created here and the default definition
        /// file. When one exists with any other definition reference, _rteConfiguration is set to
        /// null and every Rte step of the run is skipped by its null check.
        /// </summary>
        private void CreateOrGetRteConfiguration()
        {
            _rteModuleConfiguration = _ecuConfiguration.Modules.FirstOrDefault(p => p.DefinitionReference.EndsWith("Rte"));

            if (_rteModuleConfiguration == null)
            {
                _rteModuleConfiguration = _ecuConfiguration.AddNewModuleConfiguration(@"/torneTec/Rte");
                _rteModuleConfiguration.DefinitionFilename = DefaultRteDefinitionFilename;
                _rteModuleConfiguration.RefinedModuleDef = @"/AUTOSAR/Rte";
            }
            else if (!_rteModuleConfiguration.DefinitionReference.Equals(@"/torneTec/Rte"))
            {
                _rteConfiguration = null;
                // ignore Rte modules with RefinedModuleDef /AUTOSAR/Rte !!!
                return;
            }

            // Fills in a missing definition filename on an existing module, so that module can
            // still be wrapped.
            if (String.IsNullOrEmpty(_rteModuleConfiguration.DefinitionFilename))
            {
                _rteModuleConfiguration.DefinitionFilename = DefaultRteDefinitionFilename;
            }

            List<IMessage> messages;
            _rteConfiguration = (IRte)WrapperGenerator.CreateNewModuleClass(_rteModuleConfiguration.DefinitionFilename,
                _rteModuleConfiguration.DefinitionReference, typeof(IRte), moduleManager, out messages);

            // Any message from wrapper creation counts as failure: an error is submitted and
            // ComGeneratorFailedException is thrown, which escapes Init and ends the whole run.
            if (messages.Count > 0)
            {
                messageWrapper.Submit(new CreateEcuCWrapperFailedErrorMessage());
                throw new ComGeneratorFailedException(Properties.Resources.UpdatingComConfigurationFailedString);
            }

            // Loads the module's current content into the wrapper, so later steps edit the
            // existing mappings rather than an empty set.
            EntityImport.Import(_rteModuleConfiguration, _rteConfiguration, true);
        }

        /// <summary>
        /// Returns false when any step inside the try throws. A plugin exception is returned
        /// without further reporting; any other exception is submitted as an unhandled error with
        /// its message. The cleanup of unneeded mappings after the try runs only on success.
        /// </summary>
        private bool InternalUpdateComConfiguration()
        {
            try
            {
                // Splits the remaining progress into quarters with integer division. Entered at 5,
                // stepSize is 95 / 4 = 23, so the bar moves to 28, 51 and 74 before the caller
                // sets 100.
                int stepSize = (100 - _progressBar.Value) / 4;
                _progressBar.SetProgressBar(stepSize + _progressBar.Value);

                // Marks Com as used in the routing table and empties the per-run lookup tables
                // before they are refilled below.
                _ecuConfiguration.IPduRoutingTable.UsedModules |= ComStackModuleType.Com;
                eventRelatedDataElements.Clear();
                ipduToIPduGroupMappings.Clear();
                // collect Rte events related to interface elements
                foreach (var runnable in _ecuConfiguration.GetAllRunnables())
                {
                    // Events are gathered from a runnable's own trigger events and from the
                    // trigger events of each of its wait points, so an element reached either way
                    // gets its callbacks.
                    foreach (RteEventValue eventValue in runnable.TriggerEvents.AliveTargets)
                    {
                        ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(eventValue, eventRelatedDataElements);
                    }

                    foreach (WaitPointValue waitPoint in runnable.WaitPoints)
                    {
                        foreach (RteEventValue eventValue in waitPoint.TriggerEvents.AliveTargets)
                        {
                            ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(eventValue, eventRelatedDataElements);
                        }
                    }
                }

                _progressBar.SetProgressBar(stepSize + _progressBar.Value);

                // The time base is changed before any IPDU or signal is processed. Existing timing
                // factors keep their duration under the new base, and every factor computed below
                // uses the ECU's Com processing period.
                ChangeTimebase(ecu.ComProcessingPeriod);

                // create (or get) all ComIPduGroup's
                using (var ipduGroupList = new SynchronizedContainerList<IComIPduGroup>(_comConfiguration.ComConfig.ComIPduGroup))
                {
                    // Each group of the ECU goes to UpdateIPduGroup, which also descends into its
                    // contained groups. All IPDU-to-group assignments must be known before the
                    // IPDU loop below reads them.
                    foreach (var ipduGroup in ecu.IPduGroups.AliveTargets)
                    {
                        UpdateIPduGroup(ipduGroupList, (IPduGroupValue)ipduGroup);
                    }
                }

                // create list with partially initialized IPduHandler's
                var ipduHandlerList = new List<IPduHandler>();
                // Only connectors with a channel and a runtime type other than plain
                // CommunicationConnectorValue are handled; the exact-type comparison admits every
                // derived type. Each handler collects frame and IPDU ports as received (false) or
                // sent (true), adds both signal port lists and validates its signals, submitting
                // any findings.
                foreach (var commPort in ecu.Connectors)
                {
                    if ((commPort.Channel != null) && (commPort.GetType() != typeof(CommunicationConnectorValue)))
                    {
                        var ipduHandler = new IPduHandler(commPort.Channel);
                        ipduHandlerList.Add(ipduHandler);
                        ipduHandler.AddIPdus(commPort.IncomingFramePorts, false);
                        ipduHandler.AddIPdus(commPort.OutgoingFramePorts, true);
                        ipduHandler.AddIPdus(commPort.IncomingIPduPorts, false);
                        ipduHandler.AddIPdus(commPort.OutgoingIPduPorts, true);
                        ipduHandler.SignalHandler.AddSignals(commPort.IncomingSignalPorts);
                        ipduHandler.SignalHandler.AddSignals(commPort.OutgoingSignalPorts);

                        ipduHandler.SignalHandler.Validate(messageWrapper);
                    }
                }

                // One warning covers all handlers, however many multiplexed IPDUs they skipped.
                if (ipduHandlerList.Any(handler => handler.MultiplexedIPduIgnored))
                {
                    messageWrapper.Submit(new MultiplexedIPduIgnoredWarningMessage());
                }

                // Constructed over the complete handler list, so the signal names it hands out in
                // UpdateIPdu are derived from all channels together.
                var nameHandler = new UniqueNameHandler(ipduHandlerList);

                // create list with input entities for mapping of sender receiver data elements to signals
                var signalMappings = ComGeneratorPluginHelper.GetSignalMappingsForEcu(ecu).ToList();

                // Recreated per run; ProcessIPdu adds each created Com IPDU here together with the
                // routing path it claimed.
                rxPduList = new Dictionary<IComIPdu, IPduPath>();
                txPduList = new Dictionary<IComIPdu, IPduPath>();

                // create (or update) all ComIPdu's and there cotainers
                using (var comIPduList = new SynchronizedContainerList<IComIPdu>(_comConfiguration.ComConfig.ComIPdu))
                using (var comSignalGroupList = new SynchronizedContainerList<IComSignalGroup>(_comConfiguration.ComConfig.ComSignalGroup))
                using (var comSignalList = new SynchronizedContainerList<IComSignal>(_comConfiguration.ComConfig.ComSignal))
                {
                    // create ComSignal's and ComNotification's for all Tx and Rx events
                    foreach (var ipdu in ipduHandlerList.SelectMany(handler => handler.SentIPdus).Distinct())
                    {
                        // Sent IPDUs are processed before received ones, which fixes the order of
                        // handle ids. Distinct removes an IPDU reached through several connectors
                        // in the same direction, but an IPDU that is both sent and received
                        // reaches ProcessIPdu once in each loop.
                        ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, ipdu, true, nameHandler, signalMappings);
                    }
                    foreach (var ipdu in ipduHandlerList.SelectMany(handler => handler.ReceivedIPdus).Distinct())
                    {
                        ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, ipdu, false, nameHandler, signalMappings);
                    }
                }

                _progressBar.SetProgressBar(stepSize + _progressBar.Value);

                // ComConfigurationUseDet is always set to false. The configuration id is
                // overwritten only when the ECU defines one; otherwise the previous value is kept.
                _comConfiguration.ComGeneral.ComConfigurationUseDet = false;
                if (ecu.ComConfigurationId != null)
                {
                    _comConfiguration.ComConfig.ComConfigurationId = ecu.ComConfigurationId.Value;
                }

            }
            catch (ComGeneratorPluginException)
            {
                // At most throw sites the cause was submitted as a message before the plugin
                // exception was raised, so nothing more is reported here.
                return false;
            }
            catch (Exception ex)
            {
                messageWrapper.Submit(new UnhandledExceptionErrorMessage(ex.Message));
                return false;
            }

            // remove all for SWC internal read and write access needed but meanwhile unneeded receiver/sender data mappings
            if (_rteConfiguration != null)
            {
                // The comparison uses as keys the mapping objects that UpdateComSignalMappings and
                // UpdateComplexComSignalMappings recorded during this run.
                foreach (var swcInstance in _rteConfiguration.SwComponentInstance)
                {
                    ComGeneratorPluginHelper.RemoveUnneededEntities(swcInstance.DataSRMapping, neededDataMappings.Keys);
                }
            }

            return true;
        }

        /// <summary>
        /// If a validation callback is set and rejects the IPDU, the IPDU is skipped with a
        /// warning. An accepted IPDU is named, claims a routing path, has its Com container created
        /// or reused under that name and filled by UpdateIPdu, and is recorded for later path
        /// linking. A name already created in this run throws a plugin exception that ends
        /// generation.
        /// </summary>
        private void ProcessIPdu(SynchronizedContainerList<IComIPdu> comIPduList, SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList,
            SignalIPduValue signalIPdu, bool isSender, UniqueNameHandler nameHandler, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings)
        {
            if ((validationCallback == null) || (validationCallback(signalIPdu, true)))
            {
                string name = PduHelper.GetComIPduName(signalIPdu);
                if(ipduNames.Contains(name))
                {
                    messageWrapper.Submit(new DuplicateIPduNameErrorMessage(signalIPdu));
                    throw new ComGeneratorPluginException("Duplicate IPDU name: " + signalIPdu.Name);
                }

                ipduNames.Add(name);

                // The path is claimed by OR-ing in its direction and recording Com as its source
                // or as one of its destinations. GetIPduPath only offers paths whose source, or
                // destination set, is still empty or already Com, and an IPDU handled in both
                // loops can leave its path marked Send and Receive.
                var ipduPath = GetIPduPath(signalIPdu, isSender);
                if (isSender)
                {
                    ipduPath.Direction |= IPduDirectionType.Send;
                    ipduPath.SourceModule = ComStackModuleType.Com;
                }
                else
                {
                    ipduPath.Direction |= IPduDirectionType.Receive;
                    ipduPath.DestModules |= ComStackModuleType.Com;
                }

                IComIPdu comIPdu = comIPduList.CreateOrGetContainer(name);
                UpdateIPdu(comSignalGroupList, comSignalList, comIPdu, signalIPdu, isSender, ipduPath.GlobalPdu, nameHandler, signalMappings);

                // store IPDU information temporarily for optimizing routing paths and mapping the
                // GlobalPdu containers with the destination/source IPdu containers
                if (isSender)
                {
                    txPduList.Add(comIPdu, ipduPath);
                }
                else
                {
                    rxPduList.Add(comIPdu, ipduPath);
                }
            }
            else
            {
                messageWrapper.Submit(new SignalIPduIgnoredWarningMessage(signalIPdu));
            }
        }

        /// <summary>
        /// Runs after UpdateComSignal, so its choices replace the notification names set there.
        /// Event messages always get the plain receive callback. Other elements take names from
        /// their related Rte events in event order, so when several events match, the last one
        /// decides ComNotification. The error callback is set only when UpdateComSignal left a
        /// timeout factor on the signal.
        /// </summary>
        private void CreateAndSetComNotification(IComSignal comSignal, IEnumerable<DataInterfaceElementValue> dataInterfaceElementValues)
        {
            if (comSignal == null)
            {
                throw new ArgumentNullException("comSignal");
            }

            if (dataInterfaceElementValues == null)
            {
                throw new ArgumentNullException("dataInterfaceElementValues");
            }

            foreach (var dataInterfaceElement in dataInterfaceElementValues)
            {
                List<RteEventValue> eventValues;
                if (dataInterfaceElement is EventMessageValue)
                {
                    comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                }
                else if (eventRelatedDataElements.TryGetValue(dataInterfaceElement, out eventValues))
                {
                    foreach (var eventValue in eventValues)
                    {
                        if (eventValue is DataSendCompletedEventValue)
                        {
                            comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                        }
                        else if (eventValue is DataReceivedEventValue)
                        {
                            comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        }
                        else if (eventValue is DataReceiveErrorEventValue)
                        {
                            if (comSignal.ComTimeoutFactor != null)
                            {
                                comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links each routing path claimed in this run to the exported Com IPDU container of the
        /// same name: a sent IPDU becomes the path's source, and a received IPDU is added as a
        /// destination. IPDUs without a matching container stay unlinked.
        /// </summary>
        private void UpdateIPduPaths()
        {
            if (_comModuleConfiguration != null)
            {
                var pduConfigContainer = _comModuleConfiguration.Container.First(container => container.DefinitionReference.EndsWith("ComConfig", StringComparison.InvariantCulture));
                if (pduConfigContainer != null)
                {
                    EcuConfigurationContainer valueContainer;

                    // set dest and/or source IPdu containers
                    foreach (var entry in txPduList)
                    {
                        valueContainer = pduConfigContainer.SubContainers.FirstOrDefault(
                            c => c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture) 
                            && c.Name.Equals(entry.Key.GetName()));
                        if (valueContainer != null)
                        {
                            entry.Value.SourceIPdu = valueContainer;
                        }
                    }
                    foreach (var entry in rxPduList)
                    {
                        valueContainer = pduConfigContainer.SubContainers.FirstOrDefault(
                            c => c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture) 
                            && c.Name.Equals(entry.Key.GetName()));
                        if (valueContainer != null)
                        {
                            entry.Value.AddDestinationIPdu(valueContainer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates internally COM ECU configuration data structures based on ARXML
        /// elements. Needed after import of ECU configuration.  
        /// </summary>
        /// <param name="ecuConfiguration">The ECU configuration.</param>
        protected void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfiguration)
        {
            // Only _ecuConfiguration is needed, because GetIPduPathOfComIPdu reads it. The method
            // returns quietly when no module ends with /Com, ignoring case, or when that module
            // has no ComConfig container.
            _ecuConfiguration = ecuConfiguration;

            // get existing Com ModuleConfiguration
            var comModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(m => m.DefinitionReference.EndsWith("/Com", StringComparison.InvariantCultureIgnoreCase));
            if (comModuleConfiguration == null)
            {
                return;
            }

            EcuConfigurationContainer pduConfigContainer = comModuleConfiguration.Container.FirstOrDefault(
                container => container.DefinitionReference.EndsWith("ComConfig", StringComparison.InvariantCulture));
            if (pduConfigContainer == null)
            {
                return;
            }

            // update tx and rx pdu path structures after import and export
            // because flat mapping to internal routing structures is not bijective
            foreach (var comIPdu in pduConfigContainer.SubContainers.Where(
                        c => c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture)))
            {
                // The direction parameter is matched as a string. RECEIVE, in any letter case,
                // adds the IPDU as a destination of a receive path; any other value sets it as the
                // source of a send path. An IPDU without the parameter is skipped.
                var comIPduDirection = comIPdu.ParameterValues.FirstOrDefault(p => p.DefinitionReference.EndsWith("ComIpduDirection"));
                if (comIPduDirection != null)
                {
                    if (comIPduDirection.ValueString.Equals("RECEIVE", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var rxPath = GetIPduPathOfComIPdu(comIPdu, IPduDirectionType.Receive);
                        if (rxPath != null)
                        {
                            rxPath.AddDestinationIPdu(comIPdu);
                        }
                    }
                    else
                    {
                        var txPath = GetIPduPathOfComIPdu(comIPdu, IPduDirectionType.Send);
                        if (txPath != null)
                        {
                            txPath.SourceIPdu = comIPdu;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates COM SWC internally stored in the ConfigurationSet part of the
        /// SWC definition file using the communication input IPDU configuration.
        /// </summary>
        private void UpdateComSwc()
        {
            // Ensures the Com internal behaviour has the two main-function runnables, then maps
            // them to OS tasks. Both periods come from the first ComTimeBase entry when one
            // exists. Otherwise both equal ComConfigurationTimeBase, which ChangeTimebase set to
            // the ECU's processing period.
            var swcInternalBehaviorValue = BswcHelper.CreateOrGetInternalBehavior(_comModuleConfiguration);
            var internalBehaviorValue = (InternalBehaviourEntityValue)((BaseElement)swcInternalBehaviorValue).Owner;
            RunnableValue rxStub = BswcHelper.CreateOrGetRunnable(internalBehaviorValue, "Com_MainFunctionRx");
            RunnableValue txStub = BswcHelper.CreateOrGetRunnable(internalBehaviorValue, "Com_MainFunctionTx");

            double rxPeriod;
            double txPeriod;
            if (_comConfiguration.ComGeneral.ComTimeBase.Count > 0)
            {
                rxPeriod = _comConfiguration.ComGeneral.ComTimeBase[0].ComRxTimeBase;
                txPeriod = _comConfiguration.ComGeneral.ComTimeBase[0].ComTxTimeBase;
            }
            else
            {
                rxPeriod = _comConfiguration.ComGeneral.ComConfigurationTimeBase;
                txPeriod = rxPeriod;
            }

            // Periods within 0.00001 of each other count as equal and may share one task. If
            // neither stub is mapped, a common task is created for Rx and Tx joins it; if only Tx
            // is mapped, Rx falls back to the Tx task through ??. For example, with both periods
            // 0.01 and no mappings, Com_MainFunctionTask is created with sample time 0.01 and both
            // runnables are mapped to it.
            if (rxPeriod.IsEqual(txPeriod, 0.00001d))
            {
                var osTaskTx = BswcHelper.GetOsTaskForMainFunction(_ecuConfiguration, txStub);

                var osTaskRx = BswcHelper.GetOsTaskForMainFunction(_ecuConfiguration, rxStub) ?? osTaskTx;
                if (osTaskRx == null)
                {
                    // no mapping for main funcitons available -> create common tasks for RX and TX
                    osTaskRx = BswcHelper.MapMainFunctionToTask(rxStub, "Com_MainFunctionTask", _ecuConfiguration, 0);
                    BswcHelper.SetTaskSampleTime(osTaskRx, rxPeriod);
                }
                else
                {
                    // check if mapped task is has same period as rx main function
                    if (BswcHelper.CheckExclusiveMapping(_ecuConfiguration, osTaskRx, new[] { rxStub, txStub }))
                    {
                        BswcHelper.SetTaskSampleTime(osTaskRx, rxPeriod);
                    }
                    else if (BswcHelper.CompareTaskSampleTime(osTaskRx, rxPeriod) != 0)
                    {
                        messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(rxStub, osTaskRx, _ecuConfiguration));
                        throw new ComGeneratorPluginException("Cannot map RX main function to OS task " + osTaskRx.Name);
                    }
                }

                // A Tx stub without its own task joins the Rx task, however that task was found.
                // Otherwise the Tx task gets the same exclusive-or-matching check, against the Tx
                // period.
                if (osTaskTx == null)
                {
                    // .. mapped task is not available -> take rx task
                    BswcHelper.MapMainFunctionToTask(txStub, osTaskRx, 1);
                }
                else if (BswcHelper.CheckExclusiveMapping(_ecuConfiguration, osTaskTx, new[] { rxStub, txStub }))
                {
                    BswcHelper.SetTaskSampleTime(osTaskTx, txPeriod);
                }
                else if (BswcHelper.CompareTaskSampleTime(osTaskTx, txPeriod) != 0)
                {
                    messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(txStub, osTaskTx, _ecuConfiguration));
                    throw new ComGeneratorPluginException("Cannot map TX main function to OS task " + osTaskTx.Name);
                }
            }
            else
            {
                // separate mappings for main functions
                var osTaskRx = BswcHelper.GetOsTaskForMainFunction(_ecuConfiguration, rxStub)
                    ?? BswcHelper.MapMainFunctionToTask(rxStub, "Com_MainFunctionTaskRx", _ecuConfiguration, 0);
                // With differing periods each stub gets its own task, either an existing mapping
                // or a newly created Com_MainFunctionTaskRx or Com_MainFunctionTaskTx. Each task
                // then passes the same exclusive-or-matching check as in the shared case.
                if (BswcHelper.CheckExclusiveMapping(_ecuConfiguration, osTaskRx, new[] { rxStub, txStub }))
                {
                    BswcHelper.SetTaskSampleTime(osTaskRx, rxPeriod);
                }
                else if (BswcHelper.CompareTaskSampleTime(osTaskRx, rxPeriod) != 0)
                {
                    messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(rxStub, osTaskRx, _ecuConfiguration));
                    throw new ComGeneratorPluginException("Cannot map RX main function to OS task " + osTaskRx.Name);
                }

                var osTaskTx = BswcHelper.GetOsTaskForMainFunction(_ecuConfiguration, txStub)
                    ?? BswcHelper.MapMainFunctionToTask(txStub, "Com_MainFunctionTaskTx", _ecuConfiguration, 0);
                if (BswcHelper.CheckExclusiveMapping(_ecuConfiguration, osTaskTx, new[] { rxStub, txStub }))
                {
                    BswcHelper.SetTaskSampleTime(osTaskTx, txPeriod);
                }
                else if (BswcHelper.CompareTaskSampleTime(osTaskTx, txPeriod) != 0)
                {
                    messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(txStub, osTaskTx, _ecuConfiguration));
                    throw new ComGeneratorPluginException("Cannot map TX main function to OS task " + osTaskTx.Name);
                }
            }
        }

        /// <summary>
        /// Creates or reuses the Com group named after the model group and uses its ToString result
        /// as the reference string, both for IPDU assignments and for parent links. Recursion is
        /// depth first: each child is completed, including its own children, before it receives
        /// this group's reference in ComIPduGroupGroupRef.
        /// </summary>
        private IComIPduGroup UpdateIPduGroup(
            SynchronizedContainerList<IComIPduGroup> comIPduGroups, IPduGroupValue ipduGroup)
        {
            IComIPduGroup comIPduGroup = comIPduGroups.CreateOrGetContainer(ipduGroup.Name);

            string reference = comIPduGroup.ToString();

            // map all ipdus in this group to the current com ipdu group
            foreach (var ipdu in ipduGroup.IPdus.AliveTargets.Cast<SignalIPduValue>())
            {
                // Each IPDU may appear in only one group; a group reached twice, listed and
                // contained, registers it once. A second group throws ArgumentException, which
                // InternalUpdateComConfiguration reports as an unhandled error.
                string registeredReference;
                if (!ipduToIPduGroupMappings.TryGetValue(ipdu, out registeredReference) || registeredReference != reference)
                {
                    ipduToIPduGroupMappings.Add(ipdu, reference);
                }
            }

            // update all child groups
            foreach (var childIPduGroup in ipduGroup.ContainedIPduGroups.AliveTargets.Cast<IPduGroupValue>())
            {
                IComIPduGroup subGroup = UpdateIPduGroup(comIPduGroups, childIPduGroup);
                // add to list of used child groups
                subGroup.ComIPduGroupGroupRef.Add(reference);
            }

            return comIPduGroup;
        }

        /// <summary>
        /// Fills one Com IPDU: direction-specific settings, group reference, byte size and global
        /// PDU reference, then its signal groups and signals. Mappings whose signal or system
        /// signal is missing are dropped, and mappings whose system signal is a group go to the
        /// group pass.
        /// </summary>
        private void UpdateIPdu(SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList, IComIPdu comIPdu, SignalIPduValue ipdu, bool isSender, EcuConfigurationContainer pdu,
            UniqueNameHandler nameHandler, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings)
        {
            comIPdu.Description = ipdu.Description;

            if (isSender)
            {
                UpdateIPduSender(comIPdu, ipdu);
                comIPdu.ComTargetIPduName = PduHelper.GetPduRPduName(ipdu, true);
            }
            else
            {
                comIPdu.ComIpduDirection = EnumComIpduDirection.RECEIVE;
                // Only received IPDUs take a handle id, drawn from the counter shared with
                // signals; sent IPDUs do not draw from it.
                comIPdu.ComIPduRxHandleId = currentHandleId++;
            }

            string mappingString;
            // add current com ipdu group if available
            if (ipduToIPduGroupMappings.TryGetValue(ipdu, out mappingString) && (!comIPdu.ComIPduGroupRef.Contains(mappingString)))
            {
                // The group reference is added only if it is not already present, so repeated runs
                // over the same wrapper do not duplicate it.
                comIPdu.ComIPduGroupRef.Add(mappingString);
            }

            // Converts the bit length to whole bytes, rounding up. Subtraction binds tighter than
            // the shift, so a 12-bit IPDU gives ((12 - 1) >> 3) + 1 = 2 and an 8-bit one gives 1.
            // Lengths below 1 give size 0.
            if (ipdu.Length < 1)
            {
                comIPdu.ComIPduSize = 0;
            }
            else
            {
                comIPdu.ComIPduSize = (ipdu.Length - 1 >> 3) + 1;
            }
            // GetIPduPath rejects paths without a global PDU, so when called from ProcessIPdu this
            // always receives a container and sets a reference.
            comIPdu.PduIdRef = pdu != null ? (string)pdu.QualifiedName : null;

            var signalGroupMappings = new List<ISignalToIPduMappingValue>();
            var simpleMappings = new List<ISignalToIPduMappingValue>();
            foreach (var mapping in ipdu.SignalToPduMappings)
            {
                if ((mapping.Signal != null) && (mapping.Signal.SystemSignal != null))
                {
                    if (mapping.Signal.SystemSignal is SystemSignalGroupValue)
                    {
                        signalGroupMappings.Add(mapping);
                    }
                    else
                    {
                        simpleMappings.Add(mapping);
                    }
                }
            }

            using (var comSignalGroups = new SynchronizedReferenceList(comIPdu.ComIPduSignalGroupRef))
            {
                // Groups must be handled before the plain signals, because UpdateComSignalGroup
                // removes from simpleMappings the group members that no sender/receiver mapping
                // uses.
                foreach (var groupMapping in signalGroupMappings)
                {
                    string signalGroupName = "Com" + nameHandler.GetComSignalName(groupMapping);
                    IComSignalGroup signalGroup = comSignalGroupList.CreateOrGetContainer(signalGroupName);
                    comSignalGroups.CreateOrGetReference(signalGroup);

                    UpdateComSignalGroup(signalGroup, groupMapping, simpleMappings, isSender, signalMappings);
                }
            }

            using (var comSignals = new SynchronizedReferenceList(comIPdu.ComIPduSignalRef))
            {
                foreach (var mapping in simpleMappings)
                {
                    // Each remaining mapping becomes a Com signal named Com plus the handler's
                    // name. The signal is referenced from this IPDU and gets its data elements
                    // from this ECU's sender/receiver mappings.
                    string signalName = "Com" + nameHandler.GetComSignalName(mapping);
                    IComSignal comSignal = comSignalList.CreateOrGetContainer(signalName);
                    comSignals.CreateOrGetReference(comSignal);

                    var interfaceElements = ComGeneratorPluginHelper.GetDataElements(mapping, ecu, signalMappings);

                    UpdateComSignal(comSignal, mapping, interfaceElements, signalMappings);

                    // Event-based notifications are derived only for signals linked to at least
                    // one data element.
                    if ((interfaceElements != null) && (interfaceElements.Count > 0))
                    {
                        CreateAndSetComNotification(comSignal, interfaceElements);
                    }
                }
            }

            // Signal processing is always set to IMMEDIATE, overwriting any previous value.
            comIPdu.ComIPduSignalProcessing = EnumComIPduSignalProcessing.IMMEDIATE;
        }

        /// <summary>
        /// Marks the IPDU as sent, ensures a ComTxIPdu container and then copies the minimum delay,
        /// the unused-area pattern and the true and false transmission modes. A minimum delay is
        /// converted only when it is positive; a zero or missing delay leaves the previous factor
        /// in place.
        /// </summary>
        private void UpdateIPduSender(IComIPdu comIPdu, SignalIPduValue ipdu)
        {
            comIPdu.ComIpduDirection = EnumComIpduDirection.SEND;

            IComTxIPdu txPdu;
            if (!ComGeneratorPluginHelper.CheckOptionalContainer(comIPdu.ComTxIPdu, out txPdu))
            {
                txPdu = comIPdu.ComTxIPdu.AddNew("ComTxIPdu");
            }

            if ((ipdu.IPduTimingSpecification != null) && (ipdu.IPduTimingSpecification.MinimumDelay != null)
                && (ipdu.IPduTimingSpecification.MinimumDelay.Value > 0))
            {
                long timingFactor;
                // The helper converts the delay into an integer factor of the Com time base. When
                // it reports no valid factor, generation stops with an error naming the IPDU.
                if (!ComGeneratorPluginHelper.CalculateTimingFactor(ipdu.IPduTimingSpecification.MinimumDelay.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                {
                    messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, ipdu.IPduTimingSpecification.MinimumDelay.Value, ecu, "minimum delay", "signal IPDU", ipdu));
                    throw new ComGeneratorPluginException("Invalid minimum delay at signal IPDU " + ipdu.Name);
                }

                txPdu.ComTxIPduMinimumDelayTimeFactor = timingFactor;
            }

            if (ipdu.UnusedBitPattern != null)
            {
                txPdu.ComTxIPduUnusedAreasDefault = ipdu.UnusedBitPattern.Value;
            }

            // Without a transmission mode declaration, only the warning is submitted and existing
            // Tx mode containers stay. With a declaration, each of the false and true modes is
            // created or updated when its timing has a cyclic or event-controlled part, and
            // removed otherwise. A declaration with neither timing therefore gives the warning and
            // then removes both containers.
            if ((ipdu.IPduTimingSpecification != null) && (ipdu.IPduTimingSpecification.TransmissionModeDeclaration != null))
            {
                if ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming == null)
                    && (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming == null))
                {
                    // ignore signal IPDUs without timing configuration
                    messageWrapper.Submit(new SignalIPduWithoutTimingWarningMessage(ipdu));
                }

                if ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming != null) 
                    && ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming.CyclicTiming != null)
                        || (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming.EventControlledTiming != null)))
                {
                    IComTxModeFalse txModeFalse;
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(txPdu.ComTxModeFalse, out txModeFalse))
                    {
                        txModeFalse = txPdu.ComTxModeFalse.AddNew("ComTxModeFalse");
                    }

                    UpdateComTxModeFalse(txModeFalse, ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming);
                }
                else
                {
                    if (txPdu.ComTxModeFalse.Count > 0)
                    {
                        txPdu.ComTxModeFalse.RemoveAt(0);
                    }
                }

                if ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming != null)
                    && ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming.CyclicTiming != null)
                        || (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming.EventControlledTiming != null)))
                {
                    IComTxModeTrue txModeTrue;
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(txPdu.ComTxModeTrue, out txModeTrue))
                    {
                        txModeTrue = txPdu.ComTxModeTrue.AddNew("ComTxModeTrue");
                    }

                    UpdateComTxModeTrue(txModeTrue, ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming);
                }
                else
                {
                    if (txPdu.ComTxModeTrue.Count > 0)
                    {
                        txPdu.ComTxModeTrue.RemoveAt(0);
                    }
                }
            }
            else
            {
                // ignore signal IPDUs without timing configuration
                messageWrapper.Submit(new SignalIPduWithoutTimingWarningMessage(ipdu));
            }
        }

        /// <summary>
        /// Runs after the Com export, because it reads qualified names of the exported containers,
        /// and before the Rte export that writes the updated references. A primitive mapping gets
        /// the container named by the recorded value. A complex mapping gets the group reference,
        /// and each of its elements is re-pointed to the group's sub-container with the same last
        /// path segment.
        /// </summary>
        private void UpdateComSignalReferences()
        {
            // find container Com/ComConfig and iterate over all containers in order to find the target
            // container of a signal reference optionally with a fill-up to reserve the bits given by the
            // signal length
            var comConfigContainer = _comModuleConfiguration.Container.First(
                container => container.DefinitionReference.EndsWith("ComConfig"));

            // HINT: All Com signals have already been created before, that means all required references
            // are resolvable by iterating over all com signals of all IPDUs.
            foreach (var neededMapping in neededDataMappings)
            {
                var comSignalContainer = comConfigContainer.SubContainers.FirstOrDefault(container => container.Name == neededMapping.Value);

                switch (neededMapping.Key.DataSRKindMapping.ChoiceDataSRKindMapping)
                {
                    case EnumDataSRKindMapping.DataSRPrimitive:
                        neededMapping.Key.DataSRKindMapping.DataSRPrimitive[0].DataSRPrimitiveSignalRef = comSignalContainer.QualifiedName;
                        break;

                    case EnumDataSRKindMapping.DataSRComplexMapping:
                        neededMapping.Key.DataSRKindMapping.DataSRComplexMapping[0].DataSRSignalGroupRef = comSignalContainer.QualifiedName;

                        foreach (var dataSRComplexElement in neededMapping.Key.DataSRKindMapping.DataSRComplexMapping[0].DataSRComplexElement)
                        {
                            // Only the last path segment of the stored reference is used. A
                            // reference ending in /ComSig_A is re-pointed to the sub-container
                            // named ComSig_A; an element with no such sub-container keeps its old
                            // reference.
                            string[] path = dataSRComplexElement.DataSRGroupSignalRef.Split('/');
                            string groupSignalName = path[path.Length - 1];
                            var groupSignalContainer = comSignalContainer.SubContainers.FirstOrDefault(c => c.Name.Equals(groupSignalName, StringComparison.InvariantCulture));
                            if (groupSignalContainer != null)
                            {
                                dataSRComplexElement.DataSRGroupSignalRef = groupSignalContainer.QualifiedName;
                            }
                        }

                        break;

                    default:
                        // Any other mapping kind aborts with ArgumentOutOfRangeException, which
                        // nothing in this class catches.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Sets a Com signal from its IPDU mapping in two layers. Size, type and byte order come
        /// from the system signal. When data elements are linked, the first element's data type and
        /// port role then override type, endianness, notifications, timeouts and init value. Bit
        /// positions, description, transfer property and Rte mappings follow for every signal that
        /// has a system signal.
        /// </summary>
        private void UpdateComSignal(IComSignal comSignal, ISignalToIPduMappingValue mapping, List<DataInterfaceElementValue> dataInterfaceElementValues,
            IEnumerable<SenderReceiverToSignalMappingValue> signalMappings)
        {
            ISignalValue iSignal = mapping.Signal;
            if (iSignal == null)
            {
                throw new Exception("ISignal not set in ISignalToIPduMapping.");
            }

            // A mapping whose signal is not a plain system signal returns here before a handle id
            // is drawn, and this method leaves the container unchanged.
            var systemSignal = iSignal.SystemSignal as SystemSignalValue;
            // systemSignal may be null
            // --> MetaData mapped to IPDU (standard AUTOSAR attributes in SWC description)
            if (systemSignal == null) return;

            // Non-positive lengths become 0. The default type is the smallest unsigned type that
            // holds the bits: 8 gives UINT8, 12 gives UINT16, 20 gives UINT32 and 40 gives
            // UINT8_N.
            comSignal.ComBitSize = (systemSignal.Length > 0) ? systemSignal.Length : 0;

            // set id and initial value
            comSignal.ComHandleId = currentHandleId++;

            // always overwrite signal type
            if (comSignal.ComBitSize <= 8)
            {
                comSignal.ComSignalType = EnumComSignalType.UINT8;
            }
            else if (comSignal.ComBitSize <= 16)
            {
                comSignal.ComSignalType = EnumComSignalType.UINT16;
            }
            else if (comSignal.ComBitSize <= 32)
            {
                comSignal.ComSignalType = EnumComSignalType.UINT32;
            }
            else
            {
                comSignal.ComSignalType = EnumComSignalType.UINT8_N;
            }

            // Any byte order other than big or little endian maps to OPAQUE.
            switch (mapping.PackingByteOrder)
            {
                case ByteOrderEnum.BigEndian:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;
                case ByteOrderEnum.LittleEndian:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;
                default:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }

            if (dataInterfaceElementValues.Count > 0)
            {
                // Only the first linked element decides type, role and timeouts; the other
                // elements count only for notifications and Rte mappings.
                var interfaceElementHandler = new InterfaceElementHandler(messageWrapper, mapping, _ecuConfiguration, null, signalMappings);

                // overwrite signal type
                var dataType = dataInterfaceElementValues[0].DataType;
                // A missing data type aborts generation with an error naming the element.
                if (dataType == null)
                {
                    messageWrapper.Submit(new PropertyNotSetErrorMessage("DataType", dataInterfaceElementValues[0]));
                    throw new ComGeneratorPluginException("Data type not set at DataInterfaceElementValue.");
                }

                // Base types without a direct Com type fall back to UINT8_N. For these an explicit
                // byte length is computed from the type and the element's array width.
                comSignal.ComSignalType = ConvertBaseTypeToComType(dataType);
                if (comSignal.ComSignalType == EnumComSignalType.UINT8_N)
                {
                    comSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType, dataInterfaceElementValues[0].ArrayWidth);
                }

                // special handling for base type Pointer (Rte_OpaqueAddress being MemoryCopy for AUTOSAR 4.0)
                // --> always collect bytes, increase bit size and set endianness to OPAQUE
                if (dataType.BaseType == BaseTypeEnum.Pointer)
                {
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                }

                // All callback and timeout settings are cleared before the role-specific methods
                // set them again, so values from an earlier run or a changed role do not remain.
                // The None case of UpdateComSignalReceiver depends on ComDataInvalidAction being
                // null at this point.
                comSignal.ComNotification = null;
                comSignal.ComErrorNotification = null;
                comSignal.ComTimeoutNotification = null;
                comSignal.ComFirstTimeoutFactor = null;
                comSignal.ComTimeoutFactor = null;

                comSignal.ComDataInvalidAction = null;
                comSignal.ComInvalidNotification = null;

                // determine ComNotification names, hold reference of data element in order to reference its Rte events
                // for ComNotification, ComTimeoutNotification, ComErrorNotification, ComInvalidNotification
                var dataElementValue = dataInterfaceElementValues[0] as DataElementValue;

                // check application timeout
                if (dataInterfaceElementValues[0].IsRequired)
                {
                    // Required elements are treated as receivers and provided ones as senders; an
                    // element that is neither gets no role-specific settings.
                    UpdateComSignalReceiver(comSignal, dataElementValue, dataType, interfaceElementHandler);
                }
                else if (dataInterfaceElementValues[0].IsProvided)
                {
                    UpdateComSignalSender(comSignal, dataInterfaceElementValues, dataType, interfaceElementHandler);
                }

                // Init value and callback requirement are read only for data elements; other
                // interface elements keep their existing init value.
                if (dataElementValue != null)
                {
                    long initValue;
                    // If the handler supplies no init value, the init value is cleared rather than
                    // kept.
                    if (interfaceElementHandler.TryGetInitValue(out initValue))
                    {
                        comSignal.ComSignalInitValue = initValue;
                    }
                    else
                    {
                        comSignal.ComSignalInitValue = null;
                    }

                    // Applied last, so it replaces any acknowledge callback that the sender path
                    // set just before.
                    if (interfaceElementHandler.IsComCallbackRequired)
                    {
                        comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                    }
                }
            }

            // Positions are copied only when set; a missing start or update bit position keeps the
            // previous value.
            if (mapping.StartPosition != null)
            {
                comSignal.ComBitPosition = mapping.StartPosition.Value;
            }
            if (mapping.UpdateIndicationBitPosition != null)
            {
                comSignal.ComUpdateBitPosition = mapping.UpdateIndicationBitPosition.Value;
            }

            comSignal.Description = systemSignal.Description;
            comSignal.SystemTemplateSystemSignalRef = mapping.QualifiedName.FullPath;

            SetTransferProperty(comSignal, mapping);

            UpdateComSignalMappings(comSignal, dataInterfaceElementValues);
        }

        /// <summary>
        /// Ensures each data element of an atomic software component has an Rte data mapping of
        /// primitive kind. A mapping that already points at this signal name is reused; otherwise
        /// one is created under the matching component instance, which is itself created when
        /// missing. Every mapping touched is recorded with this signal's name, and a mapping
        /// already recorded keeps the first signal name.
        /// </summary>
        private void UpdateComSignalMappings(IComSignal comSignal, List<DataInterfaceElementValue> dataInterfaceElementValues)
        {
            if ((dataInterfaceElementValues.Count > 0) && (_rteConfiguration != null))
            {
                // get existing data mappings
                var dataMappings = GetDataMappings(_rteConfiguration.SwComponentInstance.SelectMany(swcInstance => swcInstance.DataSRMapping), comSignal.GetName());

                foreach (var dataInterfaceElement in dataInterfaceElementValues)
                {
                    IDataSRMapping dataSrMapping;

                    ISwComponentInstance swcInstance;

                    var swcValue = dataInterfaceElement.Owner.Owner.Owner as AtomicSoftwareComponentValue;
                    if (swcValue != null)
                    {
                        if (!dataMappings.TryGetValue(dataInterfaceElement, out dataSrMapping))
                        {
                            // Component instances are matched by comparing the component's full
                            // qualified path with the stored instance reference, case-sensitively.
                            swcInstance = _rteConfiguration.SwComponentInstance.FirstOrDefault(swc => swcValue.QualifiedName.FullPath.Equals(swc.SoftwareComponentInstanceRef, StringComparison.InvariantCulture));
                            if (swcInstance == null)
                            {
                                swcInstance = _rteConfiguration.SwComponentInstance.AddNew(swcValue.Name);
                                swcInstance.SoftwareComponentInstanceRef = swcValue.QualifiedName;
                            }

                            dataSrMapping = swcInstance.DataSRMapping.AddNew(null);
                            dataSrMapping.DataElementPrototypeInstanceRef = dataInterfaceElement.QualifiedName;

                            dataMappings.Add(dataInterfaceElement, dataSrMapping);
                        }

                        IDataSRPrimitive dataSrPrimitive;
                        // If no primitive entry is found, the kind choice is switched to primitive
                        // and an empty entry is added; UpdateComSignalReferences fills in its
                        // signal reference after export.
                        if (!ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRPrimitive, out dataSrPrimitive))
                        {
                            dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping = EnumDataSRKindMapping.DataSRPrimitive;
                            dataSrMapping.DataSRKindMapping.DataSRPrimitive.AddNew(null);
                        }

                        if (!neededDataMappings.ContainsKey(dataSrMapping))
                        {
                            neededDataMappings.Add(dataSrMapping, comSignal.GetName());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A positive acknowledge timeout gives timeout, acknowledge and error callbacks and sets
        /// both timeout factors. A timeout of exactly zero gives acknowledge and error callbacks
        /// without timeout factors, and a negative value or no timeout sets nothing. The invalid
        /// value is cleared and set again only when the element may be invalidated and its data
        /// type defines an invalid value, converted through the type's scaling.
        /// </summary>
        private void UpdateComSignalSender(IComSignal comSignal, List<DataInterfaceElementValue> dataInterfaceElementValues, DataTypeValue dataType, 
            InterfaceElementHandler interfaceElementHandler)
        {
            float acknowledgeTimeout;

            if (interfaceElementHandler.TryGetAcknowledgeTimeout(out acknowledgeTimeout))
            {
                if (acknowledgeTimeout > 0.0f)
                {
                    comSignal.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignal.GetName();
                    comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                    comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();

                    long timingFactor;
                    // calculate timing factor
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(acknowledgeTimeout, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, acknowledgeTimeout, ecu, "sender acknowledgement timeout", "interface element", dataInterfaceElementValues[0]));
                        throw new ComGeneratorPluginException("Invalid sender acknowledgement timeout at interface element " + dataInterfaceElementValues[0].Name);
                    }

                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }
                else if (acknowledgeTimeout == 0.0f)
                {
                    comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                    comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();
                }
            }

            // set invalid value if possible
            comSignal.ComSignalDataInvalidValue = null;
            if (interfaceElementHandler.CanInvalidate)
            {
                if (dataType.InvalidValue != null)
                {
                    comSignal.ComSignalDataInvalidValue = ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling);
                }
            }
        }

        /// <summary>
        /// For data elements, an alive timeout adds timeout and receive callbacks and sets both
        /// timeout factors, and then the invalid-handling mode decides the invalid action and
        /// value. Other interface elements get only the receive callback.
        /// </summary>
        private void UpdateComSignalReceiver(IComSignal comSignal, DataElementValue dataElementValue, DataTypeValue dataType, 
            InterfaceElementHandler interfaceElementHandler)
        {
            if (interfaceElementHandler.IsDataElement)
            {
                float aliveTimeout;

                if (interfaceElementHandler.TryGetAliveTimeout(out aliveTimeout))
                {
                    comSignal.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignal.GetName();
                    comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();

                    long timingFactor;
                    // calculate timing factor
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(aliveTimeout, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, aliveTimeout, ecu, "receiver alive timeout", "data element", dataElementValue));
                        throw new ComGeneratorPluginException("Invalid receiver alive timeout at data element " + dataElementValue.Name);
                    }

                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }

                // Notify and Replace set the invalid action and jump to the None case, which
                // converts the data type's invalid value only if an action is now set. For
                // NotSpecified and None the action is still null from UpdateComSignal, so the
                // invalid value is cleared.
                switch (interfaceElementHandler.HandleInvalid)
                {
                    case HandleInvalidTypeEnum.Notify:
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                        comSignal.ComInvalidNotification = "Rte_COMCbkInv_" + comSignal.GetName();
                        comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        goto case HandleInvalidTypeEnum.None;

                    case HandleInvalidTypeEnum.Replace:
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                        comSignal.ComInvalidNotification = null;
                        goto case HandleInvalidTypeEnum.None;

                    case HandleInvalidTypeEnum.NotSpecified:
                    case HandleInvalidTypeEnum.None:
                        if (comSignal.ComDataInvalidAction != null && dataType.InvalidValue != null)
                        {
                            comSignal.ComSignalDataInvalidValue = ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling);
                        }
                        else
                        {
                            comSignal.ComSignalDataInvalidValue = null;
                        }

                        // manually added data mapping for regular Com_Rx??? handling (interval expires)
                        if (interfaceElementHandler.HandleNeverReceived)
                        {
                            // Forces the receive callback even when neither a timeout nor invalid
                            // handling requested one.
                            comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        }
                        break;

                    default:
                        throw new ComGeneratorPluginException("Unknown HandleInvalidTypeEnum");
                }
            }
            else
            {
                comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
            }
        }

        /// <summary>
        /// Builds the group's signals from the handler's portions, then the group itself. Group
        /// signals draw handle ids before the group: with the counter at 7 and two portions, the
        /// group signals get 7 and 8 and the group gets 9. A portion that feeds no sender/receiver
        /// mapping is removed from simpleMappings, so UpdateIPdu creates no separate signal for it.
        /// Portions that are used stay in the list and are also generated as ordinary signals.
        /// </summary>
        private void UpdateComSignalGroup(IComSignalGroup comSignalGroup, ISignalToIPduMappingValue groupMapping, IList<ISignalToIPduMappingValue> simpleMappings, 
            bool isSender, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings)
        {
            var interfaceElementHandler = new InterfaceElementHandler(messageWrapper, groupMapping, _ecuConfiguration, simpleMappings, signalMappings);

            var comGroupSignals = new List<IComGroupSignal>();

            using (var comGroupSignalList = new SynchronizedContainerList<IComGroupSignal>(comSignalGroup.ComGroupSignal))
            {
                foreach (var portion in interfaceElementHandler.SignalPortions)
                {
                    // Group signal names take the portion mapping's name with Com prepended, not a
                    // name from the unique name handler used for plain signals.
                    var groupSignalName = "Com" + portion.PortionMapping.Name;
                    var comGroupSignal = comGroupSignalList.CreateOrGetContainer(groupSignalName);
                    comGroupSignals.Add(comGroupSignal);

                    UpdateComGroupSignal(comGroupSignal, portion, interfaceElementHandler.HandleInvalid == HandleInvalidTypeEnum.Notify);

                    // remove signal if not used for sender/receiver mapping
                    if (!ComGeneratorPluginHelper.GetSignalMappings(portion.PortionMapping, ecu, signalMappings).Any())
                    {
                        simpleMappings.Remove(portion.PortionMapping);
                    }
                }
            }

            comSignalGroup.Description = groupMapping.Signal.SystemSignal.Description;
            // The update bit position is copied as is, so a missing value clears it; plain signals
            // instead keep the old position when none is given.
            comSignalGroup.ComUpdateBitPosition = groupMapping.UpdateIndicationBitPosition;
            comSignalGroup.SystemTemplateSignalGroupRef = groupMapping.QualifiedName.FullPath;

            SetTransferProperty(comSignalGroup, groupMapping);

            comSignalGroup.ComHandleId = currentHandleId++;

            comSignalGroup.ComDataInvalidAction = null;
            comSignalGroup.ComInvalidNotification = null;

            if (interfaceElementHandler.IsMapped)
            {
                SetGroupPropertiesFromInterfaceElements(comSignalGroup, interfaceElementHandler, isSender);
            }

            // Rte complex mappings need both a mapped group and an Rte wrapper; without the
            // wrapper only the Com side is updated.
            if (interfaceElementHandler.IsMapped && (_rteConfiguration != null))
            {
                UpdateComplexComSignalMappings(comSignalGroup, comGroupSignals, interfaceElementHandler);
            }
        }

        /// <summary>
        /// Applies the sender and receiver rules used for single signals to the group. Error
        /// messages name the handler's first interface element. In the receiver None case the
        /// receive callback is added when the handler requires one. No invalid value is set on the
        /// group itself; UpdateComGroupSignal sets it on the group signals.
        /// </summary>
        private void SetGroupPropertiesFromInterfaceElements(IComSignalGroup comSignalGroup, InterfaceElementHandler interfaceElementHandler,
            bool isSender)
        {
            if (isSender)
            {
                // if used as sender
                float acknowledgeTimeout;
                if (interfaceElementHandler.TryGetAcknowledgeTimeout(out acknowledgeTimeout))
                {
                    if (acknowledgeTimeout > 0.0f)
                    {
                        comSignalGroup.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignalGroup.GetName();
                        comSignalGroup.ComNotification = "Rte_COMCbkTAck_" + comSignalGroup.GetName();
                        comSignalGroup.ComErrorNotification = "Rte_COMCbkTErr_" + comSignalGroup.GetName();

                        long timingFactor;
                        // calculate timing factor
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(acknowledgeTimeout, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                        {
                            messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, acknowledgeTimeout, ecu, "sender acknowledgement timeout", "interface element", interfaceElementHandler.InterfaceElements.First()));
                            throw new ComGeneratorPluginException("Invalid sender acknowledgement timeout at interface element " + interfaceElementHandler.InterfaceElements.First().Name);
                        }

                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                    }
                    else if (acknowledgeTimeout == 0.0f)
                    {
                        comSignalGroup.ComNotification = "Rte_COMCbkTAck_" + comSignalGroup.GetName();
                        comSignalGroup.ComErrorNotification = "Rte_COMCbkTErr_" + comSignalGroup.GetName();
                    }
                }
            }
            else
            {
                // if used as receiver
                if (interfaceElementHandler.IsDataElement)
                {
                    float aliveTimeout;
                    if (interfaceElementHandler.TryGetAliveTimeout(out aliveTimeout))
                    {
                        comSignalGroup.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignalGroup.GetName();
                        comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();

                        long timingFactor;
                        // calculate timing factor
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(aliveTimeout, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                        {
                            messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, aliveTimeout, ecu, "receiver alive timeout", "data element", interfaceElementHandler.InterfaceElements.First()));
                            throw new ComGeneratorPluginException("Invalid receiver alive timeout at data element " + interfaceElementHandler.InterfaceElements.First().Name);
                        }

                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                    }

                    switch (interfaceElementHandler.HandleInvalid)
                    {
                        case HandleInvalidTypeEnum.Notify:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                            comSignalGroup.ComInvalidNotification = "Rte_COMCbkInv_" + comSignalGroup.GetName();
                            comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            goto case HandleInvalidTypeEnum.None;

                        case HandleInvalidTypeEnum.Replace:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                            comSignalGroup.ComInvalidNotification = null;
                            goto case HandleInvalidTypeEnum.None;

                        case HandleInvalidTypeEnum.NotSpecified:
                        case HandleInvalidTypeEnum.None:
                            if (interfaceElementHandler.IsComCallbackRequired)
                            {
                                comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            }
                            break;

                        default:
                            throw new ComGeneratorPluginException("Unknown HandleInvalidTypeEnum");
                    }
                }
                else
                {
                    comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                }
            }
        }

        /// <summary>
        /// For each interface element owned by an atomic component, finds or creates the Rte data
        /// mapping that points at this group and records it as needed. It then makes the mapping
        /// complex and rebuilds its element list from the data type's flat layout and the
        /// connection's SignalGroupOrder. That list gives, for each portion index, an index into
        /// groupSignals, or a negative value for no group signal.
        /// </summary>
        private void UpdateComplexComSignalMappings(IComSignalGroup comSignalGroup, List<IComGroupSignal> groupSignals, InterfaceElementHandler interfaceElementHandler)
        {
            // get existing data mappings
            var dataMappings = GetDataMappings(_rteConfiguration.SwComponentInstance.SelectMany(swcInstance => swcInstance.DataSRMapping), comSignalGroup.GetName());

            foreach (var dataInterfaceElement in interfaceElementHandler.InterfaceElements)
            {
                IDataSRMapping dataSrMapping;

                ISwComponentInstance swcInstance;

                var swcValue = dataInterfaceElement.Owner.Owner.Owner as AtomicSoftwareComponentValue;
                if (swcValue != null)
                {
                    if (!dataMappings.TryGetValue(dataInterfaceElement, out dataSrMapping))
                    {
                        swcInstance = _rteConfiguration.SwComponentInstance.FirstOrDefault(swc => swcValue.QualifiedName.FullPath.Equals(swc.SoftwareComponentInstanceRef, StringComparison.InvariantCulture));
                        if (swcInstance == null)
                        {
                            swcInstance = _rteConfiguration.SwComponentInstance.AddNew(swcValue.Name);
                            swcInstance.SoftwareComponentInstanceRef = swcValue.QualifiedName;
                        }

                        dataSrMapping = swcInstance.DataSRMapping.AddNew(null);
                        dataSrMapping.DataElementPrototypeInstanceRef = dataInterfaceElement.QualifiedName;

                        dataMappings.Add(dataInterfaceElement, dataSrMapping);
                    }

                    // The mapping is recorded before the kind check, so it survives the final
                    // cleanup even when no connection supplies a group mapping and its elements
                    // stay unchanged.
                    if (!neededDataMappings.ContainsKey(dataSrMapping))
                    {
                        neededDataMappings.Add(dataSrMapping, comSignalGroup.GetName());
                    }

                    IDataSRComplexMapping dataSrComplexMapping;
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRComplexMapping, out dataSrComplexMapping))
                    {
                        dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping = EnumDataSRKindMapping.DataSRComplexMapping;
                        dataSrComplexMapping = dataSrMapping.DataSRKindMapping.DataSRComplexMapping.AddNew(null);
                    }

                    // An externally defined connection takes precedence; otherwise the first alive
                    // connection that is not intra-ECU is used. Only a connection with a group
                    // mapping updates the element list.
                    var connectionValue = dataInterfaceElement.InvolvedExternallyDefinedInterfaceElementConnectionValue
                        ?? dataInterfaceElement.InvolvedInterfaceElementConnectionValues.AliveTargets.OfType<InterfaceElementConnectionValue>()
                            .FirstOrDefault(c => !c.IsIntraEcuConnection);

                    if ((connectionValue != null) && (connectionValue.SignalMapping is SenderReceiverToSignalGroupMappingValue))
                    {
                        var mapping = (SenderReceiverToSignalGroupMappingValue)connectionValue.SignalMapping;

                        // index is the element position in the flattened data type. It also
                        // advances over portions without a group signal (groupSignalIndex < 0), so positions
                        // stay aligned with the flat layout. For example, an array of width 3
                        // starting at GroupMappingIndex 4 consumes SignalGroupOrder[4..6] and
                        // three positions.
                        int index = 0;
                        var flatList = ComGeneratorPluginHelper.CreateFlatDataTypeList(dataInterfaceElement.DataType);
                        var addedElements = new List<IDataSRComplexElement>();

                        foreach (var flatDataType in flatList)
                        {
                            // For required elements, flat entries with a negative
                            // GroupMappingIndex are skipped without advancing index. Elements that
                            // are not required process every flat entry.
                            if (!dataInterfaceElement.IsRequired || flatDataType.GroupMappingIndex >= 0)
                            {
                                // The element's own array width overrides the width of the flat
                                // entry.
                                int? dataArrayWidth = (dataInterfaceElement.ArrayWidth != null) ? dataInterfaceElement.ArrayWidth : flatDataType.ArrayWidth;

                                // add data packing for array data types
                                // HINT: According to RTE 4.1.1 specification nested array data types are NOT allowed at all
                                // (@see RTE4.1.1 - RTE02105: Every application array type shall be a vector.)
                                // so don't need to proceed in-depth iteration
                                if (dataArrayWidth != null)
                                {
                                    // Array elements reuse an existing complex element with the
                                    // same group signal reference. A width of 0 adds nothing and
                                    // leaves index unchanged.
                                    for (int j = 0; j < dataArrayWidth.Value; j++)
                                    {
                                        int portionIndex = flatDataType.GroupMappingIndex + j;
                                        int groupSignalIndex = mapping.SignalGroupOrder[portionIndex];
                                        if (groupSignalIndex >= 0)
                                        {
                                            var groupSignalRef = groupSignals[groupSignalIndex].ToString();

                                            var complexElement = dataSrComplexMapping.DataSRComplexElement.FirstOrDefault(ce => ce.DataSRGroupSignalRef.Equals(groupSignalRef, StringComparison.InvariantCulture)) 
                                                ?? dataSrComplexMapping.DataSRComplexElement.AddNew(null);
                                            complexElement.DataSRGroupSignalRef = groupSignalRef;
                                            complexElement.ElementPosition = index;

                                            addedElements.Add(complexElement);
                                        }

                                        index++;
                                    }
                                }
                                else
                                {
                                    int portionIndex = flatDataType.GroupMappingIndex;
                                    int groupSignalIndex = mapping.SignalGroupOrder[portionIndex];

                                    if (groupSignalIndex < 0)
                                    {
                                        index++;
                                        continue;
                                    }

                                    // add data packings for base types
                                    var complexElement = dataSrComplexMapping.DataSRComplexElement.Count <= index ?
                                        dataSrComplexMapping.DataSRComplexElement.AddNew(null) : dataSrComplexMapping.DataSRComplexElement[index];
                                    // Base-type entries reuse the complex element at list position
                                    // index, or append one when the list is shorter, and overwrite
                                    // its earlier group signal reference.
                                    complexElement.DataSRGroupSignalRef = groupSignals[groupSignalIndex].ToString();
                                    complexElement.ElementPosition = index;

                                    addedElements.Add(complexElement);

                                    index++;
                                }
                            }
                        }

                        // remove existing but actually unneeded complex mappings
                        for (int i = dataSrComplexMapping.DataSRComplexElement.Count - 1; i >= 0; i--)
                        {
                            // Removes every complex element not produced in this pass, including
                            // surplus ones at the end, walking backwards so indices stay valid.
                            if (!addedElements.Contains(dataSrComplexMapping.DataSRComplexElement[i]))
                            {
                                dataSrComplexMapping.DataSRComplexElement.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows UpdateComSignal for size, default type, byte order and data-type override, with
        /// some differences. The byte length uses the data type's own array width. The invalid
        /// value is set only when the group handles invalid data by notification. The init value
        /// always comes from the portion, null included, and no update bit position is set.
        /// </summary>
        private void UpdateComGroupSignal(IComGroupSignal groupSignal, InterfaceElementHandler.SignalPortion portion, 
            bool handleInvalid)
        {
            SystemSignalValue systemSignal = portion.SystemSignal;

            groupSignal.ComBitSize = (systemSignal.Length > 0) ? systemSignal.Length : 0;

            groupSignal.ComHandleId = currentHandleId++;

            // always overwrite signal type
            if (groupSignal.ComBitSize <= 8)
            {
                groupSignal.ComSignalType = EnumComSignalType.UINT8;
            }
            else if (groupSignal.ComBitSize <= 16)
            {
                groupSignal.ComSignalType = EnumComSignalType.UINT16;
            }
            else if (groupSignal.ComBitSize <= 32)
            {
                groupSignal.ComSignalType = EnumComSignalType.UINT32;
            }
            else
            {
                groupSignal.ComSignalType = EnumComSignalType.UINT8_N;
            }

            switch (portion.PortionMapping.PackingByteOrder)
            {
                case ByteOrderEnum.BigEndian:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;
                case ByteOrderEnum.LittleEndian:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;
                default:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }

            // overwrite signal type with interface element type if wanted
            groupSignal.ComSignalLength = null;

            // ComSignalLength was cleared just above, so a group signal that is no longer UINT8_N
            // does not keep an old length.
            var dataType = portion.DataType;
            if (dataType != null)
            {
                groupSignal.ComSignalType = ConvertBaseTypeToComType(dataType);
                if (groupSignal.ComSignalType == EnumComSignalType.UINT8_N)
                {
                    groupSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType, dataType.ArrayWidth);
                }

                // special handling for base type Pointer (Rte_OpaqueAddress being MemoryCopy for AUTOSAR 4.0)
                // --> always collect bytes, increase bit size and set endianness to OPAQUE
                if (dataType.BaseType == BaseTypeEnum.Pointer)
                {
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                }
            }

            groupSignal.ComInvalidNotification = null;

            if (handleInvalid && dataType != null && dataType.InvalidValue != null)
            {
                groupSignal.ComSignalDataInvalidValue = ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling);
            }
            else
            {
                groupSignal.ComSignalDataInvalidValue = null;
            }

            groupSignal.ComSignalInitValue = portion.InitValue;

            if (portion.PortionMapping.StartPosition != null)
            {
                groupSignal.ComBitPosition = portion.PortionMapping.StartPosition.Value;
            }

            SetTransferProperty(groupSignal, portion.PortionMapping);

            groupSignal.Description = systemSignal.Description;
            groupSignal.SystemTemplateSystemSignalRef = portion.PortionMapping.QualifiedName.FullPath;
        }

        /// <summary>
        /// Resets the mode to NONE and clears every factor first, so settings from a previous run
        /// do not remain. Cyclic timing makes the mode PERIODIC with offset and period factors.
        /// Event-controlled timing then turns NONE into DIRECT and PERIODIC into MIXED and sets the
        /// repetitions and repetition period factor, so a cycle plus event triggering yields MIXED.
        /// </summary>
        private void UpdateComTxModeFalse(IComTxModeFalse txMode, TransmissionModeTiming timing)
        {
            if (txMode == null)
            {
                throw new ArgumentNullException("txMode");
            }
            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            // The timing's owner three levels up must be the signal IPDU, or the cast throws. The
            // IPDU serves only to name the source in error messages.
            var signal = (SignalIPduValue)timing.Owner.Owner.Owner;

            // SWS COM
            // COM042, COM033: Tx ModeDeclaration shall be set to FULL (if True mode is used) or NONE
            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;

            if (timing.CyclicTiming != null)
            {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;

                if (timing.CyclicTiming.TimeOffset != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimeOffset.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimeOffset.Value, ecu, "starting time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid starting time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                }

                if (timing.CyclicTiming.TimePeriod != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimePeriod.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(
                            _comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimePeriod.Value, ecu, "cyclic time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid cyclic time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                }
            }

            if (timing.EventControlledTiming != null)
            {
                switch (txMode.ComTxMode.ComTxModeMode)
                {
                    case EnumComTxModeMode.NONE:
                        txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                        break;
                    case EnumComTxModeMode.PERIODIC:
                        txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                        break;
                }

                // Repetitions are copied unconverted, so a missing count clears the value.
                txMode.ComTxMode.ComTxModeNumberOfRepetitions = timing.EventControlledTiming.NumberOfRepetitions;

                if (timing.EventControlledTiming.RepetitionPeriod != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.EventControlledTiming.RepetitionPeriod.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.EventControlledTiming.RepetitionPeriod.Value, ecu, "debounce time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid debounce time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                }
            }
        }

        /// <summary>
        /// Applies the same steps as UpdateComTxModeFalse to the true-mode container; a change to
        /// the mode rules must be made in both methods.
        /// </summary>
        private void UpdateComTxModeTrue(IComTxModeTrue txMode, TransmissionModeTiming timing)
        {
            if (txMode == null)
            {
                throw new ArgumentNullException("txMode");
            }
            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            var signal = (SignalIPduValue)timing.Owner.Owner.Owner;

            // SWS COM
            // COM043, COM034: Tx ModeDeclaration shall be set to FULL (if True mode is used) or NONE
            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;

            if (timing.CyclicTiming != null)
            {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;

                if (timing.CyclicTiming.TimeOffset != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimeOffset.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(_comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimeOffset.Value, ecu, "starting time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid starting time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                }

                if (timing.CyclicTiming.TimePeriod != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimePeriod.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(
                            _comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimePeriod.Value, ecu, "cyclic time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid cyclic time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                }
            }

            if (timing.EventControlledTiming != null)
            {
                switch (txMode.ComTxMode.ComTxModeMode)
                {
                    case EnumComTxModeMode.NONE:
                        txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                        break;
                    case EnumComTxModeMode.PERIODIC:
                        txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                        break;
                }

                txMode.ComTxMode.ComTxModeNumberOfRepetitions = timing.EventControlledTiming.NumberOfRepetitions;

                if (timing.EventControlledTiming.RepetitionPeriod != null)
                {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.EventControlledTiming.RepetitionPeriod.Value, _comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor))
                    {
                        messageWrapper.Submit(new InvalidTimingFactorErrorMessage(
                            _comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.EventControlledTiming.RepetitionPeriod.Value, ecu, "debounce time", "signal IPDU", signal));
                        throw new ComGeneratorPluginException("Invalid debounce time at signal IPDU " + signal.Name);
                    }

                    txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                }
            }
        }

        /// <summary>
        /// Rescales every stored timing factor so it keeps its duration under the new base, using
        /// factor = old base / new base. Moving from 0.01 to 0.005 gives 2, turning a timeout
        /// factor of 10 into 20. Covers signal and group timeouts, the minimum delay, and the
        /// offset, period and repetition factors of both Tx modes; null factors stay null.
        /// </summary>
        private void ChangeTimebase(double newTimebase)
        {
            double factor = _comConfiguration.ComGeneral.ComConfigurationTimeBase / newTimebase;

            _comConfiguration.ComGeneral.ComConfigurationTimeBase = newTimebase;

            foreach (IComSignal comSignal in _comConfiguration.ComConfig.ComSignal)
            {
                comSignal.ComFirstTimeoutFactor = GetNewTimingFactor(factor, comSignal.ComFirstTimeoutFactor);
                comSignal.ComTimeoutFactor = GetNewTimingFactor(factor, comSignal.ComTimeoutFactor);
            }

            foreach (IComSignalGroup comSignalGroup in _comConfiguration.ComConfig.ComSignalGroup)
            {
                comSignalGroup.ComFirstTimeoutFactor = GetNewTimingFactor(factor, comSignalGroup.ComFirstTimeoutFactor);
                comSignalGroup.ComTimeoutFactor = GetNewTimingFactor(factor, comSignalGroup.ComTimeoutFactor);
            }

            foreach (IComIPdu comIPdu in _comConfiguration.ComConfig.ComIPdu)
            {
                IComTxIPdu txPdu;
                if (ComGeneratorPluginHelper.CheckOptionalContainer(comIPdu.ComTxIPdu, out txPdu))
                {
                    txPdu.ComTxIPduMinimumDelayTimeFactor = GetNewTimingFactor(factor, txPdu.ComTxIPduMinimumDelayTimeFactor);

                    IComTxModeFalse txModeFalse;
                    if (ComGeneratorPluginHelper.CheckOptionalContainer(txPdu.ComTxModeFalse, out txModeFalse))
                    {
                        txModeFalse.ComTxMode.ComTxModeTimeOffsetFactor = GetNewTimingFactor(factor, txModeFalse.ComTxMode.ComTxModeTimeOffsetFactor);
                        txModeFalse.ComTxMode.ComTxModeTimePeriodFactor = GetNewTimingFactor(factor, txModeFalse.ComTxMode.ComTxModeTimePeriodFactor);
                        txModeFalse.ComTxMode.ComTxModeRepetitionPeriodFactor = GetNewTimingFactor(factor, txModeFalse.ComTxMode.ComTxModeRepetitionPeriodFactor);
                    }

                    IComTxModeTrue txModeTrue;
                    if (ComGeneratorPluginHelper.CheckOptionalContainer(txPdu.ComTxModeTrue, out txModeTrue))
                    {
                        txModeTrue.ComTxMode.ComTxModeTimeOffsetFactor = GetNewTimingFactor(factor, txModeTrue.ComTxMode.ComTxModeTimeOffsetFactor);
                        txModeTrue.ComTxMode.ComTxModeTimePeriodFactor = GetNewTimingFactor(factor, txModeTrue.ComTxMode.ComTxModeTimePeriodFactor);
                        txModeTrue.ComTxMode.ComTxModeRepetitionPeriodFactor = GetNewTimingFactor(factor, txModeTrue.ComTxMode.ComTxModeRepetitionPeriodFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Rounds half away from zero: a value of 5 at factor 0.5 gives 2.5, which becomes 3. A
        /// product outside the range of long makes Convert.ToInt64 throw OverflowException.
        /// </summary>
        private static long? GetNewTimingFactor(double factor, long? value)
        {
            if (value != null)
            {
                value = Convert.ToInt64(Math.Round(value.Value * factor, MidpointRounding.AwayFromZero));
            }
            return value;
        }

        /// <summary>
        /// Collects the Rte data mappings whose signal or signal-group reference ends in the given
        /// name, keyed by the interface element each resolves to. Only the part after the last
        /// slash is compared, so a reference ending in /ComSpeed matches ComSpeed, and a reference
        /// without a slash is compared whole because LastIndexOf returns -1. Mappings whose element
        /// does not resolve are skipped.
        /// </summary>
        private Dictionary<DataInterfaceElementValue, IDataSRMapping> GetDataMappings(IEnumerable<IDataSRMapping> list,
            string signalName)
        {
            var dataMappings = new Dictionary<DataInterfaceElementValue, IDataSRMapping>();

            foreach (var item in list)
            {
                IDataSRPrimitive dataSrPrimitive;
                IDataSRComplexMapping dataSrComplexMapping;
                if ((item.DataSRKindMapping.ChoiceDataSRKindMapping == EnumDataSRKindMapping.DataSRPrimitive)
                    && (ComGeneratorPluginHelper.CheckOptionalContainer(item.DataSRKindMapping.DataSRPrimitive, out dataSrPrimitive)))
                {
                    if ((dataSrPrimitive != null) && (!string.IsNullOrEmpty(dataSrPrimitive.DataSRPrimitiveSignalRef)))
                    {
                        string referenceSignalName = dataSrPrimitive.DataSRPrimitiveSignalRef.Substring(dataSrPrimitive.DataSRPrimitiveSignalRef.LastIndexOf('/') + 1);
                        if (referenceSignalName == signalName)
                        {
                            var interfaceElement = EntityImportExportBase.ResolveReference(_ecuConfiguration, item.DataElementPrototypeInstanceRef) as DataInterfaceElementValue;
                            if (interfaceElement != null)
                            {
                                dataMappings.Add(interfaceElement, item);
                            }
                        }
                    }
                }
                else if ((item.DataSRKindMapping.ChoiceDataSRKindMapping == EnumDataSRKindMapping.DataSRComplexMapping)
                    && (ComGeneratorPluginHelper.CheckOptionalContainer(item.DataSRKindMapping.DataSRComplexMapping, out dataSrComplexMapping))
                    && (dataSrComplexMapping != null) && (!string.IsNullOrEmpty(dataSrComplexMapping.DataSRSignalGroupRef)))
                {
                    string referenceSignalName = dataSrComplexMapping.DataSRSignalGroupRef.Substring(dataSrComplexMapping.DataSRSignalGroupRef.LastIndexOf('/') + 1);
                    if (referenceSignalName == signalName)
                    {
                        var interfaceElement = EntityImportExportBase.ResolveReference(_ecuConfiguration, item.DataElementPrototypeInstanceRef) as DataInterfaceElementValue;
                        if (interfaceElement != null)
                        {
                            dataMappings.Add(interfaceElement, item);
                        }
                    }
                }
            }

            return dataMappings;
        }

        /// <summary>
        /// Boolean and signed or unsigned integers of 8, 16 and 32 bits map directly. Every other
        /// base type, Pointer included, becomes UINT8_N, and the callers then size it as a byte
        /// array.
        /// </summary>
        private static EnumComSignalType ConvertBaseTypeToComType(DataTypeValue dataType)
        {
            switch(dataType.BaseType)
            {
                case BaseTypeEnum.Boolean:
                    return EnumComSignalType.BOOLEAN;
                case BaseTypeEnum.Int32:
                    return EnumComSignalType.SINT32;
                case BaseTypeEnum.Int16:
                    return EnumComSignalType.SINT16;
                case BaseTypeEnum.Int8:
                    return EnumComSignalType.SINT8;
                case BaseTypeEnum.UInt32:
                    return EnumComSignalType.UINT32;
                case BaseTypeEnum.UInt16:
                    return EnumComSignalType.UINT16;
                case BaseTypeEnum.UInt8:
                    return EnumComSignalType.UINT8;
                default:
                    return EnumComSignalType.UINT8_N;
            }
        }

        /// <summary>
        /// Transfer properties not listed clear the Com setting instead of keeping an old one.
        /// </summary>
        private static void SetTransferProperty(IComSignal comSignal, ISignalToIPduMappingValue mapping)
        {
            switch (mapping.TransferProperty)
            {
                case TransferPropertyType.Triggered:
                    comSignal.ComTransferProperty = EnumComTransferProperty.TRIGGERED;
                    break;
                case TransferPropertyType.Pending:
                    comSignal.ComTransferProperty = EnumComTransferProperty.PENDING;
                    break;
                case TransferPropertyType.TriggeredOnChange:
                    comSignal.ComTransferProperty = EnumComTransferProperty.TRIGGERED_ON_CHANGE;
                    break;
                case TransferPropertyType.TriggeredOnChangeWithoutRepetition:
                    comSignal.ComTransferProperty = EnumComTransferProperty.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION;
                    break;
                case TransferPropertyType.TriggeredWithoutRepetition:
                    comSignal.ComTransferProperty = EnumComTransferProperty.TRIGGERED_WITHOUT_REPETITION;
                    break;
                default:
                    comSignal.ComTransferProperty = null;
                    break;
            }
        }

        private static void SetTransferProperty(IComSignalGroup comSignalGroup, ISignalToIPduMappingValue mapping)
        {
            switch (mapping.TransferProperty)
            {
                case TransferPropertyType.Triggered:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.TRIGGERED;
                    break;
                case TransferPropertyType.Pending:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.PENDING;
                    break;
                case TransferPropertyType.TriggeredOnChange:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.TRIGGERED_ON_CHANGE;
                    break;
                case TransferPropertyType.TriggeredOnChangeWithoutRepetition:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION;
                    break;
                case TransferPropertyType.TriggeredWithoutRepetition:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.TRIGGERED_WITHOUT_REPETITION;
                    break;
                default:
                    comSignalGroup.ComTransferProperty = null;
                    break;
            }
        }

        /// <summary>
        /// Group signals use a different enum that accepts only Pending and TriggeredOnChange;
        /// every other transfer property, Triggered included, leaves the property null.
        /// </summary>
        private static void SetTransferProperty(IComGroupSignal comGroupSignal, ISignalToIPduMappingValue mapping)
        {
            switch (mapping.TransferProperty)
            {
                case TransferPropertyType.Pending:
                    comGroupSignal.ComTransferProperty = EnumComTransferProperty1.PENDING;
                    break;
                case TransferPropertyType.TriggeredOnChange:
                    comGroupSignal.ComTransferProperty = EnumComTransferProperty1.TRIGGERED_ON_CHANGE;
                    break;
                default:
                    comGroupSignal.ComTransferProperty = null;
                    break;
            }
        }

        /// <summary>
        /// Follows the container's PduIdRef to its target object and returns the first routing path
        /// of the requested direction whose global PDU has that object's id. A missing or
        /// unresolved reference, or no matching path, gives null.
        /// </summary>
        private IPduPath GetIPduPathOfComIPdu(EcuConfigurationContainer comIPduContainer,
            IPduDirectionType direction)
        {
            var globalPduRef = comIPduContainer.ReferenceValues.FirstOrDefault(r => r.DefinitionReference.EndsWith("PduIdRef", StringComparison.InvariantCulture));
            if ((globalPduRef == null) || (globalPduRef.ValueReference == null) || (globalPduRef.ValueReference.TargetObject == null))
            {
                return null;
            }
            return _ecuConfiguration.IPduRoutingTable.IPduPaths.FirstOrDefault(
                p => p.Direction.HasFlag(direction) && p.GlobalPdu.Id == globalPduRef.ValueReference.TargetObject.Id);
        }

        /// <summary>
        /// Looks up all routing paths for the signal IPDU and returns the first one Com may use in
        /// the given direction. As sender, the path's source must be unset or already Com; as
        /// receiver, its destinations must be unset or include Com. A missing entry, no usable path
        /// or a path without a global PDU stops generation with the same error.
        /// </summary>
        private IPduPath GetIPduPath(SignalIPduValue signalIPdu, bool isSender)
        {
            List<IPduPath> ipduPaths;
            if ((_ecuConfiguration.IPduRoutingTable.IPduPathDictionary == null) 
                || !_ecuConfiguration.IPduRoutingTable.IPduPathDictionary.TryGetValue(signalIPdu, out ipduPaths))
            {
                messageWrapper.Submit(new GlobalPduNotFoundErrorMessage(signalIPdu));
                throw new ComGeneratorPluginException("Global PDU does not exist.");
            }

            Func<IPduPath, bool> predicate;
            if (isSender)
            {
                predicate = path => (path.SourceModule == ComStackModuleType.None) || (path.SourceModule == ComStackModuleType.Com);
            }
            else
            {
                predicate = path => (path.DestModules == ComStackModuleType.None) || path.DestModules.HasFlag(ComStackModuleType.Com);
            }

            var ipduPath = ipduPaths.FirstOrDefault(predicate);
            if ((ipduPath == null) || (ipduPath.GlobalPdu == null))
            {
                messageWrapper.Submit(new GlobalPduNotFoundErrorMessage(signalIPdu));
                throw new ComGeneratorPluginException("Global PDU does not exist.");
            }
            return ipduPath;
        }
    }
}
