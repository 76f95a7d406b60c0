/*
 * Builds or refreshes an AUTOSAR Com module configuration and the Com BSW behavior from a
 * SystemDesk system model. For the configuration, the model IPdus are first matched to the EcuC
 * global PDUs. Then RTE events, signal-to-data mappings and time bases are collected, and Com IPdu
 * groups, IPdus, signals, signal groups and group signals are created or reused for every sent and
 * then every received signal IPdu. Per-run state lives in instance fields, so each public static
 * entry point creates a fresh ComGenerator. One running counter numbers received IPdus, signals,
 * signal groups and group signals in the order they are processed. The BSW component path
 * separately sets up the Rx and Tx main-function entities, entries and timing events.
 */
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
using torneTec.SystemDesk.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswEventSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswSchedulableEntityBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswInterfaces;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.RteEventTerminatationImplementationSpecificTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.CddSupport;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementFinder;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.BSWPluginBase.DataTypeHelper;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using System;
using System.Collections.Generic;
using System.Linq;
using IBaseElement = torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement;
using IDataMapping = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping.IDataMapping;
using IIPdu = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IIPdu;
using IISignal = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IISignal;
using IISignalIPdu = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IISignalIPdu;
using IISignalIPduGroup = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IISignalIPduGroup;
using IISignalToIPduMapping = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IISignalToIPduMapping;
using IMultiplexedIPdu = torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore.IMultiplexedIPdu;
using IPdu = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.EcuC.IPdu;
using IEcuC = torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.EcuC.IEcuC;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
   /// <summary>
   /// Instances hold the state of exactly one run; they are created inside the two static entry
   /// points and are not reused afterwards.
   /// </summary>
   public class ComGenerator
    {
        #region Fields
        /// <summary>
        /// Taken from the Com module; used to resolve the PDU-to-frame mapping references of the
        /// EcuC global PDUs into model objects.
        /// </summary>
        internal ModuleManager moduleManager;
        /// <summary>
        /// Filled during preprocessing with the RTE events of runnables and wait points, keyed by
        /// the interface element instance they relate to. CreateAndSetComNotification reads it to
        /// choose callback names. It is cleared at the start of each internal update.
        /// </summary>
        private readonly Dictionary<InterfaceElementInstance, List<IRTEEvent>> eventRelatedDataElements = new Dictionary<InterfaceElementInstance, List<IRTEEvent>>();
        /// <summary>
        /// Maps each model signal IPdu to the string form of the Com IPdu group container that
        /// holds it. UpdateIPduGroupBase writes it and UpdateIPdu reads it to set ComIPduGroupRef,
        /// so all groups must be processed before any IPdu.
        /// </summary>
        private readonly Dictionary<IISignalIPdu, string> ipduToComIPduGroupDictionary = new Dictionary<IISignalIPdu, string>();
        /// <summary>
        /// For each Com group, the parent group names recorded while contained subgroups were
        /// processed. RemoveUnusedGroupGroupRefs keeps only these group-to-group references and
        /// drops every other one. A name may be stored more than once; this only affects Contains
        /// checks.
        /// </summary>
        private readonly Dictionary<IComIPduGroup, List<string>> requiredGroupReferences = new Dictionary<IComIPduGroup, List<string>>();
        /// <summary>
        /// Com IPdu names already handed out in this run; a repeated name raises an error message
        /// in ProcessIPdu. It is never cleared, and the fresh instance per static call keeps it
        /// limited to one run.
        /// </summary>
        private readonly List<string> ipduNames = new List<string>();
        private MessageWrapper messageWrapper;
        private IBswPluginInput pluginSupport;
        private IEcucValueCollection ecucValueCollection;
        private IEcucModuleConfigurationValues comModuleConfiguration;
        private ICom comConfigurationWrapper;
        /// <summary>
        /// Model IPdu to EcuC global PDU, built from the first EcucPduCollection only. When
        /// ProcessIPdu finds no entry, PduIdRef becomes null and a sender's ComTargetIPduName is
        /// left as it was.
        /// </summary>
        private Dictionary<IIPdu, IPdu> globalPdus;
        /// <summary>
        /// The instance tree of the first root software composition. Preprocessing, the mapping
        /// dictionary and every InterfaceElementHelper work from it.
        /// </summary>
        private ComponentInstance rootComponentInstance;
        private IEcuInstance ecu;
        /// <summary>
        /// System signal or signal group, mapped to the data mappings that reference it; built from
        /// the root composition's ports. UpdateIPdu passes the matching list, or null for a missing
        /// key, to InterfaceElementHelper.
        /// </summary>
        private Dictionary<IARElement, List<IDataMapping>> systemSignalToMappingDictionary;
        /// <summary>
        /// Starts at 0 and is post-incremented for each received IPdu and each signal, signal group
        /// and group signal handled. Values therefore follow processing order: sent IPdus first;
        /// within an IPdu, group signals, then their group, then plain signals. Example with the
        /// counter at 5, for a received IPdu holding one group of two group signals and one plain
        /// signal: IPdu Rx id 5, group signals 6 and 7, group 8, signal 9.
        /// </summary>
        private long currentHandleId;
        #endregion
        #region  Interface

        /// <summary>
        /// Creates the Com configuration
        /// </summary>
        /// <param name="bswPluginInput">Input class for the method call</param>
        /// <returns>ResultClass to submit the Com container structure</returns>
        public static IPluginResults UpdateComConfiguration(IBswPluginInput bswPluginInput)
        {
            // A null input returns null instead of throwing, so callers get no results.
            if (bswPluginInput == null)
            {
                return null;
            }

            // Both the Com and the EcuC modules are needed; if either is missing, nothing is
            // generated and the result is null.
            var com = bswPluginInput.GetModule<ICom>();
            var ecuC = bswPluginInput.GetModule<IEcuC>();
            if (com == null || ecuC == null)
            {
                return null;
            }

            bool createConfiguration = false;
            bool runsInteractive = false;

            // In interactive mode the user confirms before the existing Com configuration is
            // overwritten. Only a Yes answer continues; any other dialog result returns null.
            // Non-interactive runs always go on.
            if (bswPluginInput.InteractiveMode)
            {
                runsInteractive = true;
                if (ComGeneratorPluginMessages
                        .OverwriteComConfigurationWarningMessage(bswPluginInput.ModuleConfigurationEntity).Submit()
                        .Display().DialogResult == DialogResultCode.Yes)
                {
                    createConfiguration = true;
                }
            }
            else
            {
                createConfiguration = true;
            }            

            if (!createConfiguration)
            {
                return null;
            }

            // A new instance per call, so the handle counter, the name list and the group
            // references start empty.
            var comGenerator = new ComGenerator();
            return comGenerator.UpdateComConfiguration(runsInteractive, bswPluginInput, com, ecuC);
        }

        /// <summary>
        /// Creates the Com BSW component
        /// </summary>
        /// <param name="bswPluginInput">Input class for the method call</param>
        /// <returns>ResultClass to submit the Com component structure</returns>
        public static IPluginResults UpdateComComponent(IBswPluginInput bswPluginInput)
        {
            if (bswPluginInput == null)
            {
                return null;
            }

            // Only the Com module is needed for the BSW component; the EcuC module is not read on
            // this path.
            var com = bswPluginInput.GetModule<ICom>();
            if (com == null)
            {
                return null;
            }
            // The interactive flag here only controls how messages are shown; there is no
            // overwrite question on this path.
            bool runsInteractive = bswPluginInput.InteractiveMode;

            var comGenerator = new ComGenerator();
            return comGenerator.UpdateComSwc(runsInteractive, bswPluginInput, com);
        }

        #endregion

        #region UpdateComConfiguration
        /// <summary>
        /// Stores the inputs in fields, builds the model IPdu to global PDU map, and then runs
        /// InternalUpdateComConfiguration inside a DataTypeMappingCache scope. Unsupported PDU
        /// types throw out of this method after each one has been reported. Errors inside
        /// InternalUpdateComConfiguration are caught and reported there, so the Com module is still
        /// returned in that case. Returns null when there is no EcuC PDU collection or no root
        /// software composition.
        /// </summary>
        private IPluginResults UpdateComConfiguration(bool runsInteractive, IBswPluginInput bswPluginInput, ICom com, IEcuC ecuC)
        {
            // Set only after the start message is submitted, so the finally block removes a
            // message context only when one was actually added.
            bool startedUpdateCom = false;

            try
            {
                this.messageWrapper = new MessageWrapper(runsInteractive);
                // The module manager is needed before the PDU loop, which resolves mapping
                // references through it.
                this.moduleManager = ((Module)com).GetModuleManager();
                this.pluginSupport = bswPluginInput;
                this.ecucValueCollection = bswPluginInput.EcuConfigurationEntity.EcucValueCollectionRef.Value;
                this.ecu = bswPluginInput.EcuConfigurationEntity.EcuInstanceRef.Value;
                this.comModuleConfiguration = bswPluginInput.ModuleConfigurationEntity;
                this.comConfigurationWrapper = com;

                // All generation below runs inside this cache scope. The scope is disposed before
                // the finished message is submitted.
                using (new DataTypeMappingCache())
                {
                    if (ecuC.EcucPduCollection.Count > 0)
                    {
                        var unsupportedPdus = new List<IBaseElement>();
                        // Only the first PDU collection is read; its PDU count only sizes the
                        // dictionary.
                        globalPdus = new Dictionary<IIPdu, IPdu>(ecuC.EcucPduCollection[0].Pdu.Count);

                        foreach (var pdu in ecuC.EcucPduCollection[0].Pdu)
                        {
                            // Global PDUs without a PDU-to-frame mapping reference are skipped
                            // without any message.
                            if (!string.IsNullOrEmpty(pdu.SysTPduToFrameMappingRef))
                            {
                                var mapping = this.moduleManager.GetRefTargetObject(pdu.SysTPduToFrameMappingRef) as IPduToFrameMapping;

                                // A reference that does not resolve to a mapping, or a mapping
                                // without a PDU, is also skipped silently.
                                if (mapping != null && mapping.PduRef.Value != null)
                                {
                                    var ipdu = mapping.PduRef.Value as IIPdu;

                                    // Only plain IIPdus enter the map. Multiplexed IPdus,
                                    // container IPdus and mapped PDUs of other types are collected
                                    // as unsupported. When several global PDUs map to the same
                                    // IPdu, the first one stays in the map.
                                    if (ipdu != null && !(ipdu is IMultiplexedIPdu) && !(ipdu is IContainerIPdu))
                                    {
                                        if (!globalPdus.ContainsKey(ipdu))
                                        {                                            
                                            globalPdus.Add(ipdu, pdu);
                                        }
                                    }
                                    else
                                    {
                                        // Each unsupported element is listed once, even when
                                        // several global PDUs point to it.
                                        if (!unsupportedPdus.Contains(mapping.PduRef.Value))
                                        {
                                            unsupportedPdus.Add(mapping.PduRef.Value);
                                        }
                                    }
                                }
                            }
                        }

                        // Every unsupported PDU is reported in its own message before one
                        // exception ends the run. This method does not catch it, so it leaves
                        // UpdateComConfiguration after the finally block has run.
                        if (unsupportedPdus.Any())
                        {
                            RawMessage errorMessage = ComGeneratorPluginMessages.UnsupportedPduTypesFound();

                            foreach (IBaseElement element in unsupportedPdus)
                            {
                                messageWrapper.Submit(ComGeneratorPluginMessages.PduTypeIsNotSupportedMessage(element));
                            }
                            
                            throw new ComGeneratorPluginException(errorMessage);
                        }
                    }
                    else
                    {                        
                        // With no PDU collection at all, the error is shown and null is returned;
                        // the finally block still reports 100% progress.
                        ComGeneratorPluginMessages.GlobalPduNotFoundErrorMessage().Submit().Display();
                        return null;
                    }

                    // Only the first root software composition is used; without one the run ends
                    // with null and nothing is changed.
                    var rootSoftwareComposition = this.pluginSupport.EcuConfigurationEntity.EcuExtractSystemRef.Value.RootSoftwareCompositions.FirstOrDefault();

                    if (rootSoftwareComposition == null)
                    {
                        return null;
                    }

                    this.rootComponentInstance = new ComponentInstance(rootSoftwareComposition);
                    // Progress is reported in fixed steps: 0, 5, 28, 51, 74 and 100. The final 100
                    // is sent again from the finally block.
                    this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString, 0);

                    // Later messages are grouped under the start message. Interactive runs set it
                    // as the root context and other runs as an ordinary context. A null result
                    // leaves startedUpdateCom false.
                    var startedMessage = ComGeneratorPluginMessages.UpdateComStartedInfoMessage(this.comModuleConfiguration).Submit();
                    if (startedMessage != null)
                    {
                        if (runsInteractive)
                        {
                            startedMessage.SetAsRootContext();
                        }
                        else
                        {
                            startedMessage.SetAsContext();
                        }
                        startedUpdateCom = true;
                    }

                    this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString,
                        5);
                    // Errors in this call are reported on its own result layer and do not
                    // propagate, so the lines after it run in either case.
                    this.InternalUpdateComConfiguration();
                }
                
                // The finished message is submitted even when the internal update reported an
                // error, because that method catches its own exceptions.
                this.messageWrapper.Submit(ComGeneratorPluginMessages.UpdateComFinishedInfoMessage());
                this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString, 100);                
            }            
            finally
            {
                //revert back context to previous level
                if (startedUpdateCom)
                {
                    ServiceProvider.TryGetService<IMessageForwarder>().RemoveContext();
                }

                this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString, 100);
            }            
            // The result carries the Com module wrapper, changed in place. This line is reached
            // only when no exception left the try block and no early return was taken.
            return new PluginResults { Modules = new List<IModule> { this.comConfigurationWrapper } };
        }

        /// <summary>
        /// Runs the generation steps in order inside a feature result layer: event preprocessing,
        /// signal mapping lookup, time bases, IPdu handlers, unique names, IPdu groups and their
        /// references, and then the Com IPdus with their signals. Groups must fill
        /// ipduToComIPduGroupDictionary before IPdus read it. SetTimebases must create the
        /// ComTimeBase container before the transmission mode updates index it directly. Any
        /// exception stops the remaining steps and is reported as an error on the layer instead of
        /// propagating.
        /// </summary>
        private void InternalUpdateComConfiguration()
        {
            using (var internalScope = FeatureResultLayer.Create())
            {
                try
                {
                    this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString,
                        28);

                    // Both maps are rebuilt from scratch for this run.
                    this.eventRelatedDataElements.Clear();
                    this.ipduToComIPduGroupDictionary.Clear();

                    //Preprocessing
                    foreach (ComponentInstance componentInstance in this.rootComponentInstance.Components.Values)
                    {
                        // Components without internal behavior add no events. For each runnable,
                        // both its triggering RTE events and the triggers of its wait points go to
                        // the helper, together with eventRelatedDataElements.
                        if (componentInstance.SwcInternalBehavior != null)
                        {
                            foreach (var runnableEntity in componentInstance.SwcInternalBehavior.Runnables)
                            {                                
                                foreach (var rteEvent in runnableEntity.GetTriggeringRteEvents())
                                {
                                    ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(componentInstance, rteEvent, this.eventRelatedDataElements);
                                }                                

                                foreach (var waitPoint in runnableEntity.WaitPoints)
                                {
                                    ComGeneratorPluginHelper.HandleInterfaceRelatedEvent(componentInstance, waitPoint.TriggerRef.Value,
                                        this.eventRelatedDataElements);
                                }
                            }
                        }
                    }

                    // Built once per run and shared by all IPdus processed below.
                    this.systemSignalToMappingDictionary = ComGenerator.CreateSystemSignalToMappingDictionary(this.rootComponentInstance);

                    this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString,
                        51);                                        

                    // Must run before any IPdu is processed: UpdateComTxModeFalse and
                    // UpdateComTxModeTrue read ComTimeBase[0] without checking that it exists.
                    this.SetTimebases();

                    var ipduHandlers = new List<IPduHandler>();

                    foreach (ICommunicationConnector communicationConnector in this.pluginSupport.EcuConfigurationEntity
                                 .EcuInstanceRef.Value.Connectors)
                    {
                        if (communicationConnector is IUserDefinedCommunicationConnector)
                        {
                            // specifies, that this connector is only a special manner of modelling
                            continue;
                        }

                        // One handler per connector collects the IPdus of the connector's frame
                        // ports and the signals of its signal ports. Its signal handler is
                        // validated per connector, before any Com container is touched.
                        var ipduHandler = new IPduHandler(communicationConnector,
                            this.pluginSupport.EcuConfigurationEntity.EcuExtractSystemRef.Value);                        

                        ipduHandlers.Add(ipduHandler);
                        ipduHandler.AddIPdus(communicationConnector.EcuCommPortInstances.OfType<IFramePort>());
                        ipduHandler.SignalHandler.AddSignals(communicationConnector.EcuCommPortInstances.OfType<IISignalPort>());
                        ipduHandler.SignalHandler.Validate();
                    }

                    // A single warning is issued if any handler skipped a multiplexed IPdu.
                    if (ipduHandlers.Any(handler => handler.MultiplexedIPduIgnored))
                    {
                        messageWrapper.Submit(ComGeneratorPluginMessages.MultiplexedIPduIgnoredWarningMessage());
                    }

                    var nameHandler = new UniqueNameHandler();
                    // All signal mappings and groups, with the groups they contain, are registered
                    // before any name is requested from the handler.
                    nameHandler.AddNamedEntities(ipduHandlers.SelectMany(ipduHandler => ipduHandler.GetAllSignalToIPduMappings()).Distinct());
                    // The associated groups and the groups they directly contain are registered
                    // together; Distinct removes a subgroup that is also listed directly.
                    var ipduGroups = this.pluginSupport.EcuConfigurationEntity.EcuInstanceRef.Value.AssociatedComIPduGroupRefs;
                    nameHandler.AddNamedEntities(ipduGroups.Concat(ipduGroups.SelectMany(group => group.ContainedISignalIPduGroupRefs)).Distinct());                  

                    // Each associated group and its direct subgroups get a Com IPdu group
                    // container; only one level of containment is followed.
                    using (var comIPduGroups = new SynchronizedContainerList<IComIPduGroup>(this.comConfigurationWrapper.ComConfig.ComIPduGroup))
                    {
                        foreach (var ipduGroup in this.pluginSupport.EcuConfigurationEntity.EcuInstanceRef.Value.AssociatedComIPduGroupRefs)
                        {
                            this.UpdateIPduGroup(comIPduGroups, ipduGroup, nameHandler);
                        }
                    }

                    // Runs only after all groups are processed, so that requiredGroupReferences is
                    // complete. Group-to-group references left from earlier runs are dropped here.
                    this.RemoveUnusedGroupGroupRefs();

                    //IPdus
                    using (SynchronizedContainerList<IComIPdu> comIPduList = new SynchronizedContainerList<IComIPdu>(comConfigurationWrapper.ComConfig.ComIPdu))
                    {
                        using (SynchronizedContainerList<IComSignalGroup> comSignalGroupList =
                               new SynchronizedContainerList<IComSignalGroup>(
                                   comConfigurationWrapper.ComConfig.ComSignalGroup))
                        using (SynchronizedContainerList<IComSignal> comSignalList =
                               new SynchronizedContainerList<IComSignal>(comConfigurationWrapper.ComConfig.ComSignal))
                        {
                            // Sent IPdus are processed before received ones, which fixes the
                            // handle order. Distinct removes IPdus reached through more than one
                            // connector. An IPdu that is both sent and received goes through
                            // ProcessIPdu twice: it raises the duplicate-name message and ends
                            // with the receive settings.
                            foreach (IISignalIPdu signalIPdu in ipduHandlers.SelectMany(handler => handler.SentIPdus).Distinct())
                            {                                
                                ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, signalIPdu, true, nameHandler);
                            }

                            foreach (IISignalIPdu signalIPdu in ipduHandlers.SelectMany(handler => handler.ReceivedIPdus).Distinct())
                            {                                
                                ProcessIPdu(comIPduList, comSignalGroupList, comSignalList, signalIPdu, false, nameHandler);
                            }
                        }
                    }

                    this.pluginSupport.ReportProgress(Properties.Resources.UpdatingComConfigurationProgressBarString, 74);
                    // Always set to false here, whatever the model holds.
                    this.comConfigurationWrapper.ComGeneral.ComConfigurationUseDet = false;                    
                    internalScope.ReportSuccess();
                }
                catch (ComGeneratorPluginException ex)
                {
                    // Plugin exceptions carry their own message; any other exception is wrapped in
                    // an unhandled-exception message with its text. In both cases the remaining
                    // steps are skipped and nothing propagates.
                    internalScope.ReportError(ex.ErrorMessage, false);
                }
                catch (Exception ex)
                {
                    internalScope.ReportError(
                        ComGeneratorPluginMessages.UnhandledExceptionErrorMessage(ex.Message), false);
                }
            }
        }
        
        /// <summary>
        /// Derives the Com IPdu name, reports a repeated name, and then creates or reuses the
        /// container of that name, so a repeat updates the same container again. The matching
        /// global PDU may be absent; then null is passed on.
        /// </summary>
        private void ProcessIPdu(SynchronizedContainerList<IComIPdu> comIPduList, SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList, IISignalIPdu signalIPdu, bool isSender, UniqueNameHandler nameHandler)
        {
            string ipduName = PduHelper.GetComIPduName(signalIPdu);

            if (this.ipduNames.Contains(ipduName))
            {                
                ComGeneratorPluginMessages.DuplicateIPduNameErrorMessage(signalIPdu).Submit().Display();                
            }

            // The name is added even when it was already present, so a third use is reported
            // again.
            this.ipduNames.Add(ipduName);

            IComIPdu comIPdu = comIPduList.CreateOrGetContainer(ipduName);

            globalPdus.TryGetValue(signalIPdu, out IPdu globalPdu);
            this.UpdateIPdu(comSignalGroupList, comSignalList, comIPdu, signalIPdu, isSender, globalPdu, nameHandler);
        }

        /// <summary>
        /// Picks callback names for a Com signal from its interface elements and overwrites what
        /// UpdateComSignal set. QUEUED data prototypes get the plain callback. Others follow their
        /// recorded RTE events, where a later element or event replaces an earlier notification.
        /// The error callback needs ComTimeoutFactor to be set already, so this method must run
        /// after UpdateComSignal. Elements that are not variable data prototypes are ignored.
        /// </summary>
        private void CreateAndSetComNotification(IComSignal comSignal, InterfaceElementHelper elementHelper)
        {
            foreach (var element in elementHelper.InterfaceElements)
            {
                if (element.Element is IVariableDataPrototype dataPrototype)
                {
                    // A QUEUED element always gets the plain callback; its recorded events are not
                    // examined.
                    if (dataPrototype.GetSwImplPolicy() == SwImplPolicyEnum.QUEUED)
                    {
                        comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                    }
                    else if (this.eventRelatedDataElements.TryGetValue(element, out var rteEvents))
                    {
                        // Send-completion events select the acknowledgement callback and receive
                        // events the plain callback; events of other kinds change nothing.
                        foreach (IRTEEvent rteEvent in rteEvents)
                        {
                            if (rteEvent is IDataSendCompletedEvent)
                            {
                                comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                            }
                            else if (rteEvent is IDataReceivedEvent)
                            {
                                comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                            }
                            else if (rteEvent is IDataReceiveErrorEvent)
                            {
                                // Without a timeout factor from the sender or receiver handling, a
                                // receive-error event adds no error callback.
                                if (comSignal.ComTimeoutFactor.HasValue)
                                {
                                    comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();
                                }
                            }
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as for signals, applied to a signal group after UpdateComSignalGroup has
        /// reset and filled the group's notifications and timeout factors.
        /// </summary>
        private void CreateAndSetComNotification(IComSignalGroup comSignalGroup, InterfaceElementHelper elementHelper)
        {
            foreach (var element in elementHelper.InterfaceElements)
            {
                if (element.Element is IVariableDataPrototype dataPrototype)
                {
                    if (dataPrototype.GetSwImplPolicy() == SwImplPolicyEnum.QUEUED)
                    {
                        comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                    }
                    else if (this.eventRelatedDataElements.TryGetValue(element, out var rteEvents))
                    {
                        foreach (IRTEEvent rteEvent in rteEvents)
                        {
                            if (rteEvent is IDataSendCompletedEvent)
                            {
                                comSignalGroup.ComNotification = "Rte_COMCbkTAck_" + comSignalGroup.GetName();
                            }
                            else if (rteEvent is IDataReceivedEvent)
                            {
                                comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            }
                            else if (rteEvent is IDataReceiveErrorEvent)
                            {
                                if (comSignalGroup.ComTimeoutFactor.HasValue)
                                {
                                    comSignalGroup.ComErrorNotification = "Rte_COMCbkTErr_" + comSignalGroup.GetName();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Update ComSwc

        /// <summary>
        /// Creates or reuses the Com BSW implementation, the Rx and Tx main-function schedulable
        /// entities and entries, and their timing events, then hands event mapping to the plugin
        /// input. Periods come from the current Com time bases and default to 0.01 when none is
        /// positive. The layer reports failure when its child result is false. The method always
        /// returns an empty PluginResults.
        /// </summary>
        private IPluginResults UpdateComSwc(bool runsInteractive, IBswPluginInput bswPluginInput, ICom com)
        {
            using (FeatureResultLayer internalScope = FeatureResultLayer.Create())
            {
                this.messageWrapper = new MessageWrapper(runsInteractive);
                this.pluginSupport = bswPluginInput;
                this.ecucValueCollection = bswPluginInput.EcuConfigurationEntity.EcucValueCollectionRef.Value;
                this.comModuleConfiguration = bswPluginInput.ModuleConfigurationEntity;
                this.comConfigurationWrapper = com;

                // The implementation and its behavior are created when missing; every later step
                // assumes the behavior reference is set.
                IBswImplementation bswImplementation = BswcHelper.CreateOrGetBswImplementation(this.comModuleConfiguration);
                IBswInternalBehavior internalBehavior = bswImplementation.BehaviorRef.Value;
                IBswSchedulableEntity rxMainFunctionEntity = ComGenerator.CreateOrGetBswSchedulableEntity(internalBehavior, "Com_MainFunctionRx");
                IBswSchedulableEntity txMainFunctionEntity = ComGenerator.CreateOrGetBswSchedulableEntity(internalBehavior, "Com_MainFunctionTx");

                IBswModuleEntry rxMainFunctionEntry = BswcHelper.CreateOrGetBswEntry(internalBehavior, "Com_MainFunctionRx");
                // Service ids 24 and 25 go to the Rx and Tx entries; each entity is then linked to
                // the entry it implements.
                ComGenerator.SetBswModuleEntryProperties(rxMainFunctionEntry, 24);
                rxMainFunctionEntity.ImplementedEntryRef.Set(rxMainFunctionEntry);
                IBswModuleEntry txMainFunctionEntry = BswcHelper.CreateOrGetBswEntry(internalBehavior, "Com_MainFunctionTx");
                ComGenerator.SetBswModuleEntryProperties(txMainFunctionEntry, 25);
                txMainFunctionEntity.ImplementedEntryRef.Set(txMainFunctionEntry);
                
                // Read from the existing ComTimeBase container, because SetTimebases is not called
                // on this path.
                double rxTimeBase = this.GetComRxTimebase();
                double txTimeBase = this.GetComTxTimebase();

                // Existing events with these names keep their identity but take the current
                // period.
                IBswTimingEvent txTimingEvent = ComGenerator.CreateOrGetBswTimingEvent(internalBehavior, "Com_MainFunctionTx_Event", txTimeBase);
                IBswTimingEvent rxTimingEvent = ComGenerator.CreateOrGetBswTimingEvent(internalBehavior, "Com_MainFunctionRx_Event", rxTimeBase);
                txTimingEvent.StartsOnEventRef.Set(txMainFunctionEntity);
                rxTimingEvent.StartsOnEventRef.Set(rxMainFunctionEntity);

                // Both timing events must be linked to their entities before the event mapping is
                // generated.
                pluginSupport.GenerateEventMapping(bswImplementation, txTimingEvent, rxTimingEvent);

                if (!(bool)internalScope.ChildResult)
                {
                    internalScope.ReportFail();
                }
                else
                {
                    internalScope.ReportSuccess();
                }

                return new PluginResults();
            }
        }

        /// <summary>
        /// Marks an entry as a scheduled, synchronous, non-reentrant task-context service with the
        /// standard implementation policy. Its short name becomes its role and the given id its
        /// service id.
        /// </summary>
        private static void SetBswModuleEntryProperties(IBswModuleEntry bswModuleEntry, uint? serviceId)
        {
            bswModuleEntry.CallType.Set(BswCallTypeEnum.SCHEDULED);
            bswModuleEntry.ExecutionContext.Set(BswExecutionContextEnum.TASK);
            bswModuleEntry.IsReentrant.Set(false);
            bswModuleEntry.IsSynchronous.Set(true);
            bswModuleEntry.Role.Set(bswModuleEntry.ShortName.Value);
            bswModuleEntry.ServiceId.Set(serviceId);
            bswModuleEntry.SwServiceImplPolicy.Set(SwServiceImplPolicyEnum.STANDARD);
            if (bswModuleEntry.ShortName.Value.Equals("Com_MainFunctionRx") ||
                bswModuleEntry.ShortName.Value.Equals("Com_MainFunctionTx"))
            {
                bswModuleEntry.ExecutionContext.Set(BswExecutionContextEnum.TASK);
            }
        }

        /// <summary>
        /// Looks up an entity by exact, culture-invariant short name. Only when none exists is a
        /// new one added, named through CreateNewDefaultName from the requested name.
        /// </summary>
        private static IBswSchedulableEntity CreateOrGetBswSchedulableEntity(IBswInternalBehavior internalBehavior, string bswSchedulableEntityName)
        {
            IBswSchedulableEntity result = internalBehavior.Entitys.OfType<IBswSchedulableEntity>().FirstOrDefault(r => r.ShortName.Value.Equals(bswSchedulableEntityName, StringComparison.InvariantCulture));
            if (result != null)
            {
                return result;
            }

            result = internalBehavior.Entitys.AddNewBswSchedulableEntity();
            result.ShortName.Set(ElementNameHelper.CreateNewDefaultName(internalBehavior, bswSchedulableEntityName));
            return result;
        }

        /// <summary>
        /// Same lookup as for entities, but an existing event also gets its period refreshed, so it
        /// follows the current time base.
        /// </summary>
        private static IBswTimingEvent CreateOrGetBswTimingEvent(IBswInternalBehavior internalBehavior, string bswTimingEventName, double period)
        {
            IBswTimingEvent result = internalBehavior.Events.OfType<IBswTimingEvent>().FirstOrDefault(e => e.ShortName.Value.Equals(bswTimingEventName, StringComparison.InvariantCulture));
            if (result != null)
            {
                result.Period.Set(period);
                return result;
            }

            result = internalBehavior.Events.AddNewBswTimingEvent();
            result.ShortName.Set(ElementNameHelper.CreateNewDefaultName(internalBehavior, bswTimingEventName));
            result.Period.Set(period);
            return result;
        }
        #endregion

        #region IPdus
        /// <summary>
        /// Registers the Com group for a model group and its direct subgroups. The parent's name
        /// goes into each subgroup's ComIPduGroupGroupRef and into requiredGroupReferences, so
        /// RemoveUnusedGroupGroupRefs keeps it.
        /// </summary>
        private void UpdateIPduGroup(SynchronizedContainerList<IComIPduGroup> comIPduGroups, IISignalIPduGroup ipduGroup, UniqueNameHandler nameHandler)
        {
            IComIPduGroup comIpduGroup = this.UpdateIPduGroupBase(comIPduGroups, ipduGroup, nameHandler);
            // The container's string form is the value stored in references and in
            // ipduToComIPduGroupDictionary.
            string comIpduGroupName = comIpduGroup.ToString();

            foreach (var subGroup in ipduGroup.ContainedISignalIPduGroupRefs)
            {
                var comSubGroup = this.UpdateIPduGroupBase(comIPduGroups, subGroup, nameHandler);
                // A reference left from an earlier run is not added twice.
                if (!comSubGroup.ComIPduGroupGroupRef.Contains(comIpduGroupName))
                {
                    comSubGroup.ComIPduGroupGroupRef.Add(comIpduGroupName);
                }

                if (!this.requiredGroupReferences.TryGetValue(comSubGroup, out var parentGroupNames))
                {
                    parentGroupNames = new List<string>();
                    this.requiredGroupReferences.Add(comSubGroup, parentGroupNames);
                }

                parentGroupNames.Add(comIpduGroupName);
            }
        }

        /// <summary>
        /// Creates or reuses the Com group container under the unique name of the model group. Each
        /// IPdu the group contains is then mapped to that group's string form.
        /// </summary>
        private IComIPduGroup UpdateIPduGroupBase(SynchronizedContainerList<IComIPduGroup> comIPduGroups, IISignalIPduGroup ipduGroup, UniqueNameHandler nameHandler)
        {
            IComIPduGroup comIpduGroup = comIPduGroups.CreateOrGetContainer(nameHandler.GetComSignalName(ipduGroup));
            string comIpduGroupName = comIpduGroup.ToString();

            foreach (var ipduRef in ipduGroup.ISignalIPdus.Select(conditional => conditional.ISignalIPduRef.Value))
            {
                // A group that is both listed directly and contained as a subgroup is reached
                // twice; its IPdus are registered once. Dictionary.Add throws if an IPdu is
                // already registered for another group; the exception ends up in
                // InternalUpdateComConfiguration's general catch.
                if (!this.ipduToComIPduGroupDictionary.TryGetValue(ipduRef, out var registeredGroupName) || registeredGroupName != comIpduGroupName)
                {
                    this.ipduToComIPduGroupDictionary.Add(ipduRef, comIpduGroupName);
                }
            }

            return comIpduGroup;
        }

        /// <summary>
        /// Prunes ComIPduGroupGroupRef on every Com group. Groups with no recorded parents lose all
        /// references; the others keep only recorded parent names. Removal walks backwards so the
        /// remaining indices stay valid. Example: references [A, B] with recorded [B] end as [B].
        /// </summary>
        private void RemoveUnusedGroupGroupRefs()
        {
            foreach (IComIPduGroup pduGroup in this.comConfigurationWrapper.ComConfig.ComIPduGroup)
            {
                if (!this.requiredGroupReferences.TryGetValue(pduGroup, out List<string> usedRefs))
                {
                    for (int i = pduGroup.ComIPduGroupGroupRef.Count - 1; i >= 0; i--)
                    {
                        pduGroup.ComIPduGroupGroupRef.RemoveAt(i);
                    }
                }
                else
                {
                    for (int i = pduGroup.ComIPduGroupGroupRef.Count - 1; i >= 0; i--)
                    {
                        if (!usedRefs.Contains(pduGroup.ComIPduGroupGroupRef[i]))
                        {
                            pduGroup.ComIPduGroupGroupRef.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills one Com IPdu in order: direction data, group reference, size, global PDU
        /// reference, then signal groups, then plain signals, and finally IMMEDIATE signal
        /// processing. Signal groups come first so their group-signal mappings are collected and
        /// skipped in the plain signal pass.
        /// </summary>
        private void UpdateIPdu(SynchronizedContainerList<IComSignalGroup> comSignalGroupList, SynchronizedContainerList<IComSignal> comSignalList, IComIPdu comIPdu, IISignalIPdu ipdu, bool isSender, IPdu globalPdu, UniqueNameHandler nameHandler)
        {
            comIPdu.Description = ipdu.SdDescription.Value;

            if (isSender)
            {
                this.UpdateIPduSender(comIPdu, ipdu);

                if (globalPdu != null)
                {
                    // The target name is derived from the global PDU name and is set only for sent
                    // IPdus with a matching global PDU.
                    comIPdu.ComTargetIPduName = PduHelper.GetPduRPduName(globalPdu.GetName());
                }
            }
            else
            {
                // A received IPdu takes the next handle before any of its signals.
                comIPdu.ComIpduDirection = EnumComIpduDirection.RECEIVE;
                comIPdu.ComIPduRxHandleId = currentHandleId++;
            }

            // References of an earlier run to groups that no longer hold this IPdu are dropped.
            for (int i = comIPdu.ComIPduGroupRef.Count - 1; i >= 0; i--)
            {
                // With no group registered, GetValueOrDefault yields null and every existing
                // reference is removed.
                if (comIPdu.ComIPduGroupRef[i] != this.ipduToComIPduGroupDictionary.GetValueOrDefault(ipdu))
                {
                    comIPdu.ComIPduGroupRef.RemoveAt(i);
                }
            }

            if (this.ipduToComIPduGroupDictionary.TryGetValue(ipdu, out string comIPduGroupName))
            {
                if (!comIPdu.ComIPduGroupRef.Contains(comIPduGroupName))
                {
                    comIPdu.ComIPduGroupRef.Add(comIPduGroupName);
                }
            }

            // A missing or non-positive length gives size 0. Example: a length of 12 stays 12, and
            // a length of 0 or none gives 0.
            comIPdu.ComIPduSize = !ipdu.Length.Value.HasValue || ipdu.Length.Value < 1 ? 0 : ipdu.Length.Value.Value;
            comIPdu.PduIdRef = globalPdu?.ToString();

            // Collects the mappings of signals inside groups, so the plain signal loop below skips
            // them.
            var groupSignalMappings = new List<IISignalToIPduMapping>();

            using (SynchronizedReferenceList comIpduSignalGroupRef = new SynchronizedReferenceList(comIPdu.ComIPduSignalGroupRef))
            {
                // Only mappings with a signal group that has a system signal group become Com
                // signal groups. Each name is the unique name with the prefix Com.
                foreach (var groupMapping in ipdu.ISignalToPduMappings.Where(m => m.ISignalGroupRef.Value != null))
                {
                    if (groupMapping.ISignalGroupRef.Value.SystemSignalGroupRef.Value != null)
                    {
                        string groupName = "Com" + nameHandler.GetComSignalName(groupMapping);
                        IComSignalGroup comSignalGroup = comSignalGroupList.CreateOrGetContainer(groupName);
                        comIpduSignalGroupRef.CreateOrGetReference(comSignalGroup);

                        // A missing key leaves mappingList null, and that null is passed to
                        // InterfaceElementHelper.
                        systemSignalToMappingDictionary.TryGetValue(
                            groupMapping.ISignalGroupRef.Value.SystemSignalGroupRef.Value,
                            out var mappingList);
                        InterfaceElementHelper signalGroupInterfaceElementHelper =
                            new InterfaceElementHelper(this.messageWrapper, this.rootComponentInstance,
                                groupMapping, mappingList);

                        this.UpdateComSignalGroup(comSignalGroup, groupMapping, groupSignalMappings, signalGroupInterfaceElementHelper,
                            isSender, nameHandler);
                        // Runs after UpdateComSignalGroup, because the error callback depends on
                        // the timeout factor set there.
                        CreateAndSetComNotification(comSignalGroup, signalGroupInterfaceElementHelper);
                    }
                }
            }

            using (SynchronizedReferenceList comIpduSignalRef = new SynchronizedReferenceList(comIPdu.ComIPduSignalRef))
            {
                foreach (var signalMapping in
                         ipdu.ISignalToPduMappings.Where(m => m.ISignalRef.Value != null))
                {
                    // Mappings already handled as group signals, and signals without a system
                    // signal, are skipped.
                    if (!groupSignalMappings.Contains(signalMapping) && signalMapping.ISignalRef.Value.SystemSignalRef.Value != null)
                    {
                        string comSignalName = "Com" + nameHandler.GetComSignalName(signalMapping);
                        IComSignal comSignal = comSignalList.CreateOrGetContainer(comSignalName);
                        comIpduSignalRef.CreateOrGetReference(comSignal);

                        systemSignalToMappingDictionary.TryGetValue(signalMapping.ISignalRef.Value.SystemSignalRef.Value,
                            out var mappingList);
                        InterfaceElementHelper signalInterfaceElementHelper =
                            new InterfaceElementHelper(this.messageWrapper, this.rootComponentInstance, signalMapping,
                                mappingList);

                        this.UpdateComSignal(comSignal, signalMapping, signalInterfaceElementHelper, isSender);
                        // Runs after UpdateComSignal; any callback it picks replaces the one set
                        // there.
                        CreateAndSetComNotification(comSignal, signalInterfaceElementHelper);
                    }
                }
            }

            comIPdu.ComIPduSignalProcessing = EnumComIPduSignalProcessing.IMMEDIATE;
        }

        /// <summary>
        /// Sets the SEND direction and creates or reuses the ComTxIPdu container, then takes timing
        /// from the first IPdu timing specification only. A positive minimum delay becomes a factor
        /// of the Tx time base; otherwise the factor is cleared. The false and true transmission
        /// modes are updated only when the specification has a transmission mode declaration.
        /// Without one, existing mode containers stay as they are.
        /// </summary>
        private void UpdateIPduSender(IComIPdu comIPdu, IISignalIPdu ipdu)
        {
            comIPdu.ComIpduDirection = EnumComIpduDirection.SEND;

            if (!ComGeneratorPluginHelper.CheckOptionalContainer<IComTxIPdu>(comIPdu.ComTxIPdu, out var comTxIPdu))
            {
                comTxIPdu = comIPdu.ComTxIPdu.AddNew("ComTxIPdu");
            }

            var timingSpecification = ipdu.IPduTimingSpecifications.FirstOrDefault();
            if (timingSpecification?.MinimumDelay.Value != null && timingSpecification.MinimumDelay.Value > 0.0)
            {
                if (!ComGeneratorPluginHelper.CalculateTimingFactor(timingSpecification.MinimumDelay.Value.Value,
                        this.GetComTxTimebase(), out long timingFactor))
                {
                    // The message names the Tx time base, the delay value, the ECU and the IPdu.
                    // The throw ends the whole internal update.
                    throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                        this.GetComTxTimebase(), timingSpecification.MinimumDelay.Value.Value, this.ecu,
                        "minimum delay", "signal IPDU", ipdu));
                }

                comTxIPdu.ComTxIPduMinimumDelayTimeFactor = timingFactor;
            }
            else
            {
                comTxIPdu.ComTxIPduMinimumDelayTimeFactor = null;
            }

            // The unused-area default is written only when a pattern exists; without one, an
            // earlier value is not cleared.
            if (ipdu.UnusedBitPattern.Value.HasValue)
            {
                comTxIPdu.ComTxIPduUnusedAreasDefault = ipdu.UnusedBitPattern.Value.Value;
            }

            if (timingSpecification?.TransmissionModeDeclaration.Value != null)
            {
                // A false-mode container is needed only when this timing holds cyclic or
                // event-controlled timing.
                if (timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeFalseTiming.Value !=
                    null &&
                    (timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeFalseTiming.Value
                         .CyclicTiming.Value != null ||
                     timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeFalseTiming.Value
                         .EventControlledTiming.Value != null))
                {
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(comTxIPdu.ComTxModeFalse,
                            out var txModeFalse))
                    {
                        txModeFalse = comTxIPdu.ComTxModeFalse.AddNew("ComTxModeFalse");
                    }

                    this.UpdateComTxModeFalse(txModeFalse,
                        timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeFalseTiming.Value);
                }
                else
                {
                    // When this mode has no cyclic or event timing, an existing ComTxModeFalse
                    // container at index 0 is removed.
                    if (comTxIPdu.ComTxModeFalse.Count > 0)
                    {
                        comTxIPdu.ComTxModeFalse.RemoveAt(0);
                    }
                }

                // Same check for the true mode, independent of the false-mode result.
                if (timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeTrueTiming.Value !=
                    null &&
                    (timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeTrueTiming.Value
                         .CyclicTiming.Value != null ||
                     timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeTrueTiming.Value
                         .EventControlledTiming.Value != null))
                {
                    if (!ComGeneratorPluginHelper.CheckOptionalContainer(comTxIPdu.ComTxModeTrue, out var txModeTrue))
                    {
                        txModeTrue = comTxIPdu.ComTxModeTrue.AddNew("ComTxModeTrue");
                    }

                    this.UpdateComTxModeTrue(txModeTrue,
                        timingSpecification.TransmissionModeDeclaration.Value.TransmissionModeTrueTiming.Value);
                }
                else
                {
                    // When this mode has no cyclic or event timing, an existing ComTxModeTrue
                    // container at index 0 is removed.
                    if (comTxIPdu.ComTxModeTrue.Count > 0)
                    {
                        comTxIPdu.ComTxModeTrue.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a Com signal from its mapping. Without a system signal or ISignal length it
        /// returns before setting a handle or anything else. A type based on bit size is chosen
        /// first and is replaced by one from the data type when the element is mapped.
        /// Notifications, timeouts and invalid handling are reset and rebuilt per direction;
        /// positions, description, path reference and transfer property follow. An element with
        /// interface elements but no data mapping only gets a message and skips every step after
        /// the endianness.
        /// </summary>
        private void UpdateComSignal(IComSignal comSignal, IISignalToIPduMapping mapping, InterfaceElementHelper elementHelper, bool isSender)
        {
            IISignal iSignal = mapping.ISignalRef.Value;
            if (iSignal == null)
            {
                throw new Exception("ISignal not set in ISignalToIPduMapping.");
            }

            ISystemSignal systemSignal = iSignal.SystemSignalRef.Value;
            if (systemSignal == null || !iSignal.Length.Value.HasValue)
            {
                return;
            }
            // A non-positive length gives ComBitSize 0, which then selects UINT8.
            comSignal.ComBitSize = iSignal.Length.Value.Value <= 0 ? 0 : iSignal.Length.Value.Value;
            comSignal.ComHandleId = currentHandleId++;

            // Example: 12 bits give UINT16; 40 bits give UINT8_N with ComSignalLength (40 + 7) / 8
            // = 5 bytes.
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
                comSignal.ComSignalLength = (comSignal.ComBitSize + 7) / 8;
            }

            // Clears a length left from an earlier run when the type is no longer UINT8_N.
            if (comSignal.ComSignalType != EnumComSignalType.UINT8_N)
            {
                comSignal.ComSignalLength = null;
            }

            // Any byte order other than the two named ones maps to OPAQUE.
            switch (mapping.PackingByteOrder.Value)
            {
                case ByteOrderEnum.MOST_SIGNIFICANT_BYTE_FIRST:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;

                case ByteOrderEnum.MOST_SIGNIFICANT_BYTE_LAST:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;

                default:
                    comSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }

            // Without a helper, only positions, description, path and transfer property are
            // updated below.
            if (elementHelper != null)
            {
                if (!elementHelper.IsMapped && elementHelper.InterfaceElements.Any())
                {
                    this.messageWrapper.Submit(ComGeneratorPluginMessages.DataMappingMissingMessage(iSignal));
                    return;
                }
                else
                {
                    // When the data type is null, the bit-size type and all earlier notification
                    // settings stay as they are.
                    IImplementationDataTypeContent dataType = elementHelper.GetDataType();
                    if (dataType != null)
                    {
                        // With the OVERRIDE or TRANSFORMING_I_SIGNAL policy, the ISignal's own
                        // base type decides and must be set. Otherwise the implementation data
                        // type decides.
                        if (iSignal.DataTypePolicy.Value == DataTypePolicyEnum.OVERRIDE || iSignal.DataTypePolicy.Value == DataTypePolicyEnum.TRANSFORMING_I_SIGNAL)
                        {
                            ISwBaseType swBaseType = iSignal.GetBaseType();
                            if (swBaseType == null)
                            {
                                throw new ComGeneratorPluginException(ComGeneratorPluginMessages.BaseTypeNotSetErrorMessage(iSignal));
                            }

                            uint baseTypeSize = ComGeneratorPluginHelper.GetBaseTypeSize(swBaseType);
                            comSignal.ComSignalType = ConvertBaseTypeToComType(swBaseType, baseTypeSize);
                        }
                        else
                        {
                            comSignal.ComSignalType = ConvertBaseTypeToComType(dataType);
                        }

                        // For UINT8_N the length now comes from the data type and replaces the
                        // byte count derived from the bit size.
                        if (comSignal.ComSignalType == EnumComSignalType.UINT8_N)
                        {
                            comSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType);
                        }

                        //Notification
                        comSignal.ComNotification = null;
                        // All notification, timeout and invalid-value settings are cleared first,
                        // so only what the sender or receiver branch sets below stays from this
                        // run.
                        comSignal.ComErrorNotification = null;
                        comSignal.ComTimeoutNotification = null;
                        comSignal.ComFirstTimeoutFactor = null;
                        comSignal.ComTimeoutFactor = null;
                        comSignal.ComDataInvalidAction = null;
                        comSignal.ComInvalidNotification = null;
                        comSignal.ComSignalDataInvalidValue = null;

                        if (isSender)
                        {
                            this.UpdateComSignalSender(comSignal, elementHelper);
                        }
                        else
                        {
                            this.UpdateComSignalReceiver(comSignal, elementHelper);
                        }

                        // The init value is cleared and set again only for scalar, reference or
                        // application-value constants that give a number.
                        comSignal.ComSignalInitValue = null;

                        var constantValueHelper = elementHelper.GetInitValue();                        
                        if (constantValueHelper?.ResolveReference() != null)
                        {
                            ConstantValuePattern pattern = constantValueHelper.ResolveReference().GetPattern();
                            if (pattern == ConstantValuePattern.Scalar || pattern == ConstantValuePattern.Reference || pattern == ConstantValuePattern.ApplicationValue)
                            {
                                // Math.Round rounds half to even by default, so 2.5 gives 2 and
                                // 3.5 gives 4 before the cast to long.
                                double? initValue = constantValueHelper.GetResultingInternalScalar(elementHelper.CompuMethod, elementHelper.InterfaceElements.Any(e => e.ApplicationDataType != null));
                                if (initValue.HasValue)
                                {
                                    // According to AUTOSAR spec COM should round instead of truncate.
                                    comSignal.ComSignalInitValue = (long)Math.Round(initValue.Value);
                                }
                            }
                        }

                        // Runs after the direction-specific handling, so a required callback
                        // replaces any ComNotification set there.
                        if (elementHelper.IsComCallbackRequired)
                        {
                            comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        }
                    }
                }
            }

            // Without a start position, an existing ComBitPosition is left unchanged, while the
            // update bit position below is cleared.
            if (mapping.StartPosition.Value.HasValue)
            {
                comSignal.ComBitPosition = mapping.StartPosition.Value.Value;
            }

            if (mapping.UpdateIndicationBitPosition.Value.HasValue)
            {
                comSignal.ComUpdateBitPosition = mapping.UpdateIndicationBitPosition.Value.Value;
            }
            else
            {
                comSignal.ComUpdateBitPosition = null;
            }

            comSignal.Description = systemSignal.SdDescription.Value;
            // The mapping's AUTOSAR path is stored as the system signal reference.
            comSignal.SystemTemplateSystemSignalRef = mapping.AUTOSARPathName;            
            ComGenerator.SetTransferProperty(comSignal, mapping);
        }

        /// <summary>
        /// Sender side. A positive acknowledgement timeout sets the timeout, acknowledgement and
        /// error callbacks plus equal first and regular timeout factors on the Tx time base. A zero
        /// timeout sets only the acknowledgement and error callbacks. A negative timeout, or none,
        /// sets nothing. An invalid value is written only for NOTIFY or REPLACE handling.
        /// </summary>
        private void UpdateComSignalSender(IComSignal comSignal, InterfaceElementHelper elementHelper)
        {
            //Ack
            if (elementHelper.TryGetAcknowledgeTimeout(out double timeout))
            {
                if (timeout > 0.0)
                {
                    comSignal.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignal.GetName();
                    comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                    comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();
                    // A timeout that CalculateTimingFactor rejects for the Tx time base ends the
                    // whole internal update with an error naming the first interface element.
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timeout, this.GetComTxTimebase(), out long timingFactor))
                    {
                        throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(this.GetComTxTimebase(), timeout, this.ecu, "sender acknowledgement timeout", "interface element", elementHelper.InterfaceElements.First().Element));
                    }

                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }
                else if (timeout == 0.0)
                {
                    comSignal.ComNotification = "Rte_COMCbkTAck_" + comSignal.GetName();
                    comSignal.ComErrorNotification = "Rte_COMCbkTErr_" + comSignal.GetName();
                }
            }

            comSignal.ComSignalDataInvalidValue = null;
            if (elementHelper.HandleInvalid == HandleInvalidEnum.NOTIFY||elementHelper.HandleInvalid == HandleInvalidEnum.REPLACE)
            {
                comSignal.ComSignalDataInvalidValue = elementHelper.GetInvalidValue();
            }
        }

        /// <summary>
        /// Receiver side, for data elements. An alive timeout sets the timeout and plain callbacks
        /// and the timeout factors on the Rx time base. Then the invalid-data handling chooses the
        /// action, the invalid callback and the invalid value. Other elements always get the plain
        /// callback only. An unknown HandleInvalid value throws.
        /// </summary>
        private void UpdateComSignalReceiver(IComSignal comSignal, InterfaceElementHelper elementHelper)
        {
            if (elementHelper.IsDataElement)
            {
                // Alive-Timer
                if (elementHelper.TryGetAliveTimeout(out double timeout))
                {
                    comSignal.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignal.GetName();
                    comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();                    
                    if (!ComGeneratorPluginHelper.CalculateTimingFactor(timeout, this.GetComRxTimebase(), out long timingFactor))
                    {
                        throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(this.GetComRxTimebase(), timeout, this.ecu, "receiver alive timeout", "data element", elementHelper.InterfaceElements.First().Element));
                    }

                    comSignal.ComFirstTimeoutFactor = timingFactor;
                    comSignal.ComTimeoutFactor = timingFactor;
                }

                // ComDataInvAction
                switch (elementHelper.HandleInvalid)
                {
                    // NOTIFY sets both the invalid callback and the plain callback, so the plain
                    // callback is set even without an alive timeout.
                    case HandleInvalidEnum.NOTIFY:
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                        comSignal.ComInvalidNotification = "Rte_COMCbkInv_" + comSignal.GetName();                        
                        comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();                        
                        // ComSignalDataInvalidValue
                        comSignal.ComSignalDataInvalidValue = elementHelper.GetInvalidValue();
                        break;

                    // REPLACE clears the invalid callback but keeps the invalid value, which is
                    // used as the replacement.
                    case HandleInvalidEnum.REPLACE:
                        comSignal.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                        comSignal.ComInvalidNotification = null;
                        // ComSignalDataInvalidValue
                        comSignal.ComSignalDataInvalidValue = elementHelper.GetInvalidValue();
                        // Here, as for NONE and KEEP, the plain callback is added only when
                        // HandleNeverReceived is true.
                        if (elementHelper.HandleNeverReceived)
                        {
                            comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        }
                        break;

                    case HandleInvalidEnum.NONE:
                    case HandleInvalidEnum.KEEP:
                        if (elementHelper.HandleNeverReceived)
                        {
                            comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
                        }
                        break;

                    default:
                        throw new ComGeneratorPluginException(
                            ComGeneratorPluginMessages.GenericComPluginErrorMessage(
                                "Unknown HandleInvalidTypeEnum"));
                }
            }
            else
            {
                comSignal.ComNotification = "Rte_COMCbk_" + comSignal.GetName();
            }
        }

        /// <summary>
        /// Creates or reuses one Com group signal per group-signal mapping and adds each mapping to
        /// groupSignalMappings, so UpdateIPdu skips it as a plain signal; group signals take
        /// handles before their group. Each group signal gets an invalid value when handling is
        /// NOTIFY or REPLACE. Notifications and timeouts are reset, and are set from interface
        /// elements only when the group is mapped.
        /// </summary>
        private void UpdateComSignalGroup(IComSignalGroup comSignalGroup, IISignalToIPduMapping groupMapping, List<IISignalToIPduMapping> groupSignalMappings, InterfaceElementHelper interfaceElementHelper, bool isSender, UniqueNameHandler nameHandler)
        {            
            using (SynchronizedContainerList<IComGroupSignal> comGroupSignalList = new SynchronizedContainerList<IComGroupSignal>(comSignalGroup.ComGroupSignal))
            {
                foreach (var subSignalMapping in groupMapping.GetMappingsOfGroupSignals())
                {
                    groupSignalMappings.Add(subSignalMapping);
                    string comGroupSignalName = "Com" + nameHandler.GetComSignalName(subSignalMapping);
                    IComGroupSignal comGroupSignal = comGroupSignalList.CreateOrGetContainer(comGroupSignalName);
                    this.UpdateComGroupSignal(comGroupSignal, interfaceElementHelper, subSignalMapping, interfaceElementHelper.HandleInvalid == HandleInvalidEnum.NOTIFY ||interfaceElementHelper.HandleInvalid == HandleInvalidEnum.REPLACE);
                }
            }

            // The description comes from the system signal group, which UpdateIPdu has checked to
            // be non-null. Unlike plain signals, ComUpdateBitPosition is copied as it is, so a
            // missing position clears it.
            comSignalGroup.Description = groupMapping.ISignalGroupRef.Value.SystemSignalGroupRef.Value.SdDescription.Value;
            comSignalGroup.ComUpdateBitPosition = groupMapping.UpdateIndicationBitPosition.Value;
            comSignalGroup.SystemTemplateSignalGroupRef = groupMapping.AUTOSARPathName;
            ComGenerator.SetTransferProperty(comSignalGroup, groupMapping);            

            // The group takes its handle only after all its group signals have taken theirs.
            comSignalGroup.ComHandleId = currentHandleId++;
            comSignalGroup.ComNotification = null;
            comSignalGroup.ComErrorNotification = null;
            comSignalGroup.ComTimeoutNotification = null;
            comSignalGroup.ComFirstTimeoutFactor = null;
            comSignalGroup.ComTimeoutFactor = null;
            comSignalGroup.ComDataInvalidAction = null;
            comSignalGroup.ComInvalidNotification = null;


            if (interfaceElementHelper.IsMapped)
            {
                this.SetGroupPropertiesFromInterfaceElements(comSignalGroup, interfaceElementHelper, isSender);
            }
        }

        /// <summary>
        /// Sender groups follow the same rules as UpdateComSignalSender but return at once and set
        /// no invalid value. Receiver groups follow UpdateComSignalReceiver, except that REPLACE,
        /// NONE and KEEP set the plain callback based on IsComCallbackRequired. Invalid values for
        /// groups are set on the group signals instead.
        /// </summary>
        private void SetGroupPropertiesFromInterfaceElements(IComSignalGroup comSignalGroup, InterfaceElementHelper interfaceElementHelper, bool isSender)
        {
            if (isSender)
            {
                if (interfaceElementHelper.TryGetAcknowledgeTimeout(out double timeout))
                {
                    if (timeout > 0.0)
                    {
                        comSignalGroup.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignalGroup.GetName();
                        comSignalGroup.ComNotification = "Rte_COMCbkTAck_" + comSignalGroup.GetName();
                        comSignalGroup.ComErrorNotification = "Rte_COMCbkTErr_" + comSignalGroup.GetName();
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(timeout, this.GetComTxTimebase(), out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(this.GetComTxTimebase(), timeout, this.ecu, "sender acknowledgement timeout", "interface element", interfaceElementHelper.InterfaceElements.First().Element));
                        }

                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                        return;
                    }
                    else if (timeout == 0.0)
                    {
                        comSignalGroup.ComNotification = "Rte_COMCbkTAck_" + comSignalGroup.GetName();
                        comSignalGroup.ComErrorNotification = "Rte_COMCbkTErr_" + comSignalGroup.GetName();
                        return;
                    }
                }
            }
            else
            {
                if (interfaceElementHelper.IsDataElement)
                {
                    // ComTimeout
                    if (interfaceElementHelper.TryGetAliveTimeout(out double aliveTimeout))
                    {
                        comSignalGroup.ComTimeoutNotification = "Rte_COMCbkTOut_" + comSignalGroup.GetName();
                        comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(aliveTimeout, this.GetComRxTimebase(), out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(this.GetComRxTimebase(), aliveTimeout, this.ecu, "receiver alive timeout", "data element", interfaceElementHelper.InterfaceElements.First().Element));
                        }

                        comSignalGroup.ComFirstTimeoutFactor = timingFactor;
                        comSignalGroup.ComTimeoutFactor = timingFactor;
                    }

                    // ComDataInvAction
                    switch (interfaceElementHelper.HandleInvalid)
                    {
                        case HandleInvalidEnum.NOTIFY:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.NOTIFY;
                            comSignalGroup.ComInvalidNotification = "Rte_COMCbkInv_" + comSignalGroup.GetName();
                            comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            break;

                        case HandleInvalidEnum.REPLACE:
                            comSignalGroup.ComDataInvalidAction = EnumComDataInvalidAction.REPLACE;
                            comSignalGroup.ComInvalidNotification = null;
                            if (interfaceElementHelper.IsComCallbackRequired)
                            {
                                comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            }
                            break;

                        case HandleInvalidEnum.NONE:
                        case HandleInvalidEnum.KEEP:
                            if (interfaceElementHelper.IsComCallbackRequired)
                            {
                                comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                            }
                            break;

                        default:
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.GenericComPluginErrorMessage(
                                    "Unknown HandleInvalidTypeEnum"));
                    }
                }
                else
                {
                    comSignalGroup.ComNotification = "Rte_COMCbk_" + comSignalGroup.GetName();
                }
            }
        }

        /// <summary>
        /// Follows UpdateComSignal for one group signal but has no early return. A missing or
        /// negative length gives bit size 0, and ComSignalLength uses the same (bits + 7) / 8 rule.
        /// With the OVERRIDE or TRANSFORMING_I_SIGNAL policy, the ISignal base type is used only
        /// when the base IDT is BOOLEAN or INTEGER and the signal base type is one of the listed
        /// kinds. Any other mismatch throws, and equal kinds keep the bit-size type.
        /// </summary>
        private void UpdateComGroupSignal(IComGroupSignal groupSignal, InterfaceElementHelper interfaceElementHelper,
            IISignalToIPduMapping subElementMapping, bool handleInvalid)
        {
            IISignal iSignal = subElementMapping.ISignalRef.Value;
            ISystemSignal systemSignal = iSignal.SystemSignalRef.Value;
            groupSignal.ComBitSize = iSignal.Length.Value == null || iSignal.Length.Value < 0 ? 0L : iSignal.Length.Value.Value;
            groupSignal.ComHandleId = currentHandleId++;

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
                groupSignal.ComSignalLength = (groupSignal.ComBitSize + 7) / 8;
            }

            if (groupSignal.ComSignalType != EnumComSignalType.UINT8_N)
            {
                groupSignal.ComSignalLength = null;
            }

            switch (subElementMapping.PackingByteOrder.Value)
            {
                case ByteOrderEnum.MOST_SIGNIFICANT_BYTE_FIRST:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.BIG_ENDIAN;
                    break;

                case ByteOrderEnum.MOST_SIGNIFICANT_BYTE_LAST:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.LITTLE_ENDIAN;
                    break;

                default:
                    groupSignal.ComSignalEndianess = EnumComSignalEndianess.OPAQUE;
                    break;
            }
            
            // The data type is looked up per group-signal mapping. When it is null, the type stays
            // based on bit size and no invalid value is written.
            IImplementationDataTypeContent dataType = interfaceElementHelper.GetDataType(subElementMapping);
            if (dataType != null)
            {
                if (iSignal.DataTypePolicy.Value == DataTypePolicyEnum.OVERRIDE || iSignal.DataTypePolicy.Value == DataTypePolicyEnum.TRANSFORMING_I_SIGNAL)
                {
                    ISwBaseType swBaseType = iSignal.GetBaseType();
                    if (swBaseType == null)
                    {
                        throw new ComGeneratorPluginException(ComGeneratorPluginMessages.BaseTypeNotSetErrorMessage(iSignal));
                    }

                    BaseTypeEnum swBaseTypeEnum = swBaseType.GetBaseType();
                    var baseIdt = ComGenerator.GetBaseIdt(dataType);
                    var idtBaseTypeEnum = baseIdt.GetBaseTypeEnum();
                    if ((idtBaseTypeEnum == BaseTypeEnum.BOOLEAN || idtBaseTypeEnum == BaseTypeEnum.INTEGER) &&
                        (swBaseTypeEnum == BaseTypeEnum.SIGNED_INTEGER || swBaseTypeEnum == BaseTypeEnum.CHARACTER ||
                         swBaseTypeEnum == BaseTypeEnum.FLAG || swBaseTypeEnum == BaseTypeEnum.FIXED_POINT ||
                         swBaseTypeEnum == BaseTypeEnum.ENUMERATION || swBaseTypeEnum == BaseTypeEnum.UNSIGNED_INTEGER ||
                         swBaseTypeEnum == BaseTypeEnum.FLOATING_POINT || swBaseTypeEnum == BaseTypeEnum.FLOATING_POINT_AS_FIXED_POINT ||
                         swBaseTypeEnum == BaseTypeEnum.BIT_FIELD))
                    {
                        uint baseTypeSize = ComGeneratorPluginHelper.GetBaseTypeSize(swBaseType);
                        groupSignal.ComSignalType = ConvertBaseTypeToComType(swBaseType, baseTypeSize);
                    }
                    else if (idtBaseTypeEnum != swBaseTypeEnum)
                    {
                        throw new ComGeneratorPluginException(ComGeneratorPluginMessages.ConversionNotSupportedErrorMessage(iSignal, baseIdt, iSignal.GetBaseType()));
                    }
                }
                else
                {
                    groupSignal.ComSignalType = ConvertBaseTypeToComType(dataType);
                }

                if (groupSignal.ComSignalType == EnumComSignalType.UINT8_N)
                {
                    groupSignal.ComSignalLength = ComGeneratorPluginHelper.GetSignalLength(dataType);
                }
            }
            
            groupSignal.ComInvalidNotification = null;
            if (handleInvalid && dataType!=null)
            {
                groupSignal.ComSignalDataInvalidValue = interfaceElementHelper.GetInvalidValue(subElementMapping);
            }
            else
            {
                groupSignal.ComSignalDataInvalidValue = null;
            }

            // Unlike plain signals, ComSignalInitValue is not cleared first, so an earlier value
            // stays when no numeric init value is found.
            var initValue = interfaceElementHelper.GetInitValue(subElementMapping);
            if (initValue != null)
            {
                ConstantValuePattern pattern = initValue.GetPattern();
                if (pattern == ConstantValuePattern.Scalar || pattern == ConstantValuePattern.Reference || pattern == ConstantValuePattern.ApplicationValue)
                {
                    // The compu method comes from the data type, or is null without one; rounding
                    // is half to even, as for signals.
                    double? convertedValue = initValue.GetResultingInternalScalar(dataType?.GetResultingCompuMethod(), interfaceElementHelper.InterfaceElements.Any(e => e.ApplicationDataType !=null));
                    if (convertedValue.HasValue)
                    {
                        // According to AUTOSAR spec COM should round instead of truncate.
                        groupSignal.ComSignalInitValue = (long)Math.Round(convertedValue.Value);
                    }
                }
            }

            if (subElementMapping.StartPosition.Value.HasValue)
            {
                groupSignal.ComBitPosition = subElementMapping.StartPosition.Value.Value;
            }

            // Group signals only carry PENDING and TRIGGERED_ON_CHANGE; every other transfer
            // property becomes null.
            ComGenerator.SetTransferProperty(groupSignal, subElementMapping);
            groupSignal.Description = systemSignal.SdDescription.Value;
            groupSignal.SystemTemplateSystemSignalRef = subElementMapping.AUTOSARPathName;
        }

        /// <summary>
        /// Rebuilds the false-mode settings from scratch. All fields are reset to NONE or null;
        /// cyclic timing makes the mode PERIODIC with offset and period factors; event-controlled
        /// timing turns NONE into DIRECT or PERIODIC into MIXED and adds the repetition count and
        /// period. Factors are read directly at index 0 of ComTimeBase, so SetTimebases must have
        /// run before.
        /// </summary>
        private void UpdateComTxModeFalse(IComTxModeFalse txMode, ITransmissionModeTiming timing)
        {
            if (txMode == null)
            {
                throw new ArgumentNullException("txMode");
            }

            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            // The IPdu three owners up is used only to name the source in error messages.
            var ipdu = (IISignalIPdu)timing.Owner.Owner.Owner;

            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;

            if (timing.CyclicTiming.Value != null)
            {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;
                // Offset and period are optional. A missing or empty value leaves its factor null
                // after the reset above.
                if (timing.CyclicTiming.Value.TimeOffset.Value != null)
                {
                    if (timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.Value, this.ecu,
                                    "starting time", "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                    }
                }

                if (timing.CyclicTiming.Value.TimePeriod.Value != null)
                {
                    if (timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.Value, this.ecu, "cyclic time",
                                    "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                    }
                }
            }

            // Example: cyclic plus event-controlled timing ends as MIXED; event-controlled timing
            // alone ends as DIRECT.
            if (timing.EventControlledTiming.Value != null)
            {
                if (txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.NONE)
                {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                }
                else if (txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.PERIODIC)
                {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                }

                // The model repetition count is raised by one: 2 in the model gives
                // ComTxModeNumberOfRepetitions 3. A missing count stays null.
                txMode.ComTxMode.ComTxModeNumberOfRepetitions =
                    timing.EventControlledTiming.Value.NumberOfRepetitions.Value.HasValue
                        ? timing.EventControlledTiming.Value.NumberOfRepetitions.Value.Value + 1
                        : (long?)null;

                if (timing.EventControlledTiming.Value.RepetitionPeriod.Value != null)
                {
                    if (timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out var timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.Value,
                                    this.ecu, "debounce time", "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as UpdateComTxModeFalse, applied to the true-mode container.
        /// </summary>
        private void UpdateComTxModeTrue(IComTxModeTrue txMode, ITransmissionModeTiming timing)
        {
            if (txMode == null)
            {
                throw new ArgumentNullException("txMode");
            }

            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            var ipdu = (IISignalIPdu)timing.Owner.Owner.Owner;

            txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.NONE;
            txMode.ComTxMode.ComTxModeNumberOfRepetitions = null;
            txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = null;
            txMode.ComTxMode.ComTxModeTimeOffsetFactor = null;
            txMode.ComTxMode.ComTxModeTimePeriodFactor = null;

            if (timing.CyclicTiming.Value != null)
            {
                txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.PERIODIC;
                if (timing.CyclicTiming.Value.TimeOffset.Value != null)
                {
                    if (timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.CyclicTiming.Value.TimeOffset.Value.Value.Value.Value, this.ecu,
                                    "starting time", "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeTimeOffsetFactor = timingFactor;
                    }
                }

                if (timing.CyclicTiming.Value.TimePeriod.Value != null)
                {
                    if (timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out long timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.CyclicTiming.Value.TimePeriod.Value.Value.Value.Value, this.ecu, "cyclic time",
                                    "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeTimePeriodFactor = timingFactor;
                    }
                }
            }

            if (timing.EventControlledTiming.Value != null)
            {
                if (txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.NONE)
                {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.DIRECT;
                }
                else if (txMode.ComTxMode.ComTxModeMode == EnumComTxModeMode.PERIODIC)
                {
                    txMode.ComTxMode.ComTxModeMode = EnumComTxModeMode.MIXED;
                }

                txMode.ComTxMode.ComTxModeNumberOfRepetitions =
                    timing.EventControlledTiming.Value.NumberOfRepetitions.Value.HasValue
                        ? timing.EventControlledTiming.Value.NumberOfRepetitions.Value.Value + 1
                        : (long?)null;

                if (timing.EventControlledTiming.Value.RepetitionPeriod.Value != null)
                {
                    if (timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.HasValue)
                    {
                        if (!ComGeneratorPluginHelper.CalculateTimingFactor(
                                timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.Value,
                                this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                out var timingFactor))
                        {
                            throw new ComGeneratorPluginException(
                                ComGeneratorPluginMessages.InvalidTimingFactorErrorMessage(
                                    this.comConfigurationWrapper.ComGeneral.ComTimeBase[0].ComTxTimeBase,
                                    timing.EventControlledTiming.Value.RepetitionPeriod.Value.Value.Value.Value,
                                    this.ecu, "debounce time", "signal IPDU", ipdu));
                        }

                        txMode.ComTxMode.ComTxModeRepetitionPeriodFactor = timingFactor;
                    }
                }
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// Set the Com time base from SystemDesk Com configuration.
        /// </summary>
        private void SetTimebases()
        {
            // Missing ECU time bases read as 0.0, and the defaults below replace them with 0.01,
            // as they do negative values.
            double rxTimeBase = this.ecu.ComConfigurationRxTimeBase.Value ?? 0.0;
            double txTimeBase = this.ecu.ComConfigurationTxTimeBase.Value ?? 0.0;
            double gwTimeBase = this.ecu.ComConfigurationGwTimeBase.Value ?? 0.0;

            // ComConfigurationTimeBase is always set to 0.0. The getters read it only when no
            // ComTimeBase container exists, and then return 0.01.
            this.comConfigurationWrapper.ComGeneral.ComConfigurationTimeBase = 0.0;

            // An existing time base container is reused; otherwise one is added, so the
            // transmission mode updates can index ComTimeBase[0].
            if (!ComGeneratorPluginHelper.CheckOptionalContainer<IComTimeBase>(comConfigurationWrapper.ComGeneral.ComTimeBase, out var comTimebase))
            {
                comTimebase = comConfigurationWrapper.ComGeneral.ComTimeBase.AddNew("ComTimeBase");
            }

            comTimebase.ComRxTimeBase = rxTimeBase > 0.0 ? rxTimeBase : 0.01;
            comTimebase.ComTxTimeBase = txTimeBase > 0.0 ? txTimeBase : 0.01;
            comTimebase.ComGwTimeBase = gwTimeBase > 0.0 ? gwTimeBase : 0.01;
        }

        /// <summary>
        /// Prefers the ComTimeBase container and falls back to ComConfigurationTimeBase. Any value
        /// not strictly positive, NaN included, becomes 0.01. Example: 0.0 gives 0.01, and 0.005
        /// stays 0.005.
        /// </summary>
        private double GetComRxTimebase()
        {
            double returnValue;
            if (ComGeneratorPluginHelper.CheckOptionalContainer<IComTimeBase>(comConfigurationWrapper.ComGeneral.ComTimeBase, out var comTimebase))
            {
                returnValue = comTimebase.ComRxTimeBase;
            }
            else
            {
                returnValue = comConfigurationWrapper.ComGeneral.ComConfigurationTimeBase;
            }

            if (!(returnValue > 0.0))
            {
                return 0.01;
            }

            return returnValue;
        }

        /// <summary>
        /// Same rule as GetComRxTimebase, applied to the Tx time base.
        /// </summary>
        private double GetComTxTimebase()
        {
            double returnValue;
            if (ComGeneratorPluginHelper.CheckOptionalContainer<IComTimeBase>(comConfigurationWrapper.ComGeneral.ComTimeBase, out var comTimebase))
            {
                returnValue = comTimebase.ComTxTimeBase;
            }
            else
            {
                returnValue = comConfigurationWrapper.ComGeneral.ComConfigurationTimeBase;
            }

            if (!(returnValue > 0.0))
            {
                return 0.01;
            }

            return returnValue;
        }


        /// <summary>
        /// Creates a dictionary with a mapping between SystemSignals and their mappings
        /// </summary>
        /// <param name="rootComponentInstance">Component instance that builds the basis</param>
        /// <returns>Dictionary with a mapping between SystemSignals and their mappings</returns>
        private static Dictionary<IARElement, List<IDataMapping>> CreateSystemSignalToMappingDictionary(ComponentInstance rootComponentInstance)
        {
            // Walks every interface element of every root composition port. Each data mapping is
            // filed under its system signal or signal group, and stored once per list even when
            // reached through several ports.
            Dictionary<IARElement, List<IDataMapping>> systemSignalToMappingDictionary = new Dictionary<IARElement, List<IDataMapping>>();

            // Create mapping dictionary
            foreach (var port in rootComponentInstance.Ports.Values)
            {
                foreach (var element in port.Interface.Elements.Values)
                {
                    foreach (var dataMapping in ComGeneratorPluginHelper.GetSignalMappings(element))
                    {
                        var target = dataMapping.GetSystemSignalOrGroup();
                        if (!systemSignalToMappingDictionary.TryGetValue( target, out var mappingList))
                        {                            
                            mappingList = new List<IDataMapping>();
                            systemSignalToMappingDictionary.Add(target, mappingList);
                        }

                        if (!mappingList.Contains(dataMapping))
                        {
                            mappingList.Add(dataMapping);
                        }
                    }
                }
            }

            return systemSignalToMappingDictionary;
        }

        /// <summary>
        /// Finds the element type below any arrays, and non-VALUE categories map to UINT8_N.
        /// Without a base type, the short name picks a fixed type, and unknown names give UINT8_N.
        /// Otherwise the base type encoding and size decide.
        /// </summary>
        private static EnumComSignalType ConvertBaseTypeToComType(IImplementationDataTypeContent dataType)
        {
            dataType = GetBaseIdt(dataType);

            if (!"VALUE".Equals(dataType.Category.Value, StringComparison.InvariantCulture))
            {
                // Not supported: CURVE, MAP, ASCII, VAL_BLK
                return EnumComSignalType.UINT8_N;
            }

            ISwBaseType baseType = dataType.GetBaseType();

            if (baseType == null)
            {
                switch (dataType.ShortName.Value)
                {
                    case "boolean":
                        return EnumComSignalType.BOOLEAN;

                    case "uint8":
                        return EnumComSignalType.UINT8;

                    case "sint8":
                        return EnumComSignalType.SINT8;

                    case "uint16":
                        return EnumComSignalType.UINT16;

                    case "sint16":
                        return EnumComSignalType.SINT16;
                    case "uint32":
                        return EnumComSignalType.UINT32;
                    case "sint32":
                        return EnumComSignalType.SINT32;
                    default:
                        return EnumComSignalType.UINT8_N;
                }

            }

            uint baseTypeSize = ComGeneratorPluginHelper.GetBaseTypeSize(dataType);
            return ComGenerator.ConvertBaseTypeToComType(baseType, baseTypeSize);
        }

        /// <summary>
        /// Resolves references and goes down through nested ARRAY categories until a non-array type
        /// is reached. Example: an array of arrays of uint8 resolves to the uint8 element type.
        /// </summary>
        private static IImplementationDataTypeContent GetBaseIdt(IImplementationDataTypeContent dataType)
        {
            dataType = dataType.ResolveReference();
            while ("ARRAY".Equals(dataType.Category.Value, StringComparison.InvariantCulture))
            {
                dataType = dataType.GetArrayElement().ResolveReference();
            }
            return dataType;
        }
        
        /// <summary>
        /// Maps encoding and size. BOOLEAN gives BOOLEAN; NONE gives UINT8 for size 1, UINT16 up to
        /// 2 and UINT32 up to 4; 2C gives the signed types for the same sizes. Larger sizes,
        /// character encodings and any other encoding give UINT8_N. Example: 2C with size 4 gives
        /// SINT32, and with size 8 UINT8_N.
        /// </summary>
        private static EnumComSignalType ConvertBaseTypeToComType(ISwBaseType swBaseType, uint baseTypeSize)
        {
            if ("BOOLEAN".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture))
            {
                return EnumComSignalType.BOOLEAN;
            }
            else if ("NONE".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture))
            {
                if (baseTypeSize == 1)
                {
                    return EnumComSignalType.UINT8;
                }
                else if (baseTypeSize <= 2)
                {
                    return EnumComSignalType.UINT16;
                }
                else if (baseTypeSize <= 4)
                {
                    return EnumComSignalType.UINT32;
                }
                else
                {
                    return EnumComSignalType.UINT8_N;
                }
            }
            else if ("2C".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture))
            {
                if (baseTypeSize == 1)
                {
                    return EnumComSignalType.SINT8;
                }
                else if (baseTypeSize <= 2)
                {
                    return EnumComSignalType.SINT16;
                }
                else if (baseTypeSize <= 4)
                {
                    return EnumComSignalType.SINT32;
                }
                else
                {
                    return EnumComSignalType.UINT8_N;
                }
            }
            else if ("ISO-8859-1".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture) ||
                    "ISO-8859-2".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture) ||
                    "WINDOWS-1252".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture) ||
                    "UTF-8".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture) ||
                    "UCS-2".Equals(swBaseType.BaseTypeEncoding.Value, StringComparison.InvariantCulture))
            {
                // Not supported. The implementation for UTF-8 and UCS-2 is missing in the SDG spec.
                return EnumComSignalType.UINT8_N;
            }

            return EnumComSignalType.UINT8_N;
        }


        /// <summary>
        /// Copies the five named transfer properties; any other value clears ComTransferProperty.
        /// </summary>
        private static void SetTransferProperty(IComSignal comSignal, IISignalToIPduMapping mapping)
        {
            switch (mapping.TransferProperty.Value)
            {
                case TransferPropertyEnum.TRIGGERED:
                    comSignal.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED;
                    break;
                case TransferPropertyEnum.PENDING:
                    comSignal.ComTransferProperty =
                        EnumComTransferProperty.PENDING;
                    break;
                case TransferPropertyEnum.TRIGGERED_ON_CHANGE:
                    comSignal.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_ON_CHANGE;
                    break;
                case TransferPropertyEnum.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION:
                    comSignal.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION;
                    break;
                case TransferPropertyEnum.TRIGGERED_WITHOUT_REPETITION:
                    comSignal.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_WITHOUT_REPETITION;
                    break;
                default:
                    comSignal.ComTransferProperty = null;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as for signals, applied to a signal group.
        /// </summary>
        private static void SetTransferProperty(IComSignalGroup comSignalGroup, IISignalToIPduMapping mapping)
        {
            switch (mapping.TransferProperty.Value)
            {
                case TransferPropertyEnum.TRIGGERED:
                    comSignalGroup.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED;
                    break;
                case TransferPropertyEnum.PENDING:
                    comSignalGroup.ComTransferProperty =
                        EnumComTransferProperty.PENDING;
                    break;
                case TransferPropertyEnum.TRIGGERED_ON_CHANGE:
                    comSignalGroup.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_ON_CHANGE;
                    break;
                case TransferPropertyEnum.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION:
                    comSignalGroup.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION;
                    break;
                case TransferPropertyEnum.TRIGGERED_WITHOUT_REPETITION:
                    comSignalGroup.ComTransferProperty =
                        EnumComTransferProperty.TRIGGERED_WITHOUT_REPETITION;
                    break;
                default:
                    comSignalGroup.ComTransferProperty = null;
                    break;
            }
        }

        /// <summary>
        /// The group-signal property uses its own enum type, and only two values are carried over
        /// to it.
        /// </summary>
        private static void SetTransferProperty(IComGroupSignal comGroupSignal, IISignalToIPduMapping mapping)
        {
            switch (mapping.TransferProperty.Value)
            {
                case TransferPropertyEnum.PENDING:
                    comGroupSignal.ComTransferProperty = EnumComTransferProperty1.PENDING;
                    break;
                case TransferPropertyEnum.TRIGGERED_ON_CHANGE:
                    comGroupSignal.ComTransferProperty = EnumComTransferProperty1.TRIGGERED_ON_CHANGE;
                    break;
                default:
                    comGroupSignal.ComTransferProperty = null;
                    break;
            }
        }
        #endregion
    }
}
