/*
 * Runs "Update COM Configuration" on the sample, whose software-component ports, com specs,
 * invalidation policies and sender-receiver data mappings lead to the system signals. It checks
 * what the job takes from them for the Com signals and the signal group. That covers notification
 * callback names (a prefix plus the Com signal name), timeout and first-timeout factors, init
 * values, invalid values and data-invalid actions. Most tests change one part of this chain before
 * the run and check either the changed values or the message codes the job logs, read through
 * Host.MessageCodes.
 */
using HostStandIn;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.DataMapping;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;
using Xunit;

namespace ComGeneratorPlugin.Tests;

/// <summary>Update COM Configuration with the software-component data mapped to the signals.</summary>
public class MappedDataTests
{
    private const string Update = "Update COM Configuration";

    /// <summary>
    /// Single fails when the name is missing or repeated.
    /// </summary>
    private static IComSignal Signal(ICom com, string name) => com.ComConfig.ComSignal.Single(s => s.GetName() == name);

    [Fact]
    public void MappedComponentsGiveNotificationsTimeoutsInvalidAndInitValues()
    {
        var (input, _) = Host.Sample();

        Host.Run(input, Update);

        var com = input.Com();
        var sent = Signal(com, "ComTxSig8_Map");
        // A sent signal gets acknowledgement, error and timeout callbacks, each formed as a prefix
        // followed by the Com signal name, for example "Rte_COMCbkTAck_" plus "ComTxSig8_Map".
        Assert.Equal(("Rte_COMCbkTAck_ComTxSig8_Map", "Rte_COMCbkTErr_ComTxSig8_Map", "Rte_COMCbkTOut_ComTxSig8_Map"), (sent.ComNotification, sent.ComErrorNotification, sent.ComTimeoutNotification));
        // For this sent signal the timeout factor and the first timeout factor are equal.
        Assert.Equal((5L, 5L, 3L), (sent.ComTimeoutFactor, sent.ComFirstTimeoutFactor, sent.ComSignalInitValue));

        var received = Signal(com, "ComRxSig16_Map");
        // A received signal uses the prefix "Rte_COMCbk_" for its notification and
        // "Rte_COMCbkTOut_" for its timeout callback.
        Assert.Equal(("Rte_COMCbk_ComRxSig16_Map", "Rte_COMCbkTOut_ComRxSig16_Map"), (received.ComNotification, received.ComTimeoutNotification));
        Assert.Equal(20L, received.ComTimeoutFactor);
        // The received 16-bit signal replaces invalid data, with 65535 as the invalid value.
        Assert.Equal((EnumComDataInvalidAction.REPLACE, 65535L), (received.ComDataInvalidAction.Value, received.ComSignalDataInvalidValue.Value));
        Assert.Equal(21L, received.ComSignalInitValue);
        // The data mapping keeps the signal UINT16.
        Assert.Equal(EnumComSignalType.UINT16, received.ComSignalType);

        Assert.Equal("Rte_COMCbk_ComRxSig8_Map", Signal(com, "ComRxSig8_Map").ComNotification);

        var group = com.ComConfig.ComSignalGroup.Single();
        // The group's action is NOTIFY, so it gets an invalid-data callback alongside the error
        // callback.
        Assert.Equal((EnumComDataInvalidAction.NOTIFY, "Rte_COMCbkInv_ComRxGroup_Map", "Rte_COMCbkTErr_ComRxGroup_Map"), (group.ComDataInvalidAction.Value, group.ComInvalidNotification, group.ComErrorNotification));
        Assert.Equal(6L, group.ComTimeoutFactor);
        // Init and invalid values come per group signal, in the order of the group's member list.
        Assert.Equal([(7L, 255L), (300L, 65535L)], group.ComGroupSignal.Select(s => (s.ComSignalInitValue.Value, s.ComSignalDataInvalidValue.Value)));
    }

    [Fact]
    public void EventsOfElementsThatDoNotResolveOnTheirComponentAreIgnored()
    {
        var (input, model) = Host.Sample();
        // The send point and a second receive event name ports of the root composition, not of their components.
        model.Get<IVariableAccess>("dspTx").AccessedVariable.Value.AutosarVariableIref.Value.PortPrototypeRef.Set(model.Get<IPPortPrototype>("c_PpTx"));
        var runRx = model.Get<IRunnableEntity>("runRx");
        // The added receive event sits on the receiving runnable's behavior and starts that
        // runnable, but its instance reference names the root composition's port c_RpSpeed.
        var received = Entity.Create<IDataReceivedEvent>(runRx.Owner);
        received.StartOnEventRef.Set(runRx);
        received.DataIref.Set(Entity.Create<IRVariableInAtomicSwcInstanceRef>(received));
        received.DataIref.Value.ContextRPortRef.Set(model.Get<IRPortPrototype>("c_RpSpeed"));
        received.DataIref.Value.TargetDataElementRef.Set(model.Get<IVariableDataPrototype>("de_Speed"));
        ((List<IRTEEvent>)((ISwcInternalBehavior)runRx.Owner).Events).Add(received);

        Host.Run(input, Update);

        // Neither the redirected send point nor the added event may produce an error.
        Assert.DoesNotContain(MessageLog.Entries, e => e.Message.Severity == Severity.Error);
        // The receiver still gets its callback from the event that does resolve.
        Assert.Equal("Rte_COMCbk_ComRxSig16_Map", Signal(input.Com(), "ComRxSig16_Map").ComNotification);
    }

    [Fact]
    public void GroupSignalsAreFoundInTheSignalGroupMappingThatMapsThem()
    {
        var (input, model) = Host.Sample();
        // The record's second member is mapped by a second signal group mapping of its own.
        var system = model.Get<ISystem>("sys");
        var first = system.DataMappings.OfType<ISenderReceiverToSignalGroupMapping>().Single();
        // The second mapping names the same data element and signal group as the first and takes
        // over the first mapping's second element mapping.
        var second = Entity.Create<ISenderReceiverToSignalGroupMapping>(system);
        second.DataElementIref.Set(first.DataElementIref.Value);
        second.SystemSignalGroupRef.Set(first.SystemSignalGroupRef.Value);
        var elementMappings = (List<ISenderRecCompositeElementMapping>)first.ElementMappings;
        ((List<ISenderRecCompositeElementMapping>)second.ElementMappings).Add(elementMappings[1]);
        elementMappings.RemoveAt(1);
        ((List<IDataMapping>)system.DataMappings).Add(second);

        Host.Run(input, Update);

        Assert.DoesNotContain(MessageLog.Entries, e => e.Message.Severity == Severity.Error);
        // The values match the unchanged sample's, so the job must collect element mappings from
        // both signal group mappings.
        Assert.Equal([(7L, 255L), (300L, 65535L)], input.Com().ComConfig.ComSignalGroup.Single().ComGroupSignal.Select(s => (s.ComSignalInitValue.Value, s.ComSignalDataInvalidValue.Value)));
    }

    [Fact]
    public void SecondRunWithoutAliveTimeoutClearsTheTimeoutOfTheSignalGroup()
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Update); // The group starts with a timeout factor and the timeout and error callbacks.
        // Only the alive timeout of the receiving port's non-queued com spec is removed.
        model.Get<IRPortPrototype>("r_RpRec").RequiredComSpecs.OfType<INonqueuedReceiverComSpec>().Single().AliveTimeout.Set(null);

        Host.Run(input, Update);

        var group = input.Com().ComConfig.ComSignalGroup.Single();
        // Without an alive timeout, the timeout factor, first timeout factor, timeout callback and
        // error callback written by the first run are all cleared.
        Assert.Equal((null, null, null, null), (group.ComTimeoutFactor, group.ComFirstTimeoutFactor, group.ComTimeoutNotification, group.ComErrorNotification));
        // The receive and invalid-data callbacks do not depend on the timeout and stay.
        Assert.Equal(("Rte_COMCbk_ComRxGroup_Map", "Rte_COMCbkInv_ComRxGroup_Map"), (group.ComNotification, group.ComInvalidNotification));
    }

    [Fact]
    public void InvalidValueBeyondTheLongRangeIsWrittenAsZero()
    {
        var (input, model) = Host.Sample();
        ((INumericalValueSpecification)model.Get<IImplementationDataType>("idt_uint8").InvalidValue).Value.Set(long.MaxValue);

        Host.Run(input, Update);

        Assert.DoesNotContain(MessageLog.Entries, e => e.Message.Severity == Severity.Error);
        // The value is written as 0 without any error being logged.
        Assert.Equal(0L, input.Com().ComConfig.ComSignalGroup.Single().ComGroupSignal.First().ComSignalDataInvalidValue);
    }

    [Fact]
    public void ZeroAcknowledgementTimeoutGivesTheCallbacksWithoutTimeout()
    {
        var (input, model) = Host.Sample();
        var comSpec = model.Get<IPPortPrototype>("s_PpTx").ProvidedComSpecs.OfType<ISenderComSpec>().Single();
        // Setting the acknowledgement timeout to zero leaves the acknowledgement itself in place.
        comSpec.TransmissionAcknowledge.Value.Timeout.Set(0.0);

        Host.Run(input, Update);

        var sent = Signal(input.Com(), "ComTxSig8_Map");
        Assert.Equal(("Rte_COMCbkTAck_ComTxSig8_Map", "Rte_COMCbkTErr_ComTxSig8_Map"), (sent.ComNotification, sent.ComErrorNotification));
        // A zero timeout gives neither a timeout callback nor a timeout factor.
        Assert.Null(sent.ComTimeoutNotification);
        Assert.Null(sent.ComTimeoutFactor);
    }

    [Fact]
    public void ShortestAliveTimeoutWinsWithAWarning()
    {
        var (input, model) = Host.Sample();
        var rootPort = model.Get<IRPortPrototype>("c_RpSpeed");
        // A second non-queued com spec for the same data element is added on the root
        // composition's port, with an alive timeout of 0.05 s.
        var comSpec = Entity.Create<INonqueuedReceiverComSpec>(rootPort);
        comSpec.DataElementRef.Set(model.Get<IVariableDataPrototype>("de_Speed"));
        comSpec.AliveTimeout.Set(0.05);
        ((List<IRPortComSpec>)rootPort.RequiredComSpecs).Add(comSpec);

        Host.Run(input, Update);

        // The factor drops from the sample's 20 to 10, and message code 1114 is logged.
        Assert.Equal(10L, Signal(input.Com(), "ComRxSig16_Map").ComTimeoutFactor);
        Assert.Contains(1114, Host.MessageCodes());
    }

    [Fact]
    public void InconsistentInvalidationIsAnError()
    {
        var (input, model) = Host.Sample();
        // The root composition's port gets an interface of its own whose element is notified, not replaced.
        var system = model.Get<ISystem>("sys");
        // The new interface belongs to the system and gets an element named like the original and
        // typed with the same application data type.
        var otherInterface = Entity.Create<ISenderReceiverInterface>(system);
        var element = Entity.Create<IVariableDataPrototype>(otherInterface);
        element.ShortName.Set("Speed");
        element.TypeTref.Set(model.Get<IApplicationDataType>("adt_speed"));
        ((List<IVariableDataPrototype>)otherInterface.DataElements).Add(element);
        var policy = Entity.Create<IInvalidationPolicy>(otherInterface);
        policy.DataElementRef.Set(element);
        policy.HandleInvalid.Set(HandleInvalidEnum.NOTIFY);
        ((List<IInvalidationPolicy>)otherInterface.InvalidationPolicys).Add(policy);
        // The root port and the second data mapping both switch to the new element, so the same
        // signal is reached both through a NOTIFY policy and through the sample's own policy.
        model.Get<IRPortPrototype>("c_RpSpeed").InterfaceTref.Set(otherInterface);
        ((ISenderReceiverToSignalMapping)system.DataMappings.ElementAt(1)).DataElementIref.Value.TargetDataPrototypeRef.Set(element);

        Host.Run(input, Update);

        // Only the logged message code 1116 is checked.
        Assert.Contains(1116, Host.MessageCodes());
    }

    [Theory]
    [InlineData("IEEE754", 32, false)]
    [InlineData("2C", 16, true)]
    public void OnlyFloatDataMayGoOnAnIntegralSignalOfAnotherBaseType(string encoding, long size, bool rejected)
    {
        var (input, model) = Host.Sample();
        // A standalone base type with no owner replaces the implementation type's base type, with
        // the encoding and size given by the theory.
        var baseType = Entity.Create<ISwBaseType>(null);
        baseType.BaseTypeEncoding.Set(encoding);
        baseType.BaseTypeSize.Set(size);
        model.Get<IImplementationDataType>("idt_uint8").BaseTypeRef.Set(baseType);

        Host.Run(input, Update);

        // Message code 1132 must be logged only for the 16-bit two's-complement case.
        Assert.Equal(rejected, Host.MessageCodes().Contains(1132));
        // The sent signal keeps its notification only when the data is accepted.
        Assert.Equal(!rejected, Signal(input.Com(), "ComTxSig8_Map").ComNotification != null);
    }
}
