/*
 * Runs "Update COM Configuration" on the sample model, or on a copy changed through the
 * ModelReader, and checks the Com module it writes. The checks cover IPDU groups and their group
 * references, IPDUs with direction, size, Rx handle ids and transmission modes, signals and group
 * signals with type, byte length, endianness, bit position and handle id, transfer properties, and
 * the messages logged. Many tests run the job once, change the model, and run it again, so the
 * assertions show that a rerun overwrites or clears what the first run wrote. The private helpers
 * find containers by name and render signals and transmission modes as strings, so a whole list
 * compares in one assertion.
 */
using HostStandIn;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.BSWPluginBase;
using torneTec.SystemDesk.BSWPluginBase.PluginInterface;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.Com;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.DsSim_4_1_2.EcuC;
using Xunit;

namespace ComGeneratorPlugin.Tests;

/// <summary>"Update COM Configuration" on the example's sample, and on small changes of it.</summary>
public class ComConfigurationTests
{
    /// <summary>
    /// The message codes are only matched against logged and displayed entries.
    /// </summary>
    private const string Job = "Update COM Configuration";
    private const int InvalidTimingFactor = 1110, GlobalPduNotFound = 1121, OverwriteQuestion = 1102;

    [Fact]
    public void GeneratesTheComConfigurationOfTheSample()
    {
        var (input, _) = Host.Sample();

        // IsType demands exactly PluginResults, not a subtype.
        var result = Assert.IsType<PluginResults>(Host.Run(input, Job));

        var com = input.Com();
        // The results list the Com module as their only module, the same object the input holds.
        Assert.Same(com, Assert.Single(result.Modules));
        Assert.DoesNotContain(MessageLog.Entries, e => e.Message.Severity == Severity.Error);
        // The contained group Ecu1_DiagIPdus references the containing group Ecu1_AllIPdus, and
        // the containing group references none, hence the empty text after its colon.
        Assert.Equal(["Ecu1_AllIPdus: ", "Ecu1_DiagIPdus: /Com/ComConfig/Ecu1_AllIPdus"],
            com.ComConfig.ComIPduGroup.Select(g => $"{g.GetName()}: {string.Join(",", g.ComIPduGroupGroupRef)}"));
        // Only RECEIVE IPDUs get an Rx handle id; the null of a SEND IPDU prints as "-".
        Assert.Equal(
        [
            "PduTx1 SEND size 8 rx - group /Com/ComConfig/Ecu1_AllIPdus pdu /EcuC/PduCollection/PduTx1",
            "PduTx2 SEND size 5 rx - group /Com/ComConfig/Ecu1_AllIPdus pdu /EcuC/PduCollection/PduTx2",
            "PduRx1 RECEIVE size 4 rx 4 group /Com/ComConfig/Ecu1_AllIPdus pdu /EcuC/PduCollection/PduRx1",
            "PduRx2 RECEIVE size 4 rx 8 group /Com/ComConfig/Ecu1_DiagIPdus pdu /EcuC/PduCollection/PduRx2",
        ], com.ComConfig.ComIPdu.Select(p =>
            $"{p.GetName()} {p.ComIpduDirection} size {p.ComIPduSize} rx {p.ComIPduRxHandleId?.ToString() ?? "-"} group {string.Join(",", p.ComIPduGroupRef)} pdu {p.PduIdRef}"));
        // TxMode renders every factor of the true transmission mode, with "-" for an unset one: a
        // periodic mode carries offset and period, a direct mode carries repetitions and
        // repetition factor, and the minimum delay factor comes from the Tx IPDU.
        Assert.Equal("PERIODIC offset 2 period 10 repetitions - factor - minimum delay -", TxMode(com, "PduTx1"));
        Assert.Equal("DIRECT offset - period - repetitions 3 factor 5 minimum delay 2", TxMode(com, "PduTx2"));
        // Handle ids 4 and 8 are missing here because they are the Rx handle ids of PduRx1 and
        // PduRx2. Worked through: the sent signals take 0 to 3, PduRx1 takes 4 and its signals 5
        // to 7, PduRx2 takes 8, its group signals 9 and 10, and the group 11. The 40-bit signal is
        // the only one shown with a byte length, UINT8_N[5].
        Assert.Equal(
        [
            "ComTxSig1_Map 1 bits UINT8 LITTLE_ENDIAN at 0 id 0",
            "ComTxSig8_Map 8 bits UINT8 BIG_ENDIAN at 15 id 1",
            "ComTxSig16_Map 16 bits UINT16 LITTLE_ENDIAN at 16 id 2",
            "ComTxSig40_Map 40 bits UINT8_N[5] BIG_ENDIAN at 7 id 3",
            "ComRxSig8_Map 8 bits UINT8 LITTLE_ENDIAN at 0 id 5",
            "ComRxSig16_Map 16 bits UINT16 BIG_ENDIAN at 15 id 6",
            "ComRxSig1_Map 1 bits UINT8 LITTLE_ENDIAN at 24 id 7",
        ], com.ComConfig.ComSignal.Select(s => Describe(s.GetName(), s.ComBitSize, s.ComSignalType, s.ComSignalLength, s.ComSignalEndianess, s.ComBitPosition, s.ComHandleId)));
        var group = Assert.Single(com.ComConfig.ComSignalGroup);
        Assert.Equal("ComRxGroup_Map update bit 31 id 11", $"{group.GetName()} update bit {group.ComUpdateBitPosition} id {group.ComHandleId}");
        // The signal group is attached to the IPDU that carries it through a path reference.
        Assert.Equal(["/Com/ComConfig/ComRxGroup_Map"], Named(com.ComConfig.ComIPdu, "PduRx2").ComIPduSignalGroupRef);
        Assert.Equal(
        [
            "ComRxGrpA_Map 8 bits UINT8 LITTLE_ENDIAN at 0 id 9",
            "ComRxGrpB_Map 16 bits UINT16 LITTLE_ENDIAN at 8 id 10",
        ], group.ComGroupSignal.Select(s => Describe(s.GetName(), s.ComBitSize, s.ComSignalType, s.ComSignalLength, s.ComSignalEndianess, s.ComBitPosition, s.ComHandleId)));
    }

    [Fact]
    public void HandleIdsGoToSentSignalsFirstThenToEachReceivedIPduAndItsSignals()
    {
        // The sample's order is changed in three places, so the expected ids show which order the
        // job follows rather than the order of the model lists.
        var (input, model) = Host.Sample();
        // The receiving frame port comes first, the frames in reverse, and the group mapping after its members.
        ((List<ICommConnectorPort>)model.Get<ICommunicationConnector>("conn").EcuCommPortInstances).Reverse();
        ((List<IFrameTriggering>)model.Get<ISystem>("sys").PhysicalChannels.Single().FrameTriggerings).Reverse();
        // Removing and re-adding moves the group mapping to the end of PduRx2's mapping list.
        var rx2Mappings = (List<IISignalToIPduMapping>)model.Get<IISignalIPdu>("PduRx2").ISignalToPduMappings;
        var groupMapping = Mapping(model, "PduRx2", "RxGroup_Map");
        rx2Mappings.Remove(groupMapping);
        rx2Mappings.Add(groupMapping);

        Host.Run(input, Job);

        var config = input.Com().ComConfig;
        // Signal ids, Rx IPDU ids, and group-signal and group ids are merged into one list and
        // sorted by id.
        var ids = config.ComSignal.Select(s => (Name: s.GetName(), Id: s.ComHandleId))
            .Concat(config.ComIPdu.Where(p => p.ComIPduRxHandleId != null).Select(p => (Name: p.GetName(), Id: p.ComIPduRxHandleId.Value)))
            .Concat(config.ComSignalGroup.SelectMany(g => g.ComGroupSignal.Select(s => (Name: s.GetName(), Id: s.ComHandleId)).Append((Name: g.GetName(), Id: g.ComHandleId))))
            .OrderBy(id => id.Id).ToList();
        // With the frames reversed, PduTx2's 40-bit signal now takes id 0 and PduRx2 comes before
        // PduRx1. The group still follows its two group signals, as it does in the sample.
        Assert.Equal(["ComTxSig40_Map", "ComTxSig1_Map", "ComTxSig8_Map", "ComTxSig16_Map", "PduRx2", "ComRxGrpA_Map", "ComRxGrpB_Map",
            "ComRxGroup_Map", "PduRx1", "ComRxSig8_Map", "ComRxSig16_Map", "ComRxSig1_Map"], ids.Select(id => id.Name));
        // Comparing the sorted ids with 0 to 11 proves they are unique and leave no gap.
        Assert.Equal(Enumerable.Range(0, 12).Select(i => (long)i), ids.Select(id => id.Id));
    }

    /// <summary>
    /// Worked values: 33 bits need 5 whole bytes and 41 bits need 6, both as UINT8_N. Sizes of 8,
    /// 16 and 32 bits map to a plain unsigned type with no byte length.
    /// </summary>
    [Theory]
    [InlineData(33, EnumComSignalType.UINT8_N, 5L)]
    [InlineData(41, EnumComSignalType.UINT8_N, 6L)]
    [InlineData(32, EnumComSignalType.UINT32, null)]
    [InlineData(16, EnumComSignalType.UINT16, null)]
    [InlineData(8, EnumComSignalType.UINT8, null)]
    public void BitSizeGivesSignalTypeAndByteLength(long bits, EnumComSignalType type, long? length)
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Job); // TxSig40 is configured as UINT8_N with 5 bytes first.
        // Only the model's signal length changes, so the second run must rewrite type and length.
        model.Get<IISignal>("TxSig40").Length.Set(bits);

        Host.Run(input, Job);

        var signal = Named(input.Com().ComConfig.ComSignal, "ComTxSig40_Map");
        // A null length for the fixed-size types shows that the 5 bytes written by the first run
        // are cleared, not kept.
        Assert.Equal((bits, type, length), (signal.ComBitSize, signal.ComSignalType, signal.ComSignalLength));
    }

    [Theory]
    [InlineData(ByteOrderEnum.MOST_SIGNIFICANT_BYTE_FIRST, EnumComSignalEndianess.BIG_ENDIAN)]
    [InlineData(ByteOrderEnum.MOST_SIGNIFICANT_BYTE_LAST, EnumComSignalEndianess.LITTLE_ENDIAN)]
    [InlineData(ByteOrderEnum.OPAQUE, EnumComSignalEndianess.OPAQUE)]
    [InlineData(null, EnumComSignalEndianess.OPAQUE)]
    public void ByteOrderGivesEndiannessOfSignalsAndGroupSignals(ByteOrderEnum? byteOrder, EnumComSignalEndianess endianness)
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Job); // Both start the other way round: TxSig40 big endian, RxGrpA little endian.
        // The same byte order is set on a plain signal mapping and on a group signal mapping, so
        // both paths are tested. A null byte order must give OPAQUE.
        Mapping(model, "PduTx2", "TxSig40_Map").PackingByteOrder.Set(byteOrder);
        Mapping(model, "PduRx2", "RxGrpA_Map").PackingByteOrder.Set(byteOrder);

        Host.Run(input, Job);

        var config = input.Com().ComConfig;
        Assert.Equal(endianness, Named(config.ComSignal, "ComTxSig40_Map").ComSignalEndianess);
        Assert.Equal(endianness, Named(config.ComSignalGroup.Single().ComGroupSignal, "ComRxGrpA_Map").ComSignalEndianess);
    }

    /// <summary>
    /// Factors are the minimum delay divided by the sample's 0.01 s Tx time base and then rounded:
    /// 0.024 gives 2.4, which rounds to 2. A delay of 0.0 must clear the factor of 2 written by the
    /// first run.
    /// </summary>
    [Theory]
    [InlineData(0.025, 3L)] // 2.5 rounds away from zero
    [InlineData(0.024, 2L)]
    [InlineData(0.01, 1L)] // exactly one time base is still valid
    [InlineData(0.0, null)] // no minimum delay
    public void MinimumDelayBecomesARoundedFactorOfTheTxTimeBase(double minimumDelay, long? factor)
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Job); // PduTx2 starts with factor 2.
        // The sample gives PduTx2 exactly one timing specification, or Single would throw.
        model.Get<IISignalIPdu>("PduTx2").IPduTimingSpecifications.Single().MinimumDelay.Set(minimumDelay);

        Host.Run(input, Job);

        Assert.Equal(factor, Named(input.Com().ComConfig.ComIPdu, "PduTx2").ComTxIPdu.Single().ComTxIPduMinimumDelayTimeFactor);
    }

    [Fact]
    public void TimeShorterThanTheTxTimeBaseIsReportedAsErrorOfTheFeatureScope()
    {
        var (input, model) = Host.Sample();
        // 0.007 s is shorter than the Tx time base (0.01 s), though not than the Rx time base (0.005 s).
        model.Get<IISignalIPdu>("PduTx2").IPduTimingSpecifications.Single().MinimumDelay.Set(0.007);

        // The result is assigned inside the scope but checked after it, and ChildResult must
        // already be false while the scope is open.
        IPluginResults result;
        using (var scope = FeatureResultLayer.Create())
        {
            result = Host.Run(input, Job);
            Assert.False(scope.ChildResult);
        }

        // The error does not stop the job from returning results.
        Assert.NotNull(result);
        var error = Assert.Single(MessageLog.Entries, e => e.Message.Code == InvalidTimingFactor).Message;
        Assert.Equal(Severity.Error, error.Severity);
        // The message parameters are, in order, the Tx time base, the rejected value, the ECU,
        // what was checked, the kind of IPDU, and its name.
        Assert.Equal(["0.01", "0.007", "Ecu1", "minimum delay", "signal IPDU", "PduTx2"], error.Parameters.Select(p => p.ToString()));
        // The error is only logged, never displayed.
        Assert.Empty(MessageLog.Displayed);
    }

    /// <summary>
    /// A plain signal and the signal group take every transfer property as it is. A group signal
    /// keeps only PENDING and TRIGGERED_ON_CHANGE and gets null for the others. A null property
    /// must clear all three.
    /// </summary>
    [Theory]
    [InlineData(TransferPropertyEnum.PENDING, "PENDING", "PENDING")]
    [InlineData(TransferPropertyEnum.TRIGGERED_ON_CHANGE, "TRIGGERED_ON_CHANGE", "TRIGGERED_ON_CHANGE")]
    [InlineData(TransferPropertyEnum.TRIGGERED, "TRIGGERED", null)]
    [InlineData(TransferPropertyEnum.TRIGGERED_WITHOUT_REPETITION, "TRIGGERED_WITHOUT_REPETITION", null)]
    [InlineData(TransferPropertyEnum.TRIGGERED_ON_CHANGE_WITHOUT_REPETITION, "TRIGGERED_ON_CHANGE_WITHOUT_REPETITION", null)]
    [InlineData(null, null, null)]
    public void GroupSignalsAcceptOnlyPendingAndTriggeredOnChange(TransferPropertyEnum? property, string signalAndGroup, string groupSignal)
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Job); // All three start with a transfer property set.
        // The same property goes on a signal mapping, the signal group mapping and one of its
        // member mappings.
        Mapping(model, "PduTx1", "TxSig1_Map").TransferProperty.Set(property);
        Mapping(model, "PduRx2", "RxGroup_Map").TransferProperty.Set(property);
        Mapping(model, "PduRx2", "RxGrpA_Map").TransferProperty.Set(property);

        Host.Run(input, Job);

        var config = input.Com().ComConfig;
        var group = config.ComSignalGroup.Single();
        // The null-conditional ToString makes an unset property compare as null.
        Assert.Equal(signalAndGroup, Named(config.ComSignal, "ComTxSig1_Map").ComTransferProperty?.ToString());
        Assert.Equal(signalAndGroup, group.ComTransferProperty?.ToString());
        Assert.Equal(groupSignal, Named(group.ComGroupSignal, "ComRxGrpA_Map").ComTransferProperty?.ToString());
    }

    [Fact]
    public void GroupReferencesKeepOnlyTheContainingGroups()
    {
        var (input, model) = Host.Sample();
        var groups = input.Com().ComConfig.ComIPduGroup;
        // Both groups exist before the run with a reference to a group the model does not have.
        // The job must reuse them by name and drop that reference.
        groups.AddNew("Ecu1_AllIPdus").ComIPduGroupGroupRef.Add("/Com/ComConfig/OldGroup");
        groups.AddNew("Ecu1_DiagIPdus").ComIPduGroupGroupRef.Add("/Com/ComConfig/OldGroup");

        Host.Run(input, Job);
        // PduRx2 moves from the contained group to the containing one.
        var subIPdus = (List<IISignalIPduRefConditional>)model.Get<IISignalIPduGroup>("grpSub").ISignalIPdus;
        ((List<IISignalIPduRefConditional>)model.Get<IISignalIPduGroup>("grpAll").ISignalIPdus).AddRange(subIPdus);
        // After AddRange and Clear, PduRx2 belongs only to the containing group grpAll.
        subIPdus.Clear();
        Host.Run(input, Job);

        Assert.Empty(Named(groups, "Ecu1_AllIPdus").ComIPduGroupGroupRef);
        // The contained group still references the containing one even though it now holds no
        // IPDU.
        Assert.Equal(["/Com/ComConfig/Ecu1_AllIPdus"], Named(groups, "Ecu1_DiagIPdus").ComIPduGroupGroupRef);
        Assert.Equal(["/Com/ComConfig/Ecu1_AllIPdus"], Named(input.Com().ComConfig.ComIPdu, "PduRx2").ComIPduGroupRef);
    }

    [Fact]
    public void ContainedGroupThatTheEcuDoesNotListIsConfiguredUnderItsName()
    {
        var (input, model) = Host.Sample();
        ((List<IISignalIPduGroup>)model.Get<IEcuInstance>("ecu").AssociatedComIPduGroupRefs).Remove(model.Get<IISignalIPduGroup>("grpSub"));

        Host.Run(input, Job);

        var config = input.Com().ComConfig;
        Assert.Equal(["Ecu1_AllIPdus", "Ecu1_DiagIPdus"], config.ComIPduGroup.Select(g => g.GetName()));
        // The configuration matches the sample's, both in the group names and in PduRx2's group
        // reference.
        Assert.Equal(["/Com/ComConfig/Ecu1_DiagIPdus"], Named(config.ComIPdu, "PduRx2").ComIPduGroupRef);
    }

    [Fact]
    public void SecondRunClearsTheUpdateBitOfASignalWhoseMappingLostIt()
    {
        var (input, model) = Host.Sample();
        // The first run sees an update bit at position 30 for this mapping; the mapping then loses
        // it before the second run.
        Mapping(model, "PduRx1", "RxSig8_Map").UpdateIndicationBitPosition.Set(30);
        Host.Run(input, Job);
        Mapping(model, "PduRx1", "RxSig8_Map").UpdateIndicationBitPosition.Set(null);

        Host.Run(input, Job);

        Assert.Null(Named(input.Com().ComConfig.ComSignal, "ComRxSig8_Map").ComUpdateBitPosition);
    }

    [Fact]
    public void SecondRunRemovesTheSignalOfARemovedMapping()
    {
        var (input, model) = Host.Sample();
        Host.Run(input, Job);
        ((List<IISignalToIPduMapping>)model.Get<IISignalIPdu>("PduTx1").ISignalToPduMappings).Remove(Mapping(model, "PduTx1", "TxSig16_Map"));
        ((List<IISignalPort>)model.Get<IISignalTriggering>("st_TxSig16").ISignalPortRefs).Clear();

        Host.Run(input, Job);

        var config = input.Com().ComConfig;
        Assert.DoesNotContain(config.ComSignal, s => s.GetName() == "ComTxSig16_Map");
        // The removed signal's path also disappears from PduTx1's signal references.
        Assert.Equal(["/Com/ComConfig/ComTxSig1_Map", "/Com/ComConfig/ComTxSig8_Map"], Named(config.ComIPdu, "PduTx1").ComIPduSignalRef);
    }

    [Fact]
    public void WithoutEcucPduCollectionTheJobStopsBeforeTouchingCom()
    {
        var (input, _) = Host.Sample();
        // Removing the only EcuC PDU collection makes the global PDU lookup fail.
        input.GetModule<IEcuC>().EcucPduCollection.RemoveAt(0);

        // A null result means the job gave up before writing.
        Assert.Null(Host.Run(input, Job));

        Assert.Equal([GlobalPduNotFound], Host.MessageCodes());
        Assert.Equal([GlobalPduNotFound], MessageLog.Displayed.Select(m => m.Code));
        var com = input.Com();
        // The sample's Com starts with one signal, ComStaleSignal, and no IPDUs or time bases.
        // Finding exactly that state proves the Com module was left untouched.
        Assert.Equal(["ComStaleSignal"], com.ComConfig.ComSignal.Select(s => s.GetName()));
        Assert.Empty(com.ComConfig.ComIPdu);
        Assert.Empty(com.ComGeneral.ComTimeBase);
    }

    [Theory]
    [InlineData(DialogResultCode.No)]
    [InlineData(DialogResultCode.Yes)]
    public void InteractiveRunOverwritesOnlyWhenTheUserSaysYes(DialogResultCode answer)
    {
        var (input, _) = Host.Sample(interactive: true);
        // The answer callback replies to the overwrite question with the theory's answer and with
        // None to any other message.
        MessageLog.Answer = message => message.Code == OverwriteQuestion ? answer : DialogResultCode.None;

        var result = Host.Run(input, Job);

        // The question must be the first message displayed, before anything is written.
        Assert.Equal(OverwriteQuestion, MessageLog.Displayed.First().Code);
        var config = input.Com().ComConfig;
        if (answer == DialogResultCode.Yes)
        {
            Assert.NotNull(result);
            Assert.Equal(["PduTx1", "PduTx2", "PduRx1", "PduRx2"], config.ComIPdu.Select(p => p.GetName()));
        }
        else
        {
            // On No the job returns null and the Com module keeps its prior content.
            Assert.Null(result);
            Assert.Empty(config.ComIPdu);
            Assert.Equal(["ComStaleSignal"], config.ComSignal.Select(s => s.GetName()));
        }
    }

    /// <summary>
    /// Single fails on a missing or duplicated name, so each lookup also checks uniqueness.
    /// </summary>
    private static T Named<T>(IEnumerable<T> containers, string name) where T : IModuleContainer =>
        containers.Single(c => c.GetName() == name);

    private static IISignalToIPduMapping Mapping(ComHost.ModelReader model, string ipdu, string name) =>
        model.Get<IISignalIPdu>(ipdu).ISignalToPduMappings.Single(m => m.ShortName.Value == name);

    /// <summary>
    /// The byte length is shown in brackets only when it is set, as for UINT8_N.
    /// </summary>
    private static string Describe(string name, long bits, EnumComSignalType type, long? length, EnumComSignalEndianess endianness, long position, long id) =>
        $"{name} {bits} bits {type}{(length == null ? "" : $"[{length}]")} {endianness} at {position} id {id}";

    private static string TxMode(ICom com, string ipdu)
    {
        var txIPdu = Named(com.ComConfig.ComIPdu, ipdu).ComTxIPdu.Single();
        var mode = txIPdu.ComTxModeTrue.Single().ComTxMode;
        // The job is expected to write only the true transmission mode; the false mode must stay
        // empty.
        Assert.Empty(txIPdu.ComTxModeFalse);
        return $"{mode.ComTxModeMode} offset {Text(mode.ComTxModeTimeOffsetFactor)} period {Text(mode.ComTxModeTimePeriodFactor)} " +
            $"repetitions {Text(mode.ComTxModeNumberOfRepetitions)} factor {Text(mode.ComTxModeRepetitionPeriodFactor)} minimum delay {Text(txIPdu.ComTxIPduMinimumDelayTimeFactor)}";
    }

    /// <summary>
    /// An unset factor prints as "-".
    /// </summary>
    private static string Text(long? value) => value?.ToString() ?? "-";
}
