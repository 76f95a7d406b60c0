/*
 * Regenerates the Com module configuration of one ECU configuration from the ECU's communication
 * model. When the RTE module uses the torneTec definition, it also keeps that module's
 * sender-receiver data mappings in step with the generated Com signals. The static
 * UpdateComConfiguration creates one generator per run. The instance method calls Init, prunes
 * stale RTE mappings, rescales the time base, builds IPdu groups, and walks every sent and then
 * every received signal IPdu down to its signal groups and signals. It then exports both wrappers,
 * points routing paths and RTE references at the exported containers, and maps the Com main
 * functions to OS tasks.
 */
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin {
    using torneTec.CmnEcuConfigBaseServices;
    using torneTec.CmnEcuConfigBaseServices.Messages;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport;
    using torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport.ImportExport;
    using torneTec.SystemDesk.Entities;
    using torneTec.SystemDesk.Entities.Communication;
    using torneTec.SystemDesk.Entities.EcuConfigurations;
    using torneTec.SystemDesk.Entities.EcuConfigurations.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.Collections;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.TypedElements;
    using torneTec.SystemDesk.Entities.SoftwareSystems.Datatype;
    using torneTec.SystemDesk.Entities.SoftwareSystems.Implementation;
    using torneTec.SystemDesk.Entities.SoftwareSystems.InterfaceElements;
    using torneTec.SystemDesk.Entities.Systems;
    using torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis;
    using torneTec.SystemDesk.Entities.Topology;
    using torneTec.SystemDesk.Libraries.BSWPluginBase;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Autosar_3_0_2.Com;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
    using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Holds the state of a single generation run: a handle-ID counter, name and mapping tables,
    /// and the wrappers found by Init. The static entry points create a fresh instance each time.
    /// The instance methods other than UpdateIPduPathsAfterImport expect Init to have filled the
    /// fields first.
    /// </summary>
    public class ComGenerator_AR3_0 {
        
        /// <summary>
        /// Taken from the Com wrapper in Init. It is handed to WrapperGenerator when the RTE
        /// wrapper is built, so Init must set it before calling CreateOrGetRteConfiguration.
        /// </summary>
        internal ModuleManager moduleManager;
        
        /// <summary>
        /// The static entry sets this to ConnectionAnalyzer.AnalyzeSystem. When it stays null, the
        /// connection analysis step of the update is skipped.
        /// </summary>
        protected AnalyzeSystemDelegate connectionAnalysisMethod;
        
        /// <summary>
        /// Created at the start of the instance UpdateComConfiguration, before Init. This order
        /// matters because CreateOrGetRteConfiguration, called from Init, may already submit an
        /// error through it.
        /// </summary>
        private MessageWrapper messageWrapper;
        
        private ComConfigGenProcessBar _progressBar;
        
        /// <summary>
        /// Being static, this value is shared by every instance. The static UpdateComConfiguration
        /// sets it for the duration of one call and resets it to null afterwards. ProcessIPdu asks
        /// it about each signal IPdu, and a false answer skips that IPdu with a warning.
        /// </summary>
        protected static ValidationCallback validationCallback;
        
        private EcuConfiguration _ecuConfiguration;
        
        /// <summary>
        /// Found in Init with FirstOrDefault, so it is null when no Com module has the requested
        /// name. UpdateIPduPaths checks for null before using it.
        /// </summary>
        private ModuleConfiguration _comModuleConfiguration;
        
        private ModuleConfiguration _rteModuleConfiguration;
        
        protected ModuleConfiguration commonModuleConfiguration;
        
        private ICom _comConfiguration;
        
        /// <summary>
        /// Stays null when the ECU already has an Rte module with a definition other than
        /// /torneTec/Rte. Every RTE data-mapping step checks this field and is skipped in that
        /// case.
        /// </summary>
        private IRte _rteConfiguration;
        
        /// <summary>
        /// Obtained by an 'as' cast of the ECU configuration's owner. It is null when that owner is
        /// not an ECU instance, and later accesses to it then fail inside the guarded part of
        /// InternalUpdateComConfiguration.
        /// </summary>
        private EcuInstanceValue ecu;
        
        /// <summary>
        /// Maps each generated receive ComIPdu to the routing path it was bound to. ProcessIPdu
        /// fills it, and UpdateIPduPaths reads it after the export has created the matching
        /// containers.
        /// </summary>
        private Dictionary<IComIPdu, IPduPath> rxPduList;
        
        /// <summary>
        /// The send-side counterpart of rxPduList. Dictionary.Add would throw on a repeated
        /// ComIPdu, but ipduNames stops the same name from being processed twice.
        /// </summary>
        private Dictionary<IComIPdu, IPduPath> txPduList;
        
        /// <summary>
        /// A single counter for the whole run, starting at 0 and incremented for each received
        /// IPdu, signal group, group signal and signal. For example, a received IPdu with a
        /// two-member group and one plain signal gets 0, the group signals get 1 and 2, the group
        /// gets 3, and the signal gets 4.
        /// </summary>
        private long currentHandleId;
        
        /// <summary>
        /// Filled at the start of InternalUpdateComConfiguration from the trigger events of every
        /// runnable and wait point. CreateAndSetComNotification reads it to choose a signal's
        /// notification callback.
        /// </summary>
        private readonly Dictionary<DataInterfaceElementValue, List<torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue>> eventRelatedDataElements = new Dictionary<DataInterfaceElementValue, List<torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue>>();
        
        /// <summary>
        /// Maps each signal IPdu to the reference string of its ComIPduGroup. UpdateIPduGroup fills
        /// it, and UpdateIPdu reads it to set ComIPduGroupRef, leaving null for IPdus that belong
        /// to no group.
        /// </summary>
        private readonly Dictionary<SignalIPduValue, string> ipduToIPduGroupMappings = new Dictionary<SignalIPduValue, string>();
        
        /// <summary>
        /// Names of the ComIPdus already generated in this run. ProcessIPdu reports a second
        /// occurrence of a name as a duplicate and aborts generation.
        /// </summary>
        private readonly List<string> ipduNames = new List<string>();
        
        /// <summary>
        /// Maps each RTE data mapping that the run touched to the name of its Com signal or signal
        /// group; the first name recorded is kept. After generation, mappings not listed here are
        /// removed, and UpdateComSignalReferences rewrites the references of the listed ones.
        /// </summary>
        private readonly Dictionary<IDataSRMapping, string> neededDataMappings = new Dictionary<IDataSRMapping, string>();
        
        protected virtual string DefaultDefinitionFilename {
            get {
                return ".\\BswPlugins\\AUTOSAR_EcucParamDef_3.0.arxml";
            }
        }
        
        /// <summary>
        /// Used by CreateOrGetRteConfiguration both for a newly created Rte module and for an
        /// existing torneTec Rte module whose definition filename is empty. Being virtual, a
        /// derived generator can supply a different file.
        /// </summary>
        protected virtual string DefaultRteDefinitionFilename {
            get {
                return ".\\BswPlugins\\torneTec_Rte_3.2.arxml";
            }
        }
        
        protected virtual string DefaultDefinitionReferencePrefix {
            get {
                return "/AUTOSAR/";
            }
        }
        
        /// <summary>
        /// Binds the generator to one ECU configuration and Com wrapper. A null progress bar or
        /// null Com wrapper throws ArgumentNullException, while ecuConfiguration is checked only by
        /// the static caller. The Com wrapper must be a Module, because the cast needs it to reach
        /// the module manager.
        /// </summary>
        private void Init(EcuConfiguration ecuConfiguration, ComConfigGenProcessBar progressBar, ICom com) {
            if ((progressBar == null)) {
                throw new ArgumentNullException("progressBar");
            }
            if ((com == null)) {
                throw new ArgumentNullException("com");
            }
            this.moduleManager = ((Module)com).GetModuleManager();
            this._progressBar = progressBar;
            this._ecuConfiguration = ecuConfiguration;
            // Uses 'as', so an owner of another type leaves ecu null instead of throwing here.
            this.ecu = (((BaseElement)(ecuConfiguration)).Owner as EcuInstanceValue);
            // Must run after the two assignments above, because the RTE lookup reads
            // _ecuConfiguration and the wrapper creation passes moduleManager.
            this.CreateOrGetRteConfiguration();
            // Matches a module whose definition reference ends in "Com" and whose name equals the
            // wrapper's name, using a culture-invariant comparison. When several match, the first
            // one in module order wins.
            this._comModuleConfiguration = ecuConfiguration.Modules.FirstOrDefault(
                    (ModuleConfiguration p) => p.DefinitionReference.EndsWith("Com") 
                    && p.Name.Equals(com.GetName(), StringComparison.InvariantCulture));
            this._comConfiguration = com;
        }
        
        /// <summary>
        /// Returns silently when either argument is null. In interactive mode an overwrite warning
        /// is shown and the update runs only when the answer is Yes. Any other mode runs the update
        /// without asking. The supplied validation callback is published statically for the run and
        /// reset to null at the end.
        /// </summary>
        public static void UpdateComConfiguration(EcuConfiguration ecuConfig, ICom com, PluginMessageMode mode, ValidationCallback validate) {
            if (((ecuConfig == null) 
                        || (com == null))) {
                return;
            }
            ComGenerator_AR3_0.validationCallback = validate;
            bool interactive = false;
            bool execute = false;
            if ((mode == PluginMessageMode.Interactive)) {
                interactive = true;
                // The dialog result decides whether the update runs at all. Any answer other than
                // Yes leaves execute false, so no generator is created.
                DialogResultCode result = new OverwriteComConfigurationWarningMessage(com.GetName()).Submit().Display().DialogResult;
                if ((result == DialogResultCode.Yes)) {
                    execute = true;
                }
            }
            else {
                execute = true;
            }
            if (execute) {
                ComGenerator_AR3_0 generator = new ComGenerator_AR3_0();
                generator.connectionAnalysisMethod = new AnalyzeSystemDelegate(ConnectionAnalyzer.AnalyzeSystem);
                // The progress bar is created with a null argument, and the interactive flag picks
                // root or nested message context inside the run.
                generator.UpdateComConfiguration(interactive, ecuConfig, new ComConfigGenProcessBar(null), com);
            }
            ComGenerator_AR3_0.validationCallback = null;
        }
        
        /// <summary>
        /// Needs no Init or message wrapper, because the import path works only on the ECU
        /// configuration. The mode argument is not read here.
        /// </summary>
        public static void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfig, PluginMessageMode mode) {
            if ((ecuConfig == null)) {
                return;
            }
            ComGenerator_AR3_0 generator = new ComGenerator_AR3_0();
            generator.UpdateIPduPathsAfterImport(ecuConfig);
        }
        
        /// <summary>
        /// Runs the whole update. It sets up messages and Init, prunes stale RTE mappings, and
        /// generates. Only on success does it export the Com wrapper, link IPdu paths, rewrite and
        /// export RTE references, and map the main functions. Exceptions thrown by Init or by the
        /// post-export steps are not caught here, but the finally block still removes the message
        /// context and hides the progress bar.
        /// </summary>
        internal void UpdateComConfiguration(bool runsInteractive, EcuConfiguration ecuConfiguration, ComConfigGenProcessBar progressBar, ICom com) {
            // Records whether a message context was pushed, so that the finally block removes a
            // context only when one was actually set.
            bool setContext = false;
            try {
                this.messageWrapper = new MessageWrapper(runsInteractive);
                this.Init(ecuConfiguration, progressBar, com);
                progressBar.SetStatusText(Properties.Resources.UpdatingComConfigurationProgressBarString);
                progressBar.SetProgressBar(0);
                progressBar.Show();
                MessageHelper.SubmittedMessageAdapter created = new UpdateComStartedInfoMessage(this._comModuleConfiguration).Submit();
                // Submit can return null. In that case no context is set, and setContext stays
                // false.
                if ((created != null)) {
                    if (runsInteractive) {
                        created.SetAsRootContext();
                    }
                    else {
                        created.SetAsContext();
                    }
                    setContext = true;
                }
                // Run the connection analyze for create ValueDependencies
                if ((this.connectionAnalysisMethod != null)) {
                    // The two analysis kinds are combined as flags. This builds the value
                    // dependencies that later signal mapping lookups depend on.
                    this.connectionAnalysisMethod(ecuConfiguration.OwnerSystemValue, (ConnectionAnalyzer.AnalysisType.SignalMappingWriteAccessConnections | ConnectionAnalyzer.AnalysisType.SignalMappingExternalInterElementConnections));
                }
                // Progress reaches 5 here. InternalUpdateComConfiguration splits the remaining 95
                // points into quarters.
                progressBar.SetProgressBar(5);
                // Drops RTE data mappings whose data element reference no longer resolves, or
                // whose element is not owned three levels up by an atomic software component. The
                // loop runs backwards so that RemoveAt does not shift entries that have not been
                // visited yet.
                if ((this._rteConfiguration != null)) {
                    foreach (ISwComponentInstance swcInstance in this._rteConfiguration.SwComponentInstance) {
                        for (int i = (swcInstance.DataSRMapping.Count - 1); (i >= 0); i = (i - 1)) {
                            INamedEntity dataElementPrototypeInstance = EntityImportExportBase.ResolveReference(ecuConfiguration, swcInstance.DataSRMapping[i].DataElementPrototypeInstanceRef);
                            if (((dataElementPrototypeInstance == null) 
                                        || !(((IBaseElement)(dataElementPrototypeInstance)).Owner.Owner.Owner is torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent.AtomicSoftwareComponentValue))) {
                                swcInstance.DataSRMapping.RemoveAt(i);
                            }
                        }
                    }
                }
                // A false result means errors were already reported. The export and linking steps
                // are skipped, but the finished message is still submitted.
                bool success = this.InternalUpdateComConfiguration();
                if (success) {
                    // Must come before UpdateIPduPaths and UpdateComSignalReferences, because both
                    // look up the exported Com containers by name in _comModuleConfiguration.
                    EntityExport.Export(this._comModuleConfiguration, this._comConfiguration);
                    this.UpdateIPduPaths();
                    if ((this._rteConfiguration != null)) {
                        // Runs between the Com export and the RTE export, so that the RTE
                        // references receive the qualified names of the freshly exported Com
                        // signal containers.
                        this.UpdateComSignalReferences();
                        EntityExport.Export(this._rteModuleConfiguration, this._rteConfiguration);
                    }
                    // Maps the Com main functions to OS tasks. It can throw
                    // ComGeneratorPluginException after the exports have already happened.
                    this.UpdateComSwc();
                }
                this.messageWrapper.Submit(new UpdateComFinishedInfoMessage());
                progressBar.SetProgressBar(100);
            }
            finally {
                if (setContext) {
                    MessageForwarder.RemoveContext();
                }
                // Forces the bar to 100 even on the exception path, before hiding it.
                progressBar.SetProgressBar(100);
                progressBar.Hide();
            }
        }
        
        /// <summary>
        /// When an existing Rte module uses any definition other than /torneTec/Rte, no RTE wrapper
        /// is built and all RTE mapping work is skipped. Otherwise the wrapper is generated from
        /// the module's definition file, and any errors raise ComGeneratorFailedException. The
        /// existing module values are then imported into the wrapper.
        /// </summary>
        private void CreateOrGetRteConfiguration() {
            // Takes the first module whose definition ends in "Rte". If none exists, an RTE module
            // using the torneTec definition is created.
            this._rteModuleConfiguration = this._ecuConfiguration.Modules.FirstOrDefault(
                    (ModuleConfiguration p) => p.DefinitionReference.EndsWith("Rte"));
            if ((this._rteModuleConfiguration == null)) {
                // A new module gets the torneTec definition, the default definition file, and a
                // refinement of the standard /AUTOSAR/Rte definition.
                this._rteModuleConfiguration = this._ecuConfiguration.AddNewModuleConfiguration("/torneTec/Rte");
                this._rteModuleConfiguration.DefinitionFilename = this.DefaultRteDefinitionFilename;
                this._rteModuleConfiguration.RefinedModuleDef = "/AUTOSAR/Rte";
            }
            else if (!this._rteModuleConfiguration.DefinitionReference.Equals("/torneTec/Rte")) {
                this._rteConfiguration = null;
                return;
            }
            if (string.IsNullOrEmpty(this._rteModuleConfiguration.DefinitionFilename)) {
                this._rteModuleConfiguration.DefinitionFilename = this.DefaultRteDefinitionFilename;
            }
            List<IMessage> errorMessages;
            this._rteConfiguration = ((IRte)(WrapperGenerator.CreateNewModuleClass(this._rteModuleConfiguration.DefinitionFilename, this._rteModuleConfiguration.DefinitionReference, typeof(IRte), this.moduleManager, out errorMessages)));
            // Any error message from wrapper generation aborts the run. The exception type here is
            // not the ComGeneratorPluginException that InternalUpdateComConfiguration catches, so
            // it propagates out of Init.
            if ((errorMessages.Count > 0)) {
                this.messageWrapper.Submit(new CreateEcuCWrapperFailedErrorMessage());
                throw new ComGeneratorFailedException(Properties.Resources.UpdatingComConfigurationFailedString);
            }
            EntityImport.Import(this._rteModuleConfiguration, this._rteConfiguration, true);
        }
        
        /// <summary>
        /// Builds the Com content in stages and reports progress after each one. It returns false
        /// instead of throwing: plugin exceptions were reported by their thrower, and any other
        /// exception is reported as unhandled. Only when it succeeds are RTE data mappings outside
        /// neededDataMappings removed.
        /// </summary>
        private bool InternalUpdateComConfiguration() {
            try {
                // Integer quarter of the remaining progress. For example, starting at 5 gives (100
                // - 5) / 4 = 23, so the bar steps to 28, 51 and 74 before the caller sets 100.
                int unitProgress = ((100 - this._progressBar.Value) 
                            / 4);
                this._progressBar.SetProgressBar((unitProgress + this._progressBar.Value));
                // Bitwise OR adds Com to the routing table's used modules and keeps any module
                // flags already present.
                this._ecuConfiguration.IPduRoutingTable.UsedModules |= ComStackModuleType.Com;
                // Pre search and store of event relevant DataElements
                this.eventRelatedDataElements.Clear();
                // Cleared before the groups are rebuilt below. ipduNames and the handle counter
                // are not reset here, because each run uses a new instance.
                this.ipduToIPduGroupMappings.Clear();
                // Collects the data elements behind every trigger event of runnables and wait
                // points, so that notification callbacks can be chosen later per signal.
                foreach (torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RunnableValue runnable in this._ecuConfiguration.GetAllRunnables()) {
                    foreach(torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue triggerEvent in (runnable.TriggerEvents).AliveTargets)
                        ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(triggerEvent, this.eventRelatedDataElements);
                    foreach (torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.WaitPointValue waitingPoint in runnable.WaitPoints) {
                        foreach(torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue triggerEvent in (waitingPoint.TriggerEvents).AliveTargets)
                            ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(triggerEvent, this.eventRelatedDataElements);
                    }
                }
                // Second progress step, after the event scan and before the time base change and
                // generation.
                this._progressBar.SetProgressBar((unitProgress + this._progressBar.Value));
                // Change com timebase
                this.ChangeTimebase(this.ecu.ComProcessingPeriod);
                // Update all IPdu Groups
                using (SynchronizedContainerList<IComIPduGroup> comIPduGroups = new SynchronizedContainerList<IComIPduGroup>(this._comConfiguration.ComConfig.ComIPduGroup)) {
                    // Only alive IPdu groups of the ECU are converted, and nested groups are
                    // handled by recursion inside UpdateIPduGroup.
                    foreach(IPduGroupValue ipduGroup in (this.ecu.IPduGroups).AliveTargets)
                        UpdateIPduGroup(comIPduGroups, ipduGroup);
                }
                // prepare IPdus for processing
                List<IPduHandler> pduHandlers = new List<IPduHandler>();
                // Only connectors that have a channel and whose runtime type is a subclass of
                // CommunicationConnectorValue are used; plain base-type connectors are skipped.
                // Each one gets a handler that collects frame and IPdu ports, with true marking
                // the outgoing direction, and then collects and validates its signals.
                foreach(CommunicationConnectorValue connector in this.ecu.Connectors) {
                    if (((connector.Channel != null) 
                                && (connector.GetType() != typeof(CommunicationConnectorValue)))) {
                        IPduHandler handler = new IPduHandler(connector.Channel);
                        pduHandlers.Add(handler);
                        handler.AddIPdus(connector.IncomingFramePorts, false);
                        handler.AddIPdus(connector.OutgoingFramePorts, true);
                        handler.AddIPdus(connector.IncomingIPduPorts, false);
                        handler.AddIPdus(connector.OutgoingIPduPorts, true);
                        handler.SignalHandler.AddSignals(connector.IncomingSignalPorts);
                        handler.SignalHandler.AddSignals(connector.OutgoingSignalPorts);
                        handler.SignalHandler.Validate(this.messageWrapper);
                    }
                }
                // The warning is submitted once, however many handlers ignored a multiplexed IPdu.
                if (pduHandlers.Any(handler => handler.MultiplexedIPduIgnored)) {
                    this.messageWrapper.Submit(new MultiplexedIPduIgnoredWarningMessage());
                }
                // create name handler to validate same name of COM signal
                UniqueNameHandler nameHandler = new UniqueNameHandler(pduHandlers);
                // get signal mappings
                var signalMappings = ComGeneratorPluginHelper.GetSignalMappingsForEcu(this.ecu).ToList();
                // Both path tables are recreated per generation. The signal mappings listed just
                // above are materialised once with ToList, because they are enumerated repeatedly
                // for every signal.
                this.rxPduList = new Dictionary<IComIPdu, IPduPath>();
                this.txPduList = new Dictionary<IComIPdu, IPduPath>();
                // The three lists wrap the Com wrapper's IPdu, signal group and signal
                // collections, so that existing containers are reused by name through
                // CreateOrGetContainer.
                using (SynchronizedContainerList<IComIPdu> comIPduList = new SynchronizedContainerList<IComIPdu>(this._comConfiguration.ComConfig.ComIPdu)) {
                    using (SynchronizedContainerList<IComSignalGroup> comSignalGroupList = new SynchronizedContainerList<IComSignalGroup>(this._comConfiguration.ComConfig.ComSignalGroup)) {
                        using (SynchronizedContainerList<IComSignal> comSignalList = new SynchronizedContainerList<IComSignal>(this._comConfiguration.ComConfig.ComSignal)) {
                            // Sent IPdus are processed first, then received ones. Distinct
                            // collapses an IPdu reached through several connectors, but ipduNames
                            // spans both loops, so an IPdu name met in both directions is reported
                            // as a duplicate.
                            foreach(SignalIPduValue signalIPdu in pduHandlers.SelectMany(handler => handler.SentIPdus).Distinct())
                                this.ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, signalIPdu, true, nameHandler, signalMappings);
                            foreach(SignalIPduValue signalIPdu in pduHandlers.SelectMany(handler => handler.ReceivedIPdus).Distinct())
                                this.ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, signalIPdu, false, nameHandler, signalMappings);
                        }
                    }
                }
                this._progressBar.SetProgressBar((unitProgress + this._progressBar.Value));
                // Development error detection is switched off on every generation, whatever value
                // was there before.
                this._comConfiguration.ComGeneral.ComConfigurationUseDet = false;
                // The configuration ID is copied only when the ECU defines one; otherwise the
                // existing value stays.
                if (this.ecu.ComConfigurationId.HasValue) {
                    this._comConfiguration.ComConfig.ComConfigurationId = this.ecu.ComConfigurationId.Value;
                }
            }
            catch (ComGeneratorPluginException) {
                return false;
            }
            catch (Exception ex) {
                this.messageWrapper.Submit(new UnhandledExceptionErrorMessage(ex.Message));
                return false;
            }
            // Runs only after a successful generation, so a failed run leaves the existing RTE
            // data mappings untouched.
            if ((this._rteConfiguration != null)) {
                foreach (ISwComponentInstance swcConfiguration in this._rteConfiguration.SwComponentInstance) {
                    ComGeneratorPluginHelper.RemoveUnneededEntities(swcConfiguration.DataSRMapping, this.neededDataMappings.Keys);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Turns one signal IPdu into a ComIPdu. The callback check and the duplicate-name check
        /// come first. Then the routing path is found and marked as using Com in this direction,
        /// and the ComIPdu is created or reused by name and filled. Finally the pair is recorded
        /// for later linking.
        /// </summary>
        private void ProcessIPdu(SynchronizedContainerList<IComIPdu> comIPduList, SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList, SignalIPduValue signalIPdu, bool isSender, UniqueNameHandler nameHandler, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings) {
            if (((ComGenerator_AR3_0.validationCallback != null) 
                        && !ComGenerator_AR3_0.validationCallback(signalIPdu, true))) {
                this.messageWrapper.Submit(new SignalIPduIgnoredWarningMessage(signalIPdu));
                return;
            }
            string comIPduName = PduHelper.GetComIPduName(signalIPdu);
            // The check runs before the name is added, so the first IPdu with a given name passes
            // and any later one throws.
            if (this.ipduNames.Contains(comIPduName)) {
                this.messageWrapper.Submit(new DuplicateIPduNameErrorMessage(signalIPdu));
                throw new ComGeneratorPluginException(("Duplicate IPDU name: " + signalIPdu.Name));
            }
            this.ipduNames.Add(comIPduName);
            // GetIPduPath throws when the routing table has no suitable path for this IPdu, which
            // aborts the whole generation.
            IPduPath ipduPath = this.GetIPduPath(signalIPdu, isSender);
            if (isSender) {
                ipduPath.Direction |= IPduDirectionType.Send;
                // The source is a single module and is overwritten, while destinations are flags
                // combined with OR, so other receiving modules stay registered.
                ipduPath.SourceModule = ComStackModuleType.Com;
            }
            else {
                ipduPath.Direction |= IPduDirectionType.Receive;
                ipduPath.DestModules |= ComStackModuleType.Com;
            }
            IComIPdu comIPdu = comIPduList.CreateOrGetContainer(comIPduName);
            this.UpdateIPdu(comSignalGroupList, comSignalList, comIPdu, signalIPdu, isSender, ipduPath.GlobalPdu, nameHandler, signalMappings);
            if (isSender) {
                // Add throws on a repeated key, but the ipduNames check prevents the same ComIPdu
                // from reaching here twice.
                this.txPduList.Add(comIPdu, ipduPath);
            }
            else {
                this.rxPduList.Add(comIPdu, ipduPath);
            }
        }
        
        /// <summary>
        /// Picks the notification callbacks for a plain signal from the events behind its data
        /// elements. Event messages always get the plain callback. Other elements use their
        /// recorded events: a send-completed event gives the acknowledge callback, a received event
        /// gives the plain callback, and a receive-error event gives an error callback. Later
        /// elements and events overwrite the ComNotification set by earlier ones.
        /// </summary>
        private void CreateAndSetComNotification(IComSignal comSignal, IEnumerable<DataInterfaceElementValue> dataInterfaceElementValues) {
            if ((comSignal == null)) {
                throw new ArgumentNullException("comSignal");
            }
            if ((dataInterfaceElementValues == null)) {
                throw new ArgumentNullException("dataInterfaceElementValues");
            }
            foreach(DataInterfaceElementValue dataInterfaceElementValue in dataInterfaceElementValues) {
                if ((dataInterfaceElementValue is EventMessageValue)) {
                    comSignal.ComNotification = ("Rte_COMCbk_" 
                                + comSignal.GetName());
                }
                else {
                    List<torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue> rteEventValues;
                    if (this.eventRelatedDataElements.TryGetValue(dataInterfaceElementValue, out rteEventValues)) {
                        foreach(torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RteEventValue rteEventValue in rteEventValues) {
                            if ((rteEventValue is torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.DataSendCompletedEventValue)) {
                                comSignal.ComNotification = ("Rte_COMCbkTAck_" 
                                            + comSignal.GetName());
                            }
                            else if ((rteEventValue is torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.DataReceivedEventValue)) {
                                comSignal.ComNotification = ("Rte_COMCbk_" 
                                            + comSignal.GetName());
                            }
                            else if ((rteEventValue is torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.DataReceiveErrorEventValue)) {
                                // The error callback is set only when a timeout factor exists,
                                // which UpdateComSignal's sender or receiver step assigns from an
                                // acknowledge or alive timeout.
                                if (comSignal.ComTimeoutFactor.HasValue) {
                                    comSignal.ComErrorNotification = ("Rte_COMCbkTErr_" 
                                                + comSignal.GetName());
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// After the Com export, attaches each generated ComIPdu container to its routing path.
        /// Send paths get it as source, and receive paths get it added as a destination. Containers
        /// are matched by exact name among ComConfig's sub-containers, and ComIPdus without an
        /// exported container are left unlinked.
        /// </summary>
        private void UpdateIPduPaths() {
            if ((this._comModuleConfiguration != null)) {
                EcuConfigurationContainer comConfigContainer = this._comModuleConfiguration.Container.First(
                        (EcuConfigurationContainer c) => c.DefinitionReference.EndsWith("ComConfig", StringComparison.InvariantCulture));
                if ((comConfigContainer != null)) {
                    foreach (var kvp in this.txPduList) {
                        EcuConfigurationContainer ipduPathContainer = comConfigContainer.SubContainers.FirstOrDefault(
                                (EcuConfigurationContainer c) => (c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture) 
                                            && c.Name.Equals(kvp.Key.GetName())));
                        if ((ipduPathContainer != null)) {
                            kvp.Value.SourceIPdu = ipduPathContainer;
                        }
                    }
                    foreach (var kvp in this.rxPduList) {
                        EcuConfigurationContainer ipduPathContainer = comConfigContainer.SubContainers.FirstOrDefault(
                                (EcuConfigurationContainer c) => (c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture) 
                                            && c.Name.Equals(kvp.Key.GetName())));
                        if ((ipduPathContainer != null)) {
                            kvp.Value.AddDestinationIPdu(ipduPathContainer);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Restores routing-path links after an import, when no generation has run. Each ComIPdu
        /// container's direction parameter decides the role: "RECEIVE", compared
        /// case-insensitively, adds a destination, and any other value sets the source. A missing
        /// Com module, ComConfig container, direction parameter or matching path is skipped without
        /// error.
        /// </summary>
        protected void UpdateIPduPathsAfterImport(EcuConfiguration ecuConfiguration) {
            this._ecuConfiguration = ecuConfiguration;
            // Unlike Init, the module is matched by a case-insensitive "/Com" suffix and not by
            // name, so the first Com module of the ECU is used.
            ModuleConfiguration comModuleConfig = ecuConfiguration.Modules.FirstOrDefault(
                    (ModuleConfiguration m) => m.DefinitionReference.EndsWith("/Com", StringComparison.InvariantCultureIgnoreCase));
            if ((comModuleConfig == null)) {
                return;
            }
            EcuConfigurationContainer comConfigContainer = comModuleConfig.Container.FirstOrDefault(
                    (EcuConfigurationContainer c) => c.DefinitionReference.EndsWith("ComConfig", StringComparison.InvariantCulture));
            if ((comConfigContainer == null)) {
                return;
            }
            foreach (EcuConfigurationContainer ipduConfigContainer in comConfigContainer.SubContainers.Where(
                    (EcuConfigurationContainer c) => c.DefinitionReference.EndsWith("ComIPdu", StringComparison.InvariantCulture))) {
                ParameterValue directionParameter = ipduConfigContainer.ParameterValues.FirstOrDefault(
                        (ParameterValue p) => p.DefinitionReference.EndsWith("ComIpduDirection"));
                if ((directionParameter != null)) {
                    if (directionParameter.ValueString.Equals("RECEIVE", StringComparison.InvariantCultureIgnoreCase)) {
                        IPduPath ipduPath = this.GetIPduPathOfComIPdu(ipduConfigContainer, IPduDirectionType.Receive);
                        if ((ipduPath != null)) {
                            ipduPath.AddDestinationIPdu(ipduConfigContainer);
                        }
                    }
                    else {
                        IPduPath ipduPath = this.GetIPduPathOfComIPdu(ipduConfigContainer, IPduDirectionType.Send);
                        if ((ipduPath != null)) {
                            ipduPath.SourceIPdu = ipduConfigContainer;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Ensures the Com behaviour has Rx and Tx main-function runnables and maps them to OS
        /// tasks whose sample time equals the Com time base. An existing mapping is kept when its
        /// task only carries these main functions, in which case its sample time is overwritten, or
        /// when its sample time already matches. Otherwise an error is submitted and generation
        /// stops.
        /// </summary>
        private void UpdateComSwc() {
            // createOrGetInternalBehavior
            ImplementationEntityValue bswImplementation = BswcHelper.CreateOrGetInternalBehavior(this._comModuleConfiguration);
            // create Runnables and OS tasks and mappings
            torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.InternalBehaviourEntityValue bswInternalBehaviour = ((torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.InternalBehaviourEntityValue)(((BaseElement)(bswImplementation)).Owner));
            torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RunnableValue rx = BswcHelper.CreateOrGetRunnable(bswInternalBehaviour, "Com_MainFunctionRx");
            torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RunnableValue tx = BswcHelper.CreateOrGetRunnable(bswInternalBehaviour, "Com_MainFunctionTx");
            // The time base was already replaced by ChangeTimebase during generation, so tasks are
            // compared against the ECU's Com processing period.
            double sampleTime = this._comConfiguration.ComGeneral.ComConfigurationTimeBase;
            EcuConfigurationContainer osTaskMappingTx = BswcHelper.GetOsTaskForMainFunction(this._ecuConfiguration, tx);
            // MainFunction_Rx is mandatory so we take its mapping first
            EcuConfigurationContainer osTaskMappingRx = BswcHelper.GetOsTaskForMainFunction(this._ecuConfiguration, rx) ?? osTaskMappingTx;
            // Neither runnable is mapped, so a task named Com_MainFunctionTask is created for Rx
            // and given the Com sample time.
            if ((osTaskMappingRx == null)) {
                // Both main functions are unmapped so like to Autosar Builder the default configuration is created
                // mapping RX to task with minimum cycle time and write additional settings
                osTaskMappingRx = BswcHelper.MapMainFunctionToTask(rx, "Com_MainFunctionTask", this._ecuConfiguration, 0);
                BswcHelper.SetTaskSampleTime(osTaskMappingRx, sampleTime);
            }
            else {
                // When CheckExclusiveMapping accepts the task for these two runnables, its sample
                // time may be changed freely. Otherwise a mismatching sample time is reported as
                // an error.
                if (BswcHelper.CheckExclusiveMapping(this._ecuConfiguration, osTaskMappingRx, new torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RunnableValue[] { rx, tx })) {
                    // Both main functions are unmapped in the configuration, only when they were never mapped before
                    // so we don't destroy existing configurations. We need to overwrite the sample time though.
                    BswcHelper.SetTaskSampleTime(osTaskMappingRx, sampleTime);
                }
                else if ((BswcHelper.CompareTaskSampleTime(osTaskMappingRx, sampleTime) != 0)) {
                    this.messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(rx, osTaskMappingRx, this._ecuConfiguration));
                    throw new ComGeneratorPluginException(("Cannot map RX main function to OS task " + osTaskMappingRx.Name));
                }
            }
            if ((osTaskMappingTx == null)) {
                // An unmapped Tx main function joins the task chosen for Rx.
                BswcHelper.MapMainFunctionToTask(tx, osTaskMappingRx, 1);
            }
            else {
                // Returns right after adjusting the sample time, because an accepted task needs no
                // further comparison.
                if (BswcHelper.CheckExclusiveMapping(this._ecuConfiguration, osTaskMappingTx, new torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour.RunnableValue[] { rx, tx })) {
                    // Both main functions are unmapped in the configuration, only when they were never mapped before
                    // so we don't destroy existing configurations. We need to overwrite the sample time though.
                    BswcHelper.SetTaskSampleTime(osTaskMappingTx, sampleTime);
                    return;
                }
                if ((BswcHelper.CompareTaskSampleTime(osTaskMappingTx, sampleTime) != 0)) {
                    this.messageWrapper.Submit(new CannotCreateMainFunctionMappingErrorMessage(tx, osTaskMappingTx, this._ecuConfiguration));
                    throw new ComGeneratorPluginException(("Cannot map TX main function to OS task " + osTaskMappingTx.Name));
                }
            }
        }
        
        /// <summary>
        /// Creates or reuses the ComIPduGroup with the group's name and registers every alive IPdu
        /// of the group against its reference string. It then recurses into contained groups, whose
        /// ComIPduGroupGroupRef points back to this group. The created or reused group is returned
        /// so that the caller can link it.
        /// </summary>
        private IComIPduGroup UpdateIPduGroup(SynchronizedContainerList<IComIPduGroup> comIPduGroups, IPduGroupValue ipduGroup) {
            IComIPduGroup comIPduGroup = comIPduGroups.CreateOrGetContainer(ipduGroup.Name);
            // The group's ToString value serves as the reference string that is stored for member
            // IPdus and contained groups.
            string groupReference = comIPduGroup.ToString();
            // A group reached twice, listed and contained, registers its IPdus once.
            foreach(SignalIPduValue signalIPdu in (ipduGroup.IPdus).AliveTargets) {
                string registeredGroupReference;
                // When an IPdu is already registered to this same group, the Add is skipped, so
                // reaching a group twice adds nothing new.
                if (!this.ipduToIPduGroupMappings.TryGetValue(signalIPdu, out registeredGroupReference) || registeredGroupReference != groupReference)
                    this.ipduToIPduGroupMappings.Add(signalIPdu, groupReference);
            }
            foreach(IPduGroupValue containedGroup in (ipduGroup.ContainedIPduGroups).AliveTargets) {
                IComIPduGroup containedComIPduGroup = this.UpdateIPduGroup(comIPduGroups, containedGroup);
                containedComIPduGroup.ComIPduGroupGroupRef = groupReference;
            }
            return comIPduGroup;
        }
        
        /// <summary>
        /// Fills one ComIPdu. It sets direction-specific data, the group reference, the size and
        /// the global PDU reference. It then splits the IPdu's signal mappings into signal groups
        /// and plain signals and generates both. Mappings without a signal or system signal are
        /// dropped.
        /// </summary>
        private void UpdateIPdu(SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList, IComIPdu comIPdu, SignalIPduValue ipdu, bool isSender, EcuConfigurationContainer pdu, UniqueNameHandler nameHandler, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings) {
            comIPdu.Description = ipdu.Description;
            if (isSender) {
                this.UpdateIPduSender(comIPdu, ipdu);
            }
            else {
                comIPdu.ComIpduDirection = EnumComIpduDirection.RECEIVE;
                // A received IPdu takes its handle ID before any of its signals, so its ID is
                // lower than theirs.
                comIPdu.ComIPduRxHandleId = this.currentHandleId++;
            }
            string ipduGroupRef;
            comIPdu.ComIPduGroupRef = (this.ipduToIPduGroupMappings.TryGetValue(ipdu, out ipduGroupRef) ? ipduGroupRef : null);
            // A length below 1, including zero or negative, gives size 0.
            if ((ipdu.Length < 1)) {
                comIPdu.ComIPduSize = 0;
            }
            else {
                // Rounds up to whole groups of eight. For example, 12 gives ((12 - 1) >> 3) + 1 =
                // 2, 8 gives 1, and 9 gives 2.
                comIPdu.ComIPduSize = (((ipdu.Length - 1) >> 3) + 1);
            }
            // The global PDU of the routing path provides the reference. When it is null, the
            // reference is cleared.
            comIPdu.PduIdRef = ((string)((pdu != null ? pdu.QualifiedName : null)));
            // separate complex and primitive mappings
            var primitiveSignalMappingValues = new List<ISignalToIPduMappingValue>();
            var complexSignalMappingValues = new List<ISignalToIPduMappingValue>();
            foreach (ISignalToIPduMappingValue iSignalToIPduMapping in ipdu.SignalToPduMappings) {
                if (((iSignalToIPduMapping.Signal != null) 
                            && (iSignalToIPduMapping.Signal.SystemSignal != null))) {
                    if ((iSignalToIPduMapping.Signal.SystemSignal is SystemSignalGroupValue)) {
                        complexSignalMappingValues.Add(iSignalToIPduMapping);
                    }
                    else {
                        primitiveSignalMappingValues.Add(iSignalToIPduMapping);
                    }
                }
            }
            // create signal groups
            using (SynchronizedReferenceList comSignalGroups = new SynchronizedReferenceList(comIPdu.ComIPduSignalGroupRef)) {
                // Signal groups are handled before plain signals, because UpdateComSignalGroup
                // removes group members that have no data mapping from the primitive list. Those
                // members then do not also become standalone ComSignals.
                foreach(ISignalToIPduMappingValue complexMapping in complexSignalMappingValues) {
                    string groupMappingSignalName = ("Com" + nameHandler.GetComSignalName(complexMapping));
                    IComSignalGroup comSignalGroup = comSignalGroupList.CreateOrGetContainer(groupMappingSignalName);
                    comSignalGroups.CreateOrGetReference(comSignalGroup);
                    this.UpdateComSignalGroup(comSignalGroup, complexMapping, primitiveSignalMappingValues, isSender, signalMappings);
                }
            }
            using (SynchronizedReferenceList comSignals = new SynchronizedReferenceList(comIPdu.ComIPduSignalRef)) {
                foreach(ISignalToIPduMappingValue simpleMapping in primitiveSignalMappingValues) {
                    string mappingSignalName = ("Com" + nameHandler.GetComSignalName(simpleMapping));
                    // Each ComSignal name is "Com" plus the name handed out by the shared
                    // UniqueNameHandler, so that equal signal names across channels can be told
                    // apart.
                    IComSignal comSignal = comSignalList.CreateOrGetContainer(mappingSignalName);
                    comSignals.CreateOrGetReference(comSignal);
                    // get data elements for signal
                    List<DataInterfaceElementValue> dataInterfaceElementValues = ComGeneratorPluginHelper.GetDataElements(simpleMapping, this.ecu, signalMappings);
                    // update ComSignal changes
                    this.UpdateComSignal(comSignal, simpleMapping, dataInterfaceElementValues, signalMappings);
                    // create and set ComNotification, ComError Notification
                    if (((dataInterfaceElementValues != null) 
                                && (dataInterfaceElementValues.Count > 0))) {
                        // Runs after UpdateComSignal, so the event-based callback choice here can
                        // overwrite a notification set there.
                        this.CreateAndSetComNotification(comSignal, dataInterfaceElementValues);
                    }
                }
            }
            // Every generated IPdu is set to immediate signal processing, whatever it was before.
            comIPdu.ComIPduSignalProcessing = EnumComIPduSignalProcessing.IMMEDIATE;
        }
        
        /// <summary>
        /// Marks the ComIPdu as sent and ensures its single ComTxIPdu sub-container exists. It then
        /// copies the minimum delay as a time-base factor, the unused-area pattern, and the true
        /// and false transmission modes. An IPdu without a timing specification, or with neither
        /// mode timing, gets a warning and no transmission modes are generated.
        /// </summary>
        private void UpdateIPduSender(IComIPdu comIPdu, SignalIPduValue ipdu) {
            comIPdu.ComIpduDirection = EnumComIpduDirection.SEND;
            IComTxIPdu comIPduTx;
            if (!ComGeneratorPluginHelper.CheckOptionalContainer(comIPdu.ComTxIPdu, out comIPduTx)) {
                comIPduTx = comIPdu.ComTxIPdu.AddNew("ComTxIPdu");
            }
            long timingFactor;
            if (((ipdu.IPduTimingSpecification != null) 
                        && (ipdu.IPduTimingSpecification.MinimumDelay.HasValue && (ipdu.IPduTimingSpecification.MinimumDelay.Value > 0)))) {
                // CalculateTimingFactor fails when the delay cannot be expressed with the current
                // time base. The error names the IPdu and aborts the run.
                if (!ComGeneratorPluginHelper.CalculateTimingFactor(ipdu.IPduTimingSpecification.MinimumDelay.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                    this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, ipdu.IPduTimingSpecification.MinimumDelay.Value, this.ecu, "minimum delay", "signal IPDU", ipdu));
                    throw new ComGeneratorPluginException(("Invalid minimum delay at signal IPDU " + ipdu.Name));
                }
                comIPduTx.ComTxIPduMinimumDelayTimeFactor = timingFactor;
            }
            if ((ipdu.UnusedBitPattern.HasValue)) {
                comIPduTx.ComTxIPduUnusedAreasDefault = ipdu.UnusedBitPattern.Value;
            }
            if (((ipdu.IPduTimingSpecification != null) 
                        && (ipdu.IPduTimingSpecification.TransmissionModeDeclaration != null))) {
                if (((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming == null) 
                            && (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming == null))) {
                    this.messageWrapper.Submit(new SignalIPduWithoutTimingWarningMessage(ipdu));
                }
                // A false-mode container is kept only when the false timing has cyclic or
                // event-controlled data. Otherwise an existing one is removed at index 0.
                if (((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming != null) 
                            && ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming.CyclicTiming != null) 
                            || (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming.EventControlledTiming != null)))) {
                    IComTxModeFalse txModeFalse;
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(comIPduTx.ComTxModeFalse, out txModeFalse)) {
                        txModeFalse = comIPduTx.ComTxModeFalse.AddNew("ComTxModeFalse");
                    }
                    this.UpdateComTxModeFalse(txModeFalse, ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeFalseTiming);
                }
                else {
                    if (comIPduTx.ComTxModeFalse.Count > 0)
                        comIPduTx.ComTxModeFalse.RemoveAt(0);
                }
                // The same rule as for the false mode, applied to the true-mode timing and
                // container.
                if (((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming != null) 
                            && ((ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming.CyclicTiming != null) 
                            || (ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming.EventControlledTiming != null)))) {
                    IComTxModeTrue txModeTrue;
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(comIPduTx.ComTxModeTrue, out txModeTrue)) {
                        txModeTrue = comIPduTx.ComTxModeTrue.AddNew("ComTxModeTrue");
                    }
                    this.UpdateComTxModeTrue(txModeTrue, ipdu.IPduTimingSpecification.TransmissionModeDeclaration.TransmissionModeTrueTiming);
                }
                else {
                    if (comIPduTx.ComTxModeTrue.Count > 0)
                        comIPduTx.ComTxModeTrue.RemoveAt(0);
                }
            }
            else {
                this.messageWrapper.Submit(new SignalIPduWithoutTimingWarningMessage(ipdu));
            }
        }
        
        /// <summary>
        /// Runs after the Com export. It rewrites every needed RTE data mapping so that it points
        /// at the qualified name of the exported ComSignal or ComSignalGroup container found by
        /// name. For complex mappings, each element's group-signal reference is re-resolved inside
        /// the group's container. Mapping kinds other than primitive or complex throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void UpdateComSignalReferences() {
            EcuConfigurationContainer comConfig = this._comModuleConfiguration.Container.First(
                    (EcuConfigurationContainer container) => container.DefinitionReference.EndsWith("ComConfig"));
            foreach(var kvp in this.neededDataMappings) {
                EcuConfigurationContainer comSignalContainer = comConfig.SubContainers.FirstOrDefault(
                        (EcuConfigurationContainer container) => container.Name == kvp.Value);
                switch (kvp.Key.DataSRKindMapping.ChoiceDataSRKindMapping) {
                    case EnumDataSRKindMapping.DataSRPrimitive:
                        kvp.Key.DataSRKindMapping.DataSRPrimitive[0].DataSRPrimitiveSignalRef = ((string)(comSignalContainer.QualifiedName));
                        break;
                    case EnumDataSRKindMapping.DataSRComplexMapping:
                        kvp.Key.DataSRKindMapping.DataSRComplexMapping[0].DataSRSignalGroupRef = ((string)(comSignalContainer.QualifiedName));
                        foreach(IDataSRComplexElement dataSRComplexElement in kvp.Key.DataSRKindMapping.DataSRComplexMapping[0].DataSRComplexElement) {
                            // Only the last path segment of the stored reference is used. For
                            // example, "A/B/ComX" yields "ComX", which is then searched among the
                            // signal group's sub-containers.
                            string[] parts = dataSRComplexElement.DataSRGroupSignalRef.Split('/');
                            string groupSignalName = parts[(parts.Length - 1)];
                            EcuConfigurationContainer groupSignalContainer = comSignalContainer.SubContainers.FirstOrDefault(
                                    (EcuConfigurationContainer c) => c.Name.Equals(groupSignalName, StringComparison.InvariantCulture));
                            // An element whose group signal is not found keeps its previous
                            // reference string.
                            if ((groupSignalContainer != null)) {
                                dataSRComplexElement.DataSRGroupSignalRef = ((string)(groupSignalContainer.QualifiedName));
                            }
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        
        /// <summary>
        /// Fills one plain ComSignal. It sets size, handle ID, a size-based type, endianness, and,
        /// when data elements are mapped, data-type-based type, timeouts, notifications and init
        /// value. Positions, description, references and the RTE mapping follow. A missing ISignal
        /// throws a general Exception, which is reported as unhandled. A system signal that is not
        /// a SystemSignalValue returns before anything is set.
        /// </summary>
        private void UpdateComSignal(IComSignal comSignal, ISignalToIPduMappingValue mapping, List<DataInterfaceElementValue> dataInterfaceElementValues, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings) {
            ISignalValue iSignal = mapping.Signal;
            if ((iSignal == null)) {
                throw new Exception("ISignal not set in ISignalToIPduMapping.");
            }
            SystemSignalValue systemSignal = (iSignal.SystemSignal as SystemSignalValue);
            if ((systemSignal == null)) {
                return;
            }
            // Non-positive lengths become 0, which then selects UINT8 below.
            comSignal.ComBitSize = ((systemSignal.Length > 0) ? systemSignal.Length : 0);
            // The handle ID is taken even when no data element is mapped to the signal.
            comSignal.ComHandleId = this.currentHandleId++;
            // calculate signal type from size
            if ((comSignal.ComBitSize <= 8)) {
                // The type is first chosen from the bit size. For example, 12 bits gives UINT16
                // and 40 bits gives UINT8_N. A mapped data type overrides this later.
                comSignal.ComSignalType = EnumComSignalType.UINT8;
            }
            else if ((comSignal.ComBitSize <= 16)) {
                comSignal.ComSignalType = EnumComSignalType.UINT16;
            }
            else if ((comSignal.ComBitSize <= 32)) {
                comSignal.ComSignalType = EnumComSignalType.UINT32;
            }
            else {
                comSignal.ComSignalType = EnumComSignalType.UINT8_N;
            }
            // MSBFirst packing is big endian and MSBLast is little endian. Any other byte order is
            // treated as opaque.
            switch (mapping.PackingByteOrder) {
                case ByteOrderEnum.MSBFirst:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;
                case ByteOrderEnum.MSBLast:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;
                default:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }
            if ((dataInterfaceElementValues.Count > 0)) {
                // The handler is built from the plain signal mapping with no member mappings, and
                // it supplies timeouts, init value and invalid handling for the steps below.
                InterfaceElementHandler ieHandler = new InterfaceElementHandler(this.messageWrapper, mapping, this._ecuConfiguration, null, signalMappings);
                // Only the first data element decides type, length and invalid handling, even when
                // several elements share the signal.
                DataTypeValue dataType = dataInterfaceElementValues[0].DataType;
                if ((dataType == null)) {
                    this.messageWrapper.Submit(new PropertyNotSetErrorMessage("DataType", dataInterfaceElementValues[0]));
                    throw new ComGeneratorPluginException("Data type not set at DataInterfaceElementValue.");
                }
                // determine data type of signal
                comSignal.ComSignalType = ComGenerator_AR3_0.ConvertBaseTypeToComType(dataType);
                // Only array-like types carry an explicit length, computed from the first
                // element's array width.
                if ((comSignal.ComSignalType == EnumComSignalType.UINT8_N)) {
                    comSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType, dataInterfaceElementValues[0].ArrayWidth);
                }
                // Byte arrays are always opaque, overriding the packing byte order chosen above.
                if ((dataType.BaseType == BaseTypeEnum.A_BYTEARRAY)) {
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                }
                // reset notifications, CT/generator will set them if needed
                comSignal.ComNotification = null;
                // Notifications, timeouts and invalid handling are reset before the sender or
                // receiver step sets them again, so values from a previous run do not survive.
                comSignal.ComErrorNotification = null;
                comSignal.ComTimeoutNotification = null;
                comSignal.ComFirstTimeoutFactor = null;
                comSignal.ComTimeoutFactor = null;
                comSignal.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                comSignal.ComInvalidNotification = null;
                DataElementValue dataElement = dataInterfaceElementValues[0] as DataElementValue;
                // A required element takes the receiver path first. Only elements that are not
                // required but are provided take the sender path.
                if ((dataInterfaceElementValues[0].IsRequired)) {
                    // get "some" data element
                    this.UpdateComSignalReceiver(comSignal, dataElement, dataType, ieHandler);
                }
                else if ((dataInterfaceElementValues[0].IsProvided)) {
                    // The whole element list is passed, but the sender step uses only its first
                    // entry in error messages.
                    this.UpdateComSignalSender(comSignal, dataInterfaceElementValues, dataType, ieHandler);
                }
                // Init value and callback are applied only when the first element is a data
                // element. Without a usable init value, any old one is cleared.
                if ((dataElement != null)) {
                    long initValue;
                    if (ieHandler.TryGetInitValue(out initValue)) {
                        comSignal.ComSignalInitValue = initValue;
                    }
                    else {
                        comSignal.ComSignalInitValue = null;
                    }
                    // Sets the plain callback on top of whatever the receiver or sender step
                    // chose, when the handler reports that a Com callback is needed.
                    if (ieHandler.IsComCallbackRequired) {
                        comSignal.ComNotification = ("Rte_COMCbk_" 
                                    + comSignal.GetName());
                    }
                }
            }
            // Bit and update-bit positions are copied only when present, so absent values keep
            // what the ComSignal already had.
            if ((mapping.StartPosition.HasValue)) {
                comSignal.ComBitPosition = mapping.StartPosition.Value;
            }
            if ((mapping.UpdateIndicationBitPosition.HasValue)) {
                comSignal.ComUpdateBitPosition = mapping.UpdateIndicationBitPosition.Value;
            }
            comSignal.Description = systemSignal.Description;
            comSignal.SystemTemplateSystemSignalRef = mapping.QualifiedName.FullPath;
            // An unrecognised transfer property clears the ComSignal's transfer property to null.
            ComGenerator_AR3_0.SetTransferProperty(comSignal, mapping);
            this.UpdateComSignalMappings(comSignal, dataInterfaceElementValues);
        }
        
        /// <summary>
        /// Links the signal's data elements to RTE data mappings when the RTE configuration is
        /// active. Existing mappings already pointing at this signal are reused. Missing ones are
        /// created under the software component instance whose reference matches the owning
        /// component, and the instance itself is created when none matches. Each mapping is forced
        /// to the primitive kind and recorded as needed.
        /// </summary>
        private void UpdateComSignalMappings(IComSignal comSignal, List<DataInterfaceElementValue> dataInterfaceElementValues) {
            if (((dataInterfaceElementValues.Count > 0) 
                        && (this._rteConfiguration != null))) {
                // Collects mappings from every software component instance whose primitive signal
                // reference ends in this signal's name, keyed by the resolved data element.
                var dataMappings = this.GetDataMappings(this._rteConfiguration.SwComponentInstance.SelectMany(
                            (ISwComponentInstance swcInstance) => swcInstance.DataSRMapping), comSignal.GetName());
                foreach(DataInterfaceElementValue dataInterfaceElementValue in dataInterfaceElementValues) {
                    torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent.AtomicSoftwareComponentValue swcValue = 
                            (dataInterfaceElementValue.Owner.Owner.Owner 
                                as torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent.AtomicSoftwareComponentValue);
                    // Only elements whose owner three levels up is an atomic software component
                    // get a mapping; others are skipped.
                    if ((swcValue != null)) {
                        IDataSRMapping dataSrMapping;
                        if (!dataMappings.TryGetValue(dataInterfaceElementValue, out dataSrMapping)) {
                            ISwComponentInstance swcInstance = _rteConfiguration.SwComponentInstance.FirstOrDefault(
                                    (ISwComponentInstance swc) => swcValue.QualifiedName.FullPath.Equals(swc.SoftwareComponentInstanceRef, StringComparison.InvariantCulture));
                            if ((swcInstance == null)) {
                                swcInstance = this._rteConfiguration.SwComponentInstance.AddNew(swcValue.Name);
                                swcInstance.SoftwareComponentInstanceRef = ((string)(swcValue.QualifiedName));
                            }
                            // The new mapping has no signal reference yet.
                            // UpdateComSignalReferences fills it after the Com export.
                            dataSrMapping = swcInstance.DataSRMapping.AddNew(null);
                            dataSrMapping.DataElementPrototypeInstanceRef = ((string)(dataInterfaceElementValue.QualifiedName));
                            dataMappings.Add(dataInterfaceElementValue, dataSrMapping);
                        }
                        IDataSRPrimitive dataSRPrimitive;
                        // A mapping of another kind is switched to primitive, and an empty
                        // primitive entry is added for the later reference.
                        if (!ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRPrimitive, out dataSRPrimitive)) {
                            dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping = EnumDataSRKindMapping.DataSRPrimitive;
                            dataSrMapping.DataSRKindMapping.DataSRPrimitive.AddNew(null);
                        }
                        // The first signal that records a mapping keeps it, and later signals with
                        // the same mapping do not replace the name.
                        if (!this.neededDataMappings.ContainsKey(dataSrMapping)) {
                            this.neededDataMappings.Add(dataSrMapping, comSignal.GetName());
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets sender-side callbacks and invalid value. With a positive acknowledge timeout, it
        /// sets timeout, acknowledge and error callbacks plus first and repeated timeout factors.
        /// With zero, only the acknowledge and error callbacks are set. A negative or absent
        /// timeout adds nothing.
        /// </summary>
        private void UpdateComSignalSender(IComSignal comSignal, List<DataInterfaceElementValue> dataInterfaceElementValues, DataTypeValue dataType, InterfaceElementHandler interfaceElementHandler) {
            float ackTimeout;
            if (interfaceElementHandler.TryGetAcknowledgeTimeout(out ackTimeout)) {
                // timeout > 0 set timeout notifications and timeout timing
                if ((ackTimeout > 0)) {
                    comSignal.ComTimeoutNotification = ("Rte_COMCbkTOut_" 
                                + comSignal.GetName());
                    comSignal.ComNotification = ("Rte_COMCbkTAck_" 
                                + comSignal.GetName());
                    comSignal.ComErrorNotification = ("Rte_COMCbkTErr_" 
                                + comSignal.GetName());
                    long timingFactor;
                    // A timeout that cannot be expressed with the time base stops generation and
                    // names the first interface element in the error.
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(ackTimeout, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, ackTimeout, this.ecu, "sender acknowledgement timeout", "interface element", dataInterfaceElementValues[0]));
                        throw new ComGeneratorPluginException(("Invalid sender acknowledgement timeout at interface element " + dataInterfaceElementValues[0].Name));
                    }
                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }
                else {
                    if ((ackTimeout == 0)) {
                        comSignal.ComNotification = ("Rte_COMCbkTAck_" 
                                    + comSignal.GetName());
                        comSignal.ComErrorNotification = ("Rte_COMCbkTErr_" 
                                    + comSignal.GetName());
                    }
                }
            }
            // Starts from 0. It is replaced only when the element may be invalidated and the data
            // type defines an invalid value, which is converted through the type's scaling.
            comSignal.ComSignalDataInvalidValue = 0;
            if (interfaceElementHandler.CanInvalidate) {
                if ((dataType.InvalidValue != null)) {
                    comSignal.ComSignalDataInvalidValue = ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling);
                }
            }
        }
        
        /// <summary>
        /// Sets receiver-side callbacks, timeouts and invalid handling. A data element with an
        /// alive timeout gets timeout and plain callbacks plus timeout factors. Its invalid
        /// handling then chooses notify, none or substitute behaviour. An unknown setting throws. A
        /// receiver that is not a data element always gets the plain callback.
        /// </summary>
        private void UpdateComSignalReceiver(IComSignal comSignal, DataElementValue dataElementValue, DataTypeValue dataType, InterfaceElementHandler interfaceElementHandler) {
            if ((interfaceElementHandler.IsDataElement)) {
                float aliveTimeout;
                if (interfaceElementHandler.TryGetAliveTimeout(out aliveTimeout)) {
                    comSignal.ComTimeoutNotification = ("Rte_COMCbkTOut_" 
                                + comSignal.GetName());
                    comSignal.ComNotification = ("Rte_COMCbk_" 
                                + comSignal.GetName());
                    long timingFactor;
                    // The alive timeout must convert to a factor of the current time base;
                    // otherwise the error names the data element and the run stops.
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(aliveTimeout, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, aliveTimeout, this.ecu, "receiver alive timeout", "data element", dataElementValue));
                        throw new ComGeneratorPluginException(("Invalid receiver alive timeout at data element " + dataElementValue.Name));
                    }
                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }
                // Each branch converts the data type's invalid value through its scaling and falls
                // back to 0 when none is defined.
                switch (interfaceElementHandler.HandleInvalid) {
                    case HandleInvalidTypeEnum.Notify:
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                        comSignal.ComInvalidNotification = ("Rte_COMCbkInv_" 
                                    + comSignal.GetName());
                        // If ComDataInvalidAction=NOTIFY, ComInvalidNotification is a non-empty string and ComNotification is empty,
                        // then ComInvalidAction=NOTIFY does not have an availability (remark: since ComNotification is not empty,
                        // the Callback function will be called).
                        comSignal.ComNotification = ("Rte_COMCbk_" 
                                    + comSignal.GetName());
                        comSignal.ComSignalDataInvalidValue = ((dataType.InvalidValue != null)        ? ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling)
                                    : 0);
                        break;
                    // The invalid action stays at the NOTIFY set by UpdateComSignal, but no
                    // invalid callback is set. The plain callback is set only when never-received
                    // handling is enabled.
                    case HandleInvalidTypeEnum.NotSpecified:
                    case HandleInvalidTypeEnum.None:
                        comSignal.ComSignalDataInvalidValue = ((dataType.InvalidValue != null)        ? ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling)
                                    : 0);
                        if (interfaceElementHandler.HandleNeverReceived) {
                            comSignal.ComNotification = ("Rte_COMCbk_" 
                                        + comSignal.GetName());
                        }
                        break;
                    case HandleInvalidTypeEnum.Substitute:
                        // Substitution replaces invalid data with the invalid value, so no invalid
                        // callback is used.
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                        comSignal.ComInvalidNotification = null;
                        comSignal.ComSignalDataInvalidValue = ((dataType.InvalidValue != null)        ? ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling)
                                    : 0);
                        if (interfaceElementHandler.HandleNeverReceived) {
                            // If ComDataInvalidAction=REPLACE, ComNotification must be filled because that is the only way for RTE
                            // to determine the invalid value.
                            comSignal.ComNotification = ("Rte_COMCbk_" 
                                        + comSignal.GetName());
                        }
                        break;
                    default:
                        throw new ComGeneratorPluginException("Unknown HandleInvalidTypeEnum");
                }
            }
            else {
                // Event Messages usually do not have a handleInvalid attribute
                comSignal.ComNotification = ("Rte_COMCbk_" 
                            + comSignal.GetName());
            }
        }
        
        /// <summary>
        /// Fills one ComSignalGroup from a group mapping. Each signal portion becomes a
        /// ComGroupSignal named "Com" plus the portion mapping's name. The group's bit size is the
        /// sum of portion lengths, and its position is the smallest portion start. Group signals
        /// take handle IDs before the group does, and notifications and RTE mappings are added when
        /// interface elements are mapped.
        /// </summary>
        private void UpdateComSignalGroup(IComSignalGroup comSignalGroup, ISignalToIPduMappingValue groupMapping, IList<ISignalToIPduMappingValue> simpleMappings, bool isSender, IEnumerable<SenderReceiverToSignalMappingValue> signalMappings) {
            InterfaceElementHandler ieHandler = new InterfaceElementHandler(this.messageWrapper, groupMapping, this._ecuConfiguration, simpleMappings, signalMappings);
            // Reset before summing. For example, portions of 4 and 12 bits give a group size of
            // 16.
            comSignalGroup.ComBitSize = 0;
            // init group signal positions with max possible number (mapping arrays are getting 
            // smaller and never higher)
            long comGroupSignalStartPosition = long.MaxValue;
            // Keeps the group signals in portion order. UpdateComplexComSignalMappings indexes
            // into this list through SignalGroupOrder, so the order must match the portion order.
            var comGroupSignals = new List<IComGroupSignal>();
            using (SynchronizedContainerList<IComGroupSignal> comGroupSignalList = new SynchronizedContainerList<IComGroupSignal>(comSignalGroup.ComGroupSignal)) {
                foreach (InterfaceElementHandler.SignalPortion portion in ieHandler.SignalPortions) {
                    string signalName = ("Com" + portion.PortionMapping.Name);
                    // maybe rename signal, but that is not possible to do in model easily and
                    // it is a special case for handling signal groups
                    var comGroupSignal = comGroupSignalList.CreateOrGetContainer(signalName);
                    comGroupSignals.Add(comGroupSignal);
                    // Group signals receive an invalid value only when the group's invalid
                    // handling is Notify.
                    this.UpdateComGroupSignal(comGroupSignal, portion, ieHandler.HandleInvalid == HandleInvalidTypeEnum.Notify);
                    comSignalGroup.ComBitSize += portion.SystemSignal.Length;
                    // Portions without a start position do not take part. For example, starts 16,
                    // 8 and none give 8.
                    if (portion.PortionMapping.StartPosition.HasValue
                        && portion.PortionMapping.StartPosition.Value < comGroupSignalStartPosition) {
                        comGroupSignalStartPosition = portion.PortionMapping.StartPosition.Value;
                    }
                    // remove unnecessary signal mappings
                    if (!ComGeneratorPluginHelper.GetSignalMappings(portion.PortionMapping, this.ecu, signalMappings).Any()) {
                        // Removes from the shared primitive list any member that has no signal
                        // mapping, so that UpdateIPdu does not also create a standalone ComSignal
                        // for it. Members that are mapped stay in the list.
                        simpleMappings.Remove(portion.PortionMapping);
                    }
                }
            }
            comSignalGroup.Description = groupMapping.Signal.SystemSignal.Description;
            // When no portion had a start position, the sentinel stays at long.MaxValue and the
            // group position becomes 0.
            comSignalGroup.ComBitPosition = ((comGroupSignalStartPosition == 
                            long.MaxValue)        ? 0
                        : comGroupSignalStartPosition);
            // Copies the nullable update-bit position directly, so an absent value clears any
            // previous one.
            comSignalGroup.ComUpdateBitPosition = groupMapping.UpdateIndicationBitPosition;
            comSignalGroup.SystemTemplateSignalGroupRef = groupMapping.QualifiedName.FullPath;
            ComGenerator_AR3_0.SetTransferProperty(comSignalGroup, groupMapping);
            comSignalGroup.ComHandleId = this.currentHandleId++;
            // Invalid action and invalid callback are reset here.
            // SetGroupPropertiesFromInterfaceElements may set them again when the group is mapped.
            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
            comSignalGroup.ComInvalidNotification = null;
            // deal with signal group notifications
            if (ieHandler.IsMapped) {
                // Notification properties are set only when the handler found interface elements
                // mapped to the group.
                this.SetGroupPropertiesFromInterfaceElements(comSignalGroup, ieHandler, isSender);
            }
            // deal with complex references if operating mode is enabled
            if (ieHandler.IsMapped && (this._rteConfiguration != null)) {
                // Complex RTE mappings need both mapped interface elements and an active RTE
                // configuration.
                this.UpdateComplexComSignalMappings(comSignalGroup, comGroupSignals, ieHandler);
            }
        }
        
        /// <summary>
        /// Applies the same notification and timeout rules as the plain sender and receiver steps
        /// to a signal group, naming the first interface element in errors. For the None and
        /// Substitute cases, the plain callback depends on IsComCallbackRequired, not on
        /// never-received handling. No invalid value is set on the group itself, because group
        /// signals carry it.
        /// </summary>
        private void SetGroupPropertiesFromInterfaceElements(IComSignalGroup comSignalGroup, InterfaceElementHandler interfaceElementHandler, bool isSender) {
            if (isSender) {
                float ackTimeout;
                if (interfaceElementHandler.TryGetAcknowledgeTimeout(out ackTimeout)) {
                    // timeout > 0 set timeout notifications and timeout timing
                    if ((ackTimeout > 0)) {
                        comSignalGroup.ComTimeoutNotification = ("Rte_COMCbkTOut_" 
                                    + comSignalGroup.GetName());
                        comSignalGroup.ComNotification = ("Rte_COMCbkTAck_" 
                                    + comSignalGroup.GetName());
                        comSignalGroup.ComErrorNotification = ("Rte_COMCbkTErr_" 
                                    + comSignalGroup.GetName());
                        long timingFactor;
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(ackTimeout, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                            this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, ackTimeout, this.ecu, "sender acknowledgement timeout", "interface element", interfaceElementHandler.InterfaceElements.First()));
                            throw new ComGeneratorPluginException(("Invalid sender acknowledgement timeout at interface element " + interfaceElementHandler.InterfaceElements.First().Name));
                        }
                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                    }
                    else {
                        if ((ackTimeout == 0)) {
                            comSignalGroup.ComNotification = ("Rte_COMCbkTAck_" 
                                        + comSignalGroup.GetName());
                            comSignalGroup.ComErrorNotification = ("Rte_COMCbkTErr_" 
                                        + comSignalGroup.GetName());
                        }
                    }
                }
            }
            else {
                // Only data elements take the timeout and invalid-handling path. Other receivers
                // always get the plain callback in the else branch.
                if ((interfaceElementHandler.IsDataElement)) {
                    float aliveTimeout;
                    if (interfaceElementHandler.TryGetAliveTimeout(out aliveTimeout)) {
                        comSignalGroup.ComTimeoutNotification = ("Rte_COMCbkTOut_" 
                                    + comSignalGroup.GetName());
                        comSignalGroup.ComNotification = ("Rte_COMCbk_" 
                                    + comSignalGroup.GetName());
                        long timingFactor;
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(aliveTimeout, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                            this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, aliveTimeout, this.ecu, "receiver alive timeout", "data element", interfaceElementHandler.InterfaceElements.First()));
                            throw new ComGeneratorPluginException(("Invalid receiver alive timeout at data element " + interfaceElementHandler.InterfaceElements.First().Name));
                        }
                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                    }
                    switch (interfaceElementHandler.HandleInvalid) {
                        case HandleInvalidTypeEnum.Notify:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                            comSignalGroup.ComInvalidNotification = ("Rte_COMCbkInv_" 
                                        + comSignalGroup.GetName());
                            // If ComDataInvalidAction=NOTIFY, ComInvalidNotification is a non-empty string and ComNotification is empty,
                            // then ComInvalidAction=NOTIFY does not have an availability (remark: since ComNotification is not empty,
                            // the Callback function will be called).
                            comSignalGroup.ComNotification = ("Rte_COMCbk_" 
                                        + comSignalGroup.GetName());
                            break;
                        case HandleInvalidTypeEnum.NotSpecified:
                        case HandleInvalidTypeEnum.None:
                            if (interfaceElementHandler.IsComCallbackRequired) {
                                comSignalGroup.ComNotification = ("Rte_COMCbk_" 
                                            + comSignalGroup.GetName());
                            }
                            break;
                        case HandleInvalidTypeEnum.Substitute:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                            comSignalGroup.ComInvalidNotification = null;
                            if (interfaceElementHandler.IsComCallbackRequired) {
                                comSignalGroup.ComNotification = ("Rte_COMCbk_" 
                                            + comSignalGroup.GetName());
                            }
                            break;
                        default:
                            throw new ComGeneratorPluginException("Unknown HandleInvalidTypeEnum");
                    }
                }
                else {
                    // Event Messages usually have do not have a handleInvalid attribute, however they may have multiple 
                    // signals to map and thus are treated as if they have one.
                    comSignalGroup.ComNotification = ("Rte_COMCbk_" 
                                + comSignalGroup.GetName());
                }
            }
        }
        
        /// <summary>
        /// Links each interface element of a mapped signal group to an RTE complex data mapping.
        /// Existing mappings are reused and missing ones are created. The mapping is recorded as
        /// needed and switched to the complex kind. When the element's inter-ECU connection carries
        /// a signal-group mapping, the element's flattened data type positions are matched to group
        /// signals, and stale complex elements are removed afterwards.
        /// </summary>
        private void UpdateComplexComSignalMappings(IComSignalGroup comSignalGroup, List<IComGroupSignal> groupSignals, InterfaceElementHandler interfaceElementHandler) {
            var dataMappings = this.GetDataMappings(this._rteConfiguration.SwComponentInstance.SelectMany(
                        (ISwComponentInstance swcInstance) => swcInstance.DataSRMapping), comSignalGroup.GetName());
            foreach(DataInterfaceElementValue dataInterfaceElementValue in interfaceElementHandler.InterfaceElements) {
                torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent.AtomicSoftwareComponentValue swcValue = 
                        (dataInterfaceElementValue.Owner.Owner.Owner 
                            as torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent.AtomicSoftwareComponentValue);
                // Elements not owned three levels up by an atomic software component get no
                // mapping.
                if ((swcValue != null)) {
                    IDataSRMapping dataSrMapping;
                    if (!dataMappings.TryGetValue(dataInterfaceElementValue, out dataSrMapping)) {
                        ISwComponentInstance swcInstance = this._rteConfiguration.SwComponentInstance.FirstOrDefault(
                                (ISwComponentInstance swc) => swcValue.QualifiedName.FullPath.Equals(swc.SoftwareComponentInstanceRef, StringComparison.InvariantCulture));
                        if ((swcInstance == null)) {
                            swcInstance = this._rteConfiguration.SwComponentInstance.AddNew(swcValue.Name);
                            swcInstance.SoftwareComponentInstanceRef = ((string)(swcValue.QualifiedName));
                        }
                        dataSrMapping = swcInstance.DataSRMapping.AddNew(null);
                        dataSrMapping.DataElementPrototypeInstanceRef = ((string)(dataInterfaceElementValue.QualifiedName));
                        dataMappings.Add(dataInterfaceElementValue, dataSrMapping);
                    }
                    // if the signal group is used in this data element, we want to save this mapping.
                    if (!this.neededDataMappings.ContainsKey(dataSrMapping)) {
                        // The mapping is recorded as needed before its kind is checked, so it
                        // survives the cleanup even when no connection is found below.
                        this.neededDataMappings.Add(dataSrMapping, comSignalGroup.GetName());
                    }
                    IDataSRComplexMapping dataSRComplexMapping;
                    // A mapping of another kind is switched to complex, and a new complex entry is
                    // added.
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRComplexMapping, out dataSRComplexMapping)) {
                        dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping = EnumDataSRKindMapping.DataSRComplexMapping;
                        dataSRComplexMapping = dataSrMapping.DataSRKindMapping.DataSRComplexMapping.AddNew(null);
                    }
                    // fill data mapping
                    InterfaceElementConnectionValue relevantConnection = (dataInterfaceElementValue.InvolvedExternallyDefinedInterfaceElementConnectionValue 
                                ?? dataInterfaceElementValue.InvolvedInterfaceElementConnectionValues.AliveTargets.OfType<InterfaceElementConnectionValue>().FirstOrDefault(c => 
                                    !c.IsIntraEcuConnection));
                    // Prefers the externally defined connection, otherwise the first alive
                    // connection that is not within one ECU. Without one, the complex entry is
                    // kept but its elements are left unchanged.
                    if (relevantConnection != null) {
                        SenderReceiverToSignalGroupMappingValue mappingValue = (relevantConnection.SignalMapping 
                                    as SenderReceiverToSignalGroupMappingValue);
                        if ((mappingValue != null)) {
                            int elementPosition = 0;
                            // Walks the data type flattened into a list. Each entry's
                            // GroupMappingIndex is its starting slot in SignalGroupOrder.
                            List<DataTypeValue> allFlatDataTypes = ComGeneratorPluginHelper.CreateFlatDataTypeList(dataInterfaceElementValue.DataType);
                            // use a new list because we want remove unneeded data element from iterating data element
                            List<IDataSRComplexElement> newDataSRComplexElements = new List<IDataSRComplexElement>();
                            foreach(DataTypeValue dataType in allFlatDataTypes) {
                                // For required elements, entries with a negative group mapping
                                // index are skipped without advancing elementPosition.
                                if (dataInterfaceElementValue.IsRequired && (dataType.GroupMappingIndex < 0)) {
                                    continue;
                                }
                                // The element's own array width takes precedence over the data
                                // type's.
                                int? arrayWidth = (dataInterfaceElementValue.ArrayWidth ?? dataType.ArrayWidth);
                                // for arrays, we must check SignalGroupOrder for every element
                                if (arrayWidth.HasValue) {
                                    // Worked example: flat types A at index 0 and B at index 1
                                    // with width 2, and SignalGroupOrder [1, -1, 0]. A gets
                                    // position 0 referring to groupSignals[1]. B's first slot is
                                    // -1 and is skipped, and B's second slot gets position 2
                                    // referring to groupSignals[0].
                                    for (int i = 0; (i < arrayWidth); i = (i + 1)) {
                                        int arrayPositionIndex = (dataType.GroupMappingIndex + i);
                                        // SignalGroupOrder is indexed by the flat position, which
                                        // is the element's group mapping index plus its array
                                        // offset. A negative entry means that position has no
                                        // group signal, but elementPosition still advances so later
                                        // element positions stay aligned.
                                        int groupSignalIndex = mappingValue.SignalGroupOrder[arrayPositionIndex];
                                        if ((groupSignalIndex >= 0)) {
                                            string groupSignalRefString = groupSignals[groupSignalIndex].ToString();
                                            // In the array branch, an existing element is reused
                                            // when its reference string matches; otherwise a new
                                            // one is added.
                                            IDataSRComplexElement element = (dataSRComplexMapping.DataSRComplexElement.FirstOrDefault(ce => ce.DataSRGroupSignalRef.Equals(groupSignalRefString, StringComparison.InvariantCulture))
                                                        ?? dataSRComplexMapping.DataSRComplexElement.AddNew(null));
                                            element.DataSRGroupSignalRef = groupSignalRefString;
                                            element.ElementPosition = elementPosition;
                                            newDataSRComplexElements.Add(element);
                                        }
                                        elementPosition = (elementPosition + 1);
                                    }
                                }
                                else {
                                    // In the scalar branch, an existing element is reused by its
                                    // index position and not by its reference.
                                    int arrayPositionIndex = dataType.GroupMappingIndex;
                                    int groupSignalIndex = mappingValue.SignalGroupOrder[arrayPositionIndex];
                                    if ((groupSignalIndex < 0)) {
                                        elementPosition = (elementPosition + 1);
                                        continue;
                                    }
                                    // When fewer elements exist than the current position, a new
                                    // element is appended. Its index may then differ from
                                    // elementPosition, but the stored position is still
                                    // elementPosition.
                                    IDataSRComplexElement element = ((dataSRComplexMapping.DataSRComplexElement.Count > elementPosition)                                 ? dataSRComplexMapping.DataSRComplexElement[elementPosition]
                                                : dataSRComplexMapping.DataSRComplexElement.AddNew(null));
                                    element.DataSRGroupSignalRef = groupSignals[groupSignalIndex].ToString();
                                    element.ElementPosition = elementPosition;
                                    // save index for deleting all further elements (they are not needed)
                                    newDataSRComplexElements.Add(element);
                                    elementPosition = (elementPosition + 1);
                                }
                            }
                            // Removes, iterating backwards, every complex element not produced in
                            // this pass, so that shrinking types or reordered groups leave no
                            // stale entries.
                            for (int i = (dataSRComplexMapping.DataSRComplexElement.Count - 1); (i >= 0); i = (i - 1)) {
                                if (!newDataSRComplexElements.Contains(dataSRComplexMapping.DataSRComplexElement[i])) {
                                    dataSRComplexMapping.DataSRComplexElement.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills one ComGroupSignal from a signal portion. Size, handle ID, size-based type and
        /// endianness come first. A portion data type can then override type, length and
        /// endianness. The invalid value, init value, bit position, description and system signal
        /// reference follow.
        /// </summary>
        private void UpdateComGroupSignal(IComGroupSignal groupSignal, InterfaceElementHandler.SignalPortion portion, bool handleInvalid) {
            // get general signal configuration 
            SystemSignalValue systemSignal = portion.SystemSignal;
            // A non-positive length becomes 0, which selects UINT8 below. For example, 20 bits
            // gives UINT32.
            groupSignal.ComBitSize = ((systemSignal.Length > 0) ? systemSignal.Length : 0);
            groupSignal.ComHandleId = this.currentHandleId++;
            // calculate signal type from size
            if ((groupSignal.ComBitSize <= 8)) {
                groupSignal.ComSignalType = EnumComSignalType.UINT8;
            }
            else if ((groupSignal.ComBitSize <= 16)) {
                groupSignal.ComSignalType = EnumComSignalType.UINT16;
            }
            else if ((groupSignal.ComBitSize <= 32)) {
                groupSignal.ComSignalType = EnumComSignalType.UINT32;
            }
            else {
                groupSignal.ComSignalType = EnumComSignalType.UINT8_N;
            }
            switch (portion.PortionMapping.PackingByteOrder) {
                case ByteOrderEnum.MSBFirst:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;
                case ByteOrderEnum.MSBLast:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;
                default:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }
            // The length is cleared first, so only array-like types keep an explicit length after
            // the data-type step.
            groupSignal.ComSignalLength = null;
            DataTypeValue dataType = portion.DataType;
            if ((dataType != null)) {
                // determine data type of signal
                groupSignal.ComSignalType = ComGenerator_AR3_0.ConvertBaseTypeToComType(dataType);
                if ((groupSignal.ComSignalType == EnumComSignalType.UINT8_N)) {
                    groupSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType, dataType.ArrayWidth);
                }
                if ((dataType.BaseType == BaseTypeEnum.A_BYTEARRAY)) {
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                }
            }
            // always set because group signal behaves different from signals
            groupSignal.ComInvalidNotification = null;
            // handleInvalid must be true and the data type must define an invalid value; otherwise
            // the value is 0. Without a data type, the existing value is left unchanged.
            if ((dataType != null)) {
                groupSignal.ComSignalDataInvalidValue = (handleInvalid && dataType.InvalidValue.HasValue
                            ? ComGeneratorPluginHelper.ConvertToInternalValue(dataType.InvalidValue.Value, dataType.Scaling)
                            : 0);
            }
            // The portion's init value is copied as is, including null.
            groupSignal.ComSignalInitValue = portion.InitValue;
            if ((portion.PortionMapping.StartPosition != null)) {
                groupSignal.ComBitPosition = portion.PortionMapping.StartPosition.Value;
            }
            groupSignal.Description = systemSignal.Description;
            groupSignal.SystemTemplateSystemSignalRef = portion.PortionMapping.QualifiedName.FullPath;
        }
        
        /// <summary>
        /// Rebuilds the false transmission mode from scratch. All fields are cleared, cyclic timing
        /// makes it PERIODIC with offset and period factors, and event-controlled timing makes it
        /// DIRECT or upgrades PERIODIC to MIXED, with repetitions and repetition-period factor. For
        /// example, cyclic only gives PERIODIC, event only gives DIRECT, and both give MIXED.
        /// </summary>
        private void UpdateComTxModeFalse(IComTxModeFalse txMode, TransmissionModeTiming timing) {
            if ((txMode == null)) {
                throw new ArgumentNullException("txMode");
            }
            if ((timing == null)) {
                throw new ArgumentNullException("timing");
            }
            // The signal IPdu is reached three owners up from the timing and is used only in error
            // messages. The cast throws when that owner is not a signal IPdu.
            SignalIPduValue signalIPdu = ((SignalIPduValue)(timing.Owner.Owner.Owner));
            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;
            if ((timing.CyclicTiming != null)) {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;
                if ((timing.CyclicTiming.TimeOffset != null)) {
                    long timingFactor;
                    // Each time value must convert to a whole factor of the current time base;
                    // otherwise the error names the IPdu and the quantity, and generation stops.
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimeOffset.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimeOffset.Value, this.ecu, "starting time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid starting time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                }
                if ((timing.CyclicTiming.TimePeriod != null)) {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimePeriod.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimePeriod.Value, this.ecu, "cyclic time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid cyclic time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                }
            }
            if ((timing.EventControlledTiming != null)) {
                if ((txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.NONE)) {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                }
                else if ((txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.PERIODIC)) {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                }
                // The repetition count is copied as is, including null, while the repetition
                // period is converted to a factor.
                txMode.ComTxMode.ComTxModeNumberOfRepetitions = timing.EventControlledTiming.NumberOfRepetitions;
                if ((timing.EventControlledTiming.RepetitionPeriod != null)) {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.EventControlledTiming.RepetitionPeriod.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.EventControlledTiming.RepetitionPeriod.Value, this.ecu, "debounce time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid debounce time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                }
            }
        }
        
        /// <summary>
        /// Performs the same reset and cyclic or event-controlled steps as UpdateComTxModeFalse,
        /// applied to the true-mode container with the true-mode timing.
        /// </summary>
        private void UpdateComTxModeTrue(IComTxModeTrue txMode, TransmissionModeTiming timing) {
            if ((txMode == null)) {
                throw new ArgumentNullException("txMode");
            }
            if ((timing == null)) {
                throw new ArgumentNullException("timing");
            }
            // As in the false mode, the owning IPdu is used only to name it in errors.
            SignalIPduValue signalIPdu = ((SignalIPduValue)(timing.Owner.Owner.Owner));
            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;
            if ((timing.CyclicTiming != null)) {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;
                if ((timing.CyclicTiming.TimeOffset != null)) {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimeOffset.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimeOffset.Value, this.ecu, "starting time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid starting time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                }
                if ((timing.CyclicTiming.TimePeriod != null)) {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.CyclicTiming.TimePeriod.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.CyclicTiming.TimePeriod.Value, this.ecu, "cyclic time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid cyclic time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                }
            }
            if ((timing.EventControlledTiming != null)) {
                if ((txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.NONE)) {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                }
                else if ((txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.PERIODIC)) {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                }
                txMode.ComTxMode.ComTxModeNumberOfRepetitions = timing.EventControlledTiming.NumberOfRepetitions;
                if ((timing.EventControlledTiming.RepetitionPeriod != null)) {
                    long timingFactor;
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timing.EventControlledTiming.RepetitionPeriod.Value, this._comConfiguration.ComGeneral.ComConfigurationTimeBase, out timingFactor)) {
                        this.messageWrapper.Submit(new InvalidTimingFactorErrorMessage(this._comConfiguration.ComGeneral.ComConfigurationTimeBase, timing.EventControlledTiming.RepetitionPeriod.Value, this.ecu, "debounce time", "signal IPDU", signalIPdu));
                        throw new ComGeneratorPluginException(("Invalid debounce time at signal IPDU " + signalIPdu.Name));
                    }
                    txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                }
            }
        }
        
        /// <summary>
        /// Replaces the Com time base and rescales the stored timing factors of every signal,
        /// signal group and transmit IPdu by old base divided by new base. This keeps their
        /// absolute times. For example, going from 0.01 to 0.005 gives factor 2, so a timeout
        /// factor of 10 becomes 20. A zero new base makes the factor infinite, and rescaling any
        /// stored factor then throws OverflowException.
        /// </summary>
        private void ChangeTimebase(double newTimebase) {
            // the times in ComConfiguration have to be recalculated with a factor
            double factor = (this._comConfiguration.ComGeneral.ComConfigurationTimeBase / newTimebase);
            // The new base is stored before generation continues, so every CalculateTimingFactor
            // call afterwards uses it.
            this._comConfiguration.ComGeneral.ComConfigurationTimeBase = newTimebase;
            // update all ComSignals
            foreach (IComSignal comSignal in this._comConfiguration.ComConfig.ComSignal) {
                comSignal.ComFirstTimeoutFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comSignal.ComFirstTimeoutFactor);
                comSignal.ComTimeoutFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comSignal.ComTimeoutFactor);
            }
            // update all ComSignalGroups
            foreach (IComSignalGroup comSignalGroup in this._comConfiguration.ComConfig.ComSignalGroup) {
                comSignalGroup.ComFirstTimeoutFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comSignalGroup.ComFirstTimeoutFactor);
                comSignalGroup.ComTimeoutFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comSignalGroup.ComTimeoutFactor);
            }
            // update all ComIPdus
            foreach (IComIPdu comIPdu in this._comConfiguration.ComConfig.ComIPdu) {
                IComTxIPdu comTxIPdu;
                // Only IPdus that already have a transmit sub-container are rescaled. Received
                // IPdus carry no such factors.
                if (ComGeneratorPluginHelper.CheckOptionalContainer(comIPdu.ComTxIPdu, out comTxIPdu)) {
                    comTxIPdu.ComTxIPduMinimumDelayTimeFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxIPdu.ComTxIPduMinimumDelayTimeFactor);
                    IComTxModeFalse comTxModeFalse;
                    if (ComGeneratorPluginHelper.CheckOptionalContainer(comTxIPdu.ComTxModeFalse, out comTxModeFalse)) {
                        comTxModeFalse.ComTxMode.ComTxModeTimeOffsetFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeFalse.ComTxMode.ComTxModeTimeOffsetFactor);
                        comTxModeFalse.ComTxMode.ComTxModeTimePeriodFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeFalse.ComTxMode.ComTxModeTimePeriodFactor);
                        comTxModeFalse.ComTxMode.ComTxModeRepetitionPeriodFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeFalse.ComTxMode.ComTxModeRepetitionPeriodFactor);
                    }
                    IComTxModeTrue comTxModeTrue;
                    if (ComGeneratorPluginHelper.CheckOptionalContainer(comTxIPdu.ComTxModeTrue, out comTxModeTrue)) {
                        comTxModeTrue.ComTxMode.ComTxModeTimeOffsetFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeTrue.ComTxMode.ComTxModeTimeOffsetFactor);
                        comTxModeTrue.ComTxMode.ComTxModeTimePeriodFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeTrue.ComTxMode.ComTxModeTimePeriodFactor);
                        comTxModeTrue.ComTxMode.ComTxModeRepetitionPeriodFactor = ComGenerator_AR3_0.GetNewTimingFactor(factor, comTxModeTrue.ComTxMode.ComTxModeRepetitionPeriodFactor);
                    }
                }
            }
        }
        
        /// <summary>
        /// Null stays null. Other values are multiplied and rounded with halves going away from
        /// zero. For example, 3 times 0.5 gives 2, and 5 times 0.5 gives 3.
        /// </summary>
        private static long? GetNewTimingFactor(double factor, long? value) {
            if ((value != null)) {
                value = System.Convert.ToInt64(System.Math.Round((value.Value * factor), System.MidpointRounding.AwayFromZero));
            }
            return value;
        }
        
        /// <summary>
        /// Finds existing RTE data mappings that already point at a Com signal or signal group with
        /// the given name, keyed by the data element they resolve to. Only the last path segment of
        /// the primitive signal reference or complex group reference is compared. For example,
        /// "/X/ComConfig/ComSpeed" matches "ComSpeed". Mappings whose element reference does not
        /// resolve are left out.
        /// </summary>
        private Dictionary<DataInterfaceElementValue, IDataSRMapping> GetDataMappings(IEnumerable<IDataSRMapping> list, string signalName) {
            Dictionary<DataInterfaceElementValue, IDataSRMapping> dataMappings = new Dictionary<DataInterfaceElementValue, IDataSRMapping>();
            foreach (IDataSRMapping dataSrMapping in list) {
                IDataSRPrimitive dataSrPrimitive;
                if (((dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping == EnumDataSRKindMapping.DataSRPrimitive) 
                            && ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRPrimitive, out dataSrPrimitive))) {
                    if (((dataSrPrimitive != null) 
                                && !string.IsNullOrEmpty(dataSrPrimitive.DataSRPrimitiveSignalRef))) {
                        // LastIndexOf returns -1 when the reference has no slash, so the whole
                        // string is compared.
                        string mappingSignalName = dataSrPrimitive.DataSRPrimitiveSignalRef.Substring((dataSrPrimitive.DataSRPrimitiveSignalRef.LastIndexOf('/') + 1));
                        if ((mappingSignalName == signalName)) {
                            DataInterfaceElementValue dataInterfaceElementValue = (EntityImportExportBase.ResolveReference(this._ecuConfiguration, dataSrMapping.DataElementPrototypeInstanceRef) as DataInterfaceElementValue);
                            if ((dataInterfaceElementValue != null)) {
                                dataMappings.Add(dataInterfaceElementValue, dataSrMapping);
                            }
                        }
                    }
                }
                else {
                    IDataSRComplexMapping dataSrComplexMapping;
                    if (((dataSrMapping.DataSRKindMapping.ChoiceDataSRKindMapping == EnumDataSRKindMapping.DataSRComplexMapping) 
                                && (ComGeneratorPluginHelper.CheckOptionalContainer(dataSrMapping.DataSRKindMapping.DataSRComplexMapping, out dataSrComplexMapping) 
                                && ((dataSrComplexMapping != null) 
                                && !string.IsNullOrEmpty(dataSrComplexMapping.DataSRSignalGroupRef))))) {
                        string mappingSignalName = dataSrComplexMapping.DataSRSignalGroupRef.Substring((dataSrComplexMapping.DataSRSignalGroupRef.LastIndexOf('/') + 1));
                        if ((mappingSignalName == signalName)) {
                            // use resolve reference to deal with outdated mappings
                            DataInterfaceElementValue dataInterfaceElement = (EntityImportExportBase.ResolveReference(this._ecuConfiguration, dataSrMapping.DataElementPrototypeInstanceRef) as DataInterfaceElementValue);
                            if ((dataInterfaceElement != null)) {
                                dataMappings.Add(dataInterfaceElement, dataSrMapping);
                            }
                        }
                    }
                }
            }
            return dataMappings;
        }
        
        /// <summary>
        /// Maps the seven boolean and fixed-width integer base types to the Com type of the same
        /// name. Any other base type becomes UINT8_N, a byte array whose length the callers compute
        /// separately.
        /// </summary>
        private static EnumComSignalType ConvertBaseTypeToComType(DataTypeValue dataType) {
            switch (dataType.BaseType) {
                case BaseTypeEnum.BOOLEAN:
                    return EnumComSignalType.BOOLEAN;
                case BaseTypeEnum.SINT32:
                    return EnumComSignalType.SINT32;
                case BaseTypeEnum.SINT16:
                    return EnumComSignalType.SINT16;
                case BaseTypeEnum.SINT8:
                    return EnumComSignalType.SINT8;
                case BaseTypeEnum.UINT32:
                    return EnumComSignalType.UINT32;
                case BaseTypeEnum.UINT16:
                    return EnumComSignalType.UINT16;
                case BaseTypeEnum.UINT8:
                    return EnumComSignalType.UINT8;
            }
            return EnumComSignalType.UINT8_N;
        }
        
        /// <summary>
        /// Triggered and Pending are carried over. Any other transfer property clears the signal's
        /// property to null.
        /// </summary>
        private static void SetTransferProperty(IComSignal comSignal, ISignalToIPduMappingValue mapping) {
            switch (mapping.TransferProperty) {
                case torneTec.SystemDesk.Entities.Communication.TransferPropertyType.Triggered:
                    comSignal.ComTransferProperty = EnumComTransferProperty.TRIGGERED;
                    break;
                case torneTec.SystemDesk.Entities.Communication.TransferPropertyType.Pending:
                    comSignal.ComTransferProperty = EnumComTransferProperty.PENDING;
                    break;
                default:
                    comSignal.ComTransferProperty = null;
                    break;
            }
        }
        
        /// <summary>
        /// The same mapping as for signals, applied to a signal group.
        /// </summary>
        private static void SetTransferProperty(IComSignalGroup comSignalGroup, ISignalToIPduMappingValue mapping) {
            switch (mapping.TransferProperty) {
                case torneTec.SystemDesk.Entities.Communication.TransferPropertyType.Triggered:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.TRIGGERED;
                    break;
                case torneTec.SystemDesk.Entities.Communication.TransferPropertyType.Pending:
                    comSignalGroup.ComTransferProperty = EnumComTransferProperty.PENDING;
                    break;
                default:
                    comSignalGroup.ComTransferProperty = null;
                    break;
            }
        }
        
        /// <summary>
        /// Finds the routing path for an imported ComIPdu container. The container's PduIdRef
        /// reference must resolve to a target. The first path whose direction includes the
        /// requested flag and whose global PDU has the same ID is returned. Null is returned when
        /// the reference is missing or unresolved, or when no path matches.
        /// </summary>
        private IPduPath GetIPduPathOfComIPdu(EcuConfigurationContainer comIPduContainer, IPduDirectionType direction) {
            ReferenceValue globalPduRef = comIPduContainer.ReferenceValues.FirstOrDefault(
                    (ReferenceValue r) => r.DefinitionReference.EndsWith("PduIdRef", StringComparison.InvariantCulture));
            if (((globalPduRef == null) 
                        || ((globalPduRef.ValueReference == null) 
                        || (globalPduRef.ValueReference.TargetObject == null)))) {
                return null;
            }
            return this._ecuConfiguration.IPduRoutingTable.IPduPaths.FirstOrDefault(
                    (IPduPath p) => (p.Direction.HasFlag(direction) 
                                && (p.GlobalPdu.Id == ((BaseElement)(globalPduRef.ValueReference.TargetObject)).Id)));
        }
        
        /// <summary>
        /// Looks up the routing paths of the signal IPdu and picks the first one still open to Com
        /// in this direction. Senders need an undefined or Com source, and receivers need an
        /// undefined destination or one that already includes Com. A missing dictionary, missing
        /// entry, missing path or path without a global PDU submits an error and throws, which
        /// aborts generation.
        /// </summary>
        private IPduPath GetIPduPath(SignalIPduValue signalIPdu, bool isSender) {
            List<IPduPath> ipduPaths;
            if (((this._ecuConfiguration.IPduRoutingTable.IPduPathDictionary == null) 
                        || !this._ecuConfiguration.IPduRoutingTable.IPduPathDictionary.TryGetValue(signalIPdu, out ipduPaths))) {
                this.messageWrapper.Submit(new GlobalPduNotFoundErrorMessage(signalIPdu));
                throw new ComGeneratorPluginException("Global PDU does not exist.");
            }
            Func<IPduPath, bool> predicate;
            if (isSender) {
                predicate = (IPduPath path) =>
                    (path.SourceModule == ComStackModuleType.Undefined) || (path.SourceModule == ComStackModuleType.Com);
            } else {
                predicate = (IPduPath path) =>
                    (path.DestModules == ComStackModuleType.Undefined) || path.DestModules.HasFlag(ComStackModuleType.Com);
            }
            // List order decides the choice. An unclaimed path and a path already claimed by Com
            // in an earlier run are treated alike, so the first such path is taken.
            IPduPath ipduPath = ipduPaths.FirstOrDefault(predicate);
            if (((ipduPath == null) 
                        || (ipduPath.GlobalPdu == null))) {
                this.messageWrapper.Submit(new GlobalPduNotFoundErrorMessage(signalIPdu));
                throw new ComGeneratorPluginException("Global PDU does not exist.");
            }
            return ipduPath;
        }
    }
}
