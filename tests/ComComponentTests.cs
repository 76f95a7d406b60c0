/*
 * Runs the plug-in's "Update COM Component" job and checks the BSW behavior it writes into the
 * sample model. It checks the Rx and Tx main-function module entries, one schedulable entity
 * implementing each entry, and one timing event per entity whose period follows the Com Tx and Rx
 * time bases. It also checks the single event mapping the job records on the input. Two tests
 * first run "Update COM Configuration" so that the Com time bases exist. RunComponent opens a
 * FeatureResultLayer scope around the job, so the child result reported during the run can be read
 * back as success.
 */
using HostStandIn;
using torneTec.SystemDesk.BSWPluginBase;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.BswEventSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswInterfaces;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ECUCDescriptionTemplate;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;
using Xunit;

namespace ComGeneratorPlugin.Tests;

/// <summary>The job "Update COM Component": the Com main functions, their entities, timing events and event mapping.</summary>
public class ComComponentTests
{
    /// <summary>
    /// The configuration job runs first, so the periods below are 0.01 for Tx and 0.005 for Rx
    /// rather than the 0.01 fallback both get in the test without time bases.
    /// </summary>
    [Fact]
    public void CreatesTheMainFunctionsWithEntitiesTimedByTheComTimeBasesAndMapsTheEvents()
    {
        var (input, _) = Host.Sample();
        Host.Run(input, "Update COM Configuration");

        var (result, success) = RunComponent(input);

        Assert.NotNull(result);
        Assert.True(success);
        var behavior = Behavior(input);
        // The module entries are read from the behavior's raw "ModuleEntries" value, in the order
        // the job stored them.
        var entries = Entity.Of(behavior).Values["ModuleEntries"] as List<IBswModuleEntry>;
        Assert.Equal(["Com_MainFunctionRx", "Com_MainFunctionTx"], entries.Select(e => e.ShortName.Value));
        // Zip pairs the entries in order with service ids 24 and 25, so the Rx main function must
        // come first and get 24, and the Tx main function gets 25.
        foreach (var (entry, serviceId) in entries.Zip(new uint?[] { 24, 25 }))
        {
            Assert.Equal(BswCallTypeEnum.SCHEDULED, entry.CallType.Value);
            Assert.Equal(BswExecutionContextEnum.TASK, entry.ExecutionContext.Value);
            Assert.False(entry.IsReentrant.Value);
            Assert.True(entry.IsSynchronous.Value);
            Assert.Equal(entry.ShortName.Value, entry.Role.Value);
            Assert.Equal(serviceId, entry.ServiceId.Value);
            Assert.Equal(SwServiceImplPolicyEnum.STANDARD, entry.SwServiceImplPolicy.Value);
        }

        var rxEntity = EntityNamed(behavior, "Com_MainFunctionRx");
        var txEntity = EntityNamed(behavior, "Com_MainFunctionTx");
        // Assert.Same demands the very entry objects from the list, not equal copies, so each
        // entity must reference an existing entry.
        Assert.Same(entries[0], rxEntity.ImplementedEntryRef.Value);
        Assert.Same(entries[1], txEntity.ImplementedEntryRef.Value);
        var txEvent = EventNamed(behavior, "Com_MainFunctionTx_Event");
        var rxEvent = EventNamed(behavior, "Com_MainFunctionRx_Event");
        Assert.Equal(0.01, txEvent.Period.Value);
        Assert.Same(txEntity, txEvent.StartsOnEventRef.Value);
        Assert.Equal(0.005, rxEvent.Period.Value);
        Assert.Same(rxEntity, rxEvent.StartsOnEventRef.Value);
        // The tuple order (implementation, Tx event, Rx event) is the parameter order of
        // GenerateEventMapping, which FailingMappingInput overrides.
        Assert.Equal((Implementation(input), txEvent, rxEvent), Assert.Single(input.EventMappings));
    }

    [Fact]
    public void ASecondRunReusesTheElementsAndRefreshesThePeriods()
    {
        var (input, _) = Host.Sample();
        Host.Run(input, "Update COM Configuration");
        RunComponent(input);
        var behavior = Behavior(input);
        // ToList takes snapshots, so the comparison after the second run shows that no element was
        // added, removed or reordered.
        var entities = behavior.Entitys.ToList();
        var events = behavior.Events.ToList();
        // Only the Tx time base changes between the runs, so only the Tx event's period should
        // move, from 0.01 to 0.02.
        input.Com().ComGeneral.ComTimeBase[0].ComTxTimeBase = 0.02;

        var (_, success) = RunComponent(input);

        Assert.True(success);
        Assert.Same(behavior, Behavior(input));
        Assert.Equal(entities, behavior.Entitys);
        Assert.Equal(events, behavior.Events);
        Assert.Equal(0.02, EventNamed(behavior, "Com_MainFunctionTx_Event").Period.Value);
        Assert.Equal(0.005, EventNamed(behavior, "Com_MainFunctionRx_Event").Period.Value);
        // Still exactly one mapping after two runs, so the rerun does not add a second one.
        Assert.Equal((Implementation(input), EventNamed(behavior, "Com_MainFunctionTx_Event"), EventNamed(behavior, "Com_MainFunctionRx_Event")),
            Assert.Single(input.EventMappings));
    }

    [Fact]
    public void WithoutAComTimeBaseContainerThePeriodsFallBackTo10Ms()
    {
        var (input, _) = Host.Sample();
        // The configuration job is not run here, so the sample has no ComTimeBase container and
        // the job must fall back on a default period.
        Assert.Empty(input.Com().ComGeneral.ComTimeBase);

        RunComponent(input);

        var behavior = Behavior(input);
        Assert.Equal(0.01, EventNamed(behavior, "Com_MainFunctionTx_Event").Period.Value);
        Assert.Equal(0.01, EventNamed(behavior, "Com_MainFunctionRx_Event").Period.Value);
    }

    [Fact]
    public void AFailedEventMappingMakesTheResultFail()
    {
        var (sample, _) = Host.Sample();
        // The input is rebuilt from the sample's parts so that only GenerateEventMapping behaves
        // differently.
        var input = new FailingMappingInput(sample.EcuConfigurationEntity, sample.ModuleConfigurationEntity, sample.GetModule<ICom>());

        var (_, success) = RunComponent(input);

        // The job itself completes, but the false child result reported by the mapping step must
        // become the outcome read from the scope.
        Assert.False(success);
    }

    /// <summary>
    /// The scope is created before the run, and ChildResult is read while the scope is still open,
    /// because `using var` disposes it only when the method returns.
    /// </summary>
    private static (IPluginResults Result, bool? Success) RunComponent(BswPluginInput input)
    {
        using var scope = FeatureResultLayer.Create();
        var result = Host.Run(input, "Update COM Component");
        return (result, scope.ChildResult);
    }

    private static IBswImplementation Implementation(BswPluginInput input) =>
        (IBswImplementation)Entity.Of(input.ModuleConfigurationEntity).Values["ModuleDescriptionRef"];

    private static IBswInternalBehavior Behavior(BswPluginInput input) => Implementation(input).BehaviorRef.Value;

    /// <summary>
    /// Assert.Single with a predicate fails on no match and on several matches, so it also proves
    /// the job made no duplicate entity.
    /// </summary>
    private static IBswModuleEntity EntityNamed(IBswInternalBehavior behavior, string name) =>
        Assert.Single(behavior.Entitys.OfType<IBswSchedulableEntity>(), e => e.ShortName.Value == name);

    private static IBswTimingEvent EventNamed(IBswInternalBehavior behavior, string name) =>
        Assert.Single(behavior.Events.OfType<IBswTimingEvent>(), e => e.ShortName.Value == name);

    /// <summary>A host whose event mapping fails.</summary>
    private class FailingMappingInput(IEcuConfigurationEntity ecu, IEcucModuleConfigurationValues module, ICom com)
        : BswPluginInput(ecu, module, com)
    {
        /// <summary>
        /// Reports a failed child result to the current layer instead of recording a mapping.
        /// </summary>
        public override void GenerateEventMapping(IBswImplementation implementation, IBswTimingEvent txEvent, IBswTimingEvent rxEvent) =>
            FeatureResultLayer.Current.ReportChild(false);
    }
}
