using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using torneTec.SystemDesk.Entities.Communication;
using torneTec.SystemDesk.Entities.EntityFoundation.Collections;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.Entities.EcuConfigurations;
using torneTec.SystemDesk.Entities.Systems;
using torneTec.SystemDesk.Entities.Systems.ConnectionAnalysis;
using torneTec.SystemDesk.Entities.Topology;
using torneTec.SystemDesk.Libraries.BSWPluginBase;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;
using torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Messages;
using torneTec.SystemDesk.Entities.SoftwareSystems.InterfaceElements;
using torneTec.SystemDesk.Entities.SoftwareSystems.SoftwareComponent;
using torneTec.SystemDesk.Entities.SoftwareSystems.InternalBehaviour;
using torneTec.SystemDesk.Entities.SoftwareSystems.Datatype;
using torneTec.SystemDesk.Entities.SoftwareSystems.Variables;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
	/// <summary>
	/// Stores and extracts properties from the data or event element connections that are mapped to a certain COM signal.
	/// </summary>
	public class InterfaceElementHandler
	{
		private readonly EcuConfiguration ecuConfiguration;
		private readonly MessageWrapper messageWrapper;
		private readonly IEnumerable<ISignalToIPduMappingValue> simpleMappings;
		private readonly IEnumerable<SenderReceiverToSignalMappingValue> signalMappings;
		private IEnumerable<DataInterfaceElementValue> compositionInterfaceElements;
		private IEnumerable<DataInterfaceElementValue> atomicInterfaceElements;
		private readonly SystemSignalGroupValue signalGroup;
		private readonly SystemSignalValue systemSignal;
		private readonly long? arrayWidth;
		private float? senderAckTimeout;
		private bool senderAckTimeoutSpecified;
		private float? aliveTimeout;
		private int? receiverQueueLength;

		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceElementHandler"/> class.
		/// </summary>
		/// <param name="messageWrapper">Message output.</param>
		/// <param name="mapping">ComSignal Mapping.</param>
		/// <param name="ecuConfiguration">The active <see cref="EcuConfiguration"/></param>
		/// <param name="simpleMappings">Simple PDU signal mappings.</param>
		/// <param name="srSignalMappings">Sender-Receiver signal mappings.</param>
		public InterfaceElementHandler(MessageWrapper messageWrapper, ISignalToIPduMappingValue mapping, EcuConfiguration ecuConfiguration, IEnumerable<ISignalToIPduMappingValue> simpleMappings, IEnumerable<SenderReceiverToSignalMappingValue> srSignalMappings)
		{
			this.ecuConfiguration = ecuConfiguration;
			var ecu = (EcuInstanceValue)ecuConfiguration.Owner;
			this.messageWrapper = messageWrapper;
			this.simpleMappings = simpleMappings;
			// Exactly one of systemSignal and signalGroup is expected to be non-null;
			// IsComplexSignal is decided only by signalGroup, and the non-complex paths
			// dereference systemSignal directly.
			this.systemSignal = mapping.Signal.SystemSignal as SystemSignalValue;
			this.signalGroup = mapping.Signal.SystemSignal as SystemSignalGroupValue;

			this.signalMappings = ComGeneratorPluginHelper.GetSignalMappings(mapping, ecu, srSignalMappings);

			// Must run before GetDataElements and CreateDataTypeListFromElements: it creates
			// GroupSignalInitValues, which the later step overwrites per index with connection
			// init values.
			this.CreateInitValuesFromSystemSignals();

			this.GetDataElements(ecu);

			var firstIfElement = this.atomicInterfaceElements.FirstOrDefault();
			if (firstIfElement == null)
			{
				// With no atomic element the handler stays unmapped: IsMapped is false,
				// HandleInvalid keeps its default, GroupSignalDataTypes stays null and only the
				// system signal init values are set.
				return;
			}

			this.IsMapped = true;

			// The first element decides the kind for all of them; every later cast to
			// DataElementValue or EventMessageValue assumes the connected elements are all of that
			// kind.
			this.IsDataElement = firstIfElement is DataElementValue;

			this.CreateDataTypeListFromElements();

			var size = firstIfElement.CheckGetArrayWidth() ? firstIfElement.ArrayWidth : null;
			this.arrayWidth = size.HasValue ? (long?)size : null;

			// Reset before extraction so that a signal whose receivers all leave the setting open
			// reports NotSpecified.
			this.HandleInvalid = HandleInvalidTypeEnum.NotSpecified;
			this.ExtractPropertiesFromElements(mapping.Signal.SystemSignal.Name);
		}

		/// <summary>
		/// Iterates <see cref="atomicInterfaceElements"/> and <see cref="compositionInterfaceElements"/> to extract necessary properties.
		/// </summary>
		/// <param name="comSignalName">COM signal name for message output.</param>
		private void ExtractPropertiesFromElements(string comSignalName)
		{
			var aliveTimeouts = new List<float>();
			var senderAckTimeouts = new List<float>();
			var handleInvalidList = new List<HandleInvalidTypeEnum>();
			var queueLengths = new List<int>();
			var canInvalidates = new List<bool>();
			// Sticky flag: a single receiver asking for it turns it on for the whole signal.
			this.HandleNeverReceived = false;
			
			// iterate through sender-receiver (atomic & composition) and event (atomic only) connections

			foreach (var interfaceElement in this.atomicInterfaceElements.Concat(this.compositionInterfaceElements))
			{
				if (interfaceElement.IsRequired)
				{
					if (interfaceElement.IsRequiredComSpecAvailable)
					{
						if (this.IsDataElement)
						{
							// extract alive time value if set
							var element = (DataElementValue)interfaceElement;
							if (element.RequiredComSpec.ReceiverAliveTimeout != null && element.RequiredComSpec.ReceiverAliveTimeout > 0)
							{
								aliveTimeouts.Add(element.RequiredComSpec.ReceiverAliveTimeout.Value);
							}

							// extract handleInvalid if set
							if (element.RequiredComSpec.ReceiverHandleInvalid != HandleInvalidTypeEnum.NotSpecified)
							{
								handleInvalidList.Add((HandleInvalidTypeEnum)element.RequiredComSpec.ReceiverHandleInvalid);
							}

							// extract handleNeverReceived flag if set
							if (element.RequiredComSpec.HandleNeverReceived)
							{
								this.HandleNeverReceived = true;
							}
						}
						else
						{
							// extract queueLength 
							var eventMessage = (EventMessageValue)interfaceElement;
							queueLengths.Add(eventMessage.RequiredComSpec.ReceiverQueueLength);
						}
					}

					// check for complex driver
					bool intraEcu = false, interEcu = interfaceElement.InvolvedExternallyDefinedInterfaceElementConnectionValue != null;
					foreach (var connection in interfaceElement.InvolvedInterfaceElementConnectionValues.AliveTargets.Cast<InterfaceElementConnectionValue>())
					{
						if (connection.IsIntraEcuConnection)
						{
							intraEcu = true;
						}
						else
						{
							interEcu = true;
						}
					}

					if (intraEcu)
					{
						if(interEcu)
						{
							this.IsComCallbackRequired = true;
						}
					}

					// Element owner chain is port interface, port, component; only atomic
					// components have a scheduled internal behavior to inspect.
					if (interfaceElement.Owner.Owner.Owner is AtomicSoftwareComponentValue component)
					{
						var scheduledBehavior = this.ecuConfiguration.GetSelectedInternalBehavior(component);
						if (scheduledBehavior != null)
						{
							var foundRead = false;
							var foundWrite = false;
							foreach (var runnable in scheduledBehavior.Runnables)
							{
								foreach (var dataAccess in runnable.DataAccess)
								{
									if (dataAccess.AssociatedInterfaceElement.Id == interfaceElement.Id)
									{
										switch (dataAccess.AccessType)
										{
											case DataAccessTypeEnum.ReadAccess:
												foundRead = true;
												break;
											case DataAccessTypeEnum.WriteAccess:
												foundWrite = true;
												break;
											case DataAccessTypeEnum.ReadWriteAccess:
												foundRead = true;
												foundWrite = true;
												break;
										}
									}
								}
							}
							// Never clears a callback requirement set by an earlier element or by
							// the intra/inter-ECU check; it can only turn it on when a runnable
							// both reads and writes this element.
							if (!this.IsComCallbackRequired)
							{
								this.IsComCallbackRequired = foundRead && foundWrite;
							}
						}
					}
				}
				else
				{
					if (interfaceElement.IsProvidedComSpecAvailable)
					{
						// get sender acknowledgement
						var senderAck = this.IsDataElement ? ((DataElementValue)interfaceElement).ProvidedComSpec.SenderAcknowledgement
							: ((EventMessageValue)interfaceElement).ProvidedComSpec.SenderAcknowledgement;
						if (senderAck != null)
						{
							// An acknowledgement without a positive timeout still counts as
							// specified, so the timeout is later reported as 0 rather than absent.
							this.senderAckTimeoutSpecified = true;
							if (senderAck.Timeout > 0)
							{
								senderAckTimeouts.Add(senderAck.Timeout);
							}
						}

						// extract canInvalidate if the interfaceElement is a data element
						if (this.IsDataElement)
						{
							var element = (DataElementValue)interfaceElement;
							if (element.ProvidedComSpec.SenderCanInvalidate)
							{
								canInvalidates.Add(element.ProvidedComSpec.SenderCanInvalidate);
							}
						}
					}
				}
			}

			if (aliveTimeouts.Count > 0)
			{
				// The shortest alive timeout wins, e.g. receivers with 0.5 and 1.0 give 0.5 plus
				// one warning.
				this.aliveTimeout = aliveTimeouts.Min();
				if (aliveTimeouts.Distinct().Count() > 1)
				{
					var msg = new InconsistentTimeoutWarningMessage("alive", comSignalName, (float)this.aliveTimeout);
					msg.AddAliveTimeouts(this.atomicInterfaceElements);
					msg.Submit();
				}
			}

			if (this.senderAckTimeoutSpecified)
			{
				// Default of 0 for "acknowledgement requested but no positive timeout"; replaced
				// below when any positive timeout exists.
				this.senderAckTimeout = 0;
			}

			if (senderAckTimeouts.Count > 0)
			{
				// Shortest acknowledgement timeout wins, e.g. 0.2 and 0.1 give 0.1 with a warning.
				this.senderAckTimeout = senderAckTimeouts.Min();
				if (senderAckTimeouts.Distinct().Count() > 1)
				{
					var msg = new InconsistentTimeoutWarningMessage("acknowledgement", comSignalName, (float)senderAckTimeout);
					msg.AddAcknowledgementTimeouts(this.atomicInterfaceElements);
					msg.Submit();
				}
			}

			if (handleInvalidList.Count > 0)
			{
				// for Sent PDUs usage of both invalidation methods is not allowed --> interface element generation fails with exception
				if (handleInvalidList.Distinct().Count() > 1)
				{
					messageWrapper.Submit(new InconsistenHandleInvalidErrorMessage(comSignalName, atomicInterfaceElements));
					throw new ComGeneratorPluginException("Both invalidation methods (keep and replace) are used at interface elements that are mapped to COM signal " + comSignalName);
				}

				// All entries are equal here, so the first one stands for the set.
				this.HandleInvalid = handleInvalidList[0];
			}

			if (queueLengths.Count > 0)
			{
				// The longest queue wins so no receiver gets a shorter queue than it asked for,
				// e.g. 3 and 5 give 5.
				this.receiverQueueLength = queueLengths.Max();
				if (queueLengths.Distinct().Count() > 1)
				{
					var msg = new InconsistentQueueLengthWarningMessage(comSignalName, (int)this.receiverQueueLength, this.atomicInterfaceElements);
					msg.Submit();
				}
			}

			if (canInvalidates.Count > 0)
			{
				// Only true values are ever added, so this is always true and the inconsistency
				// warning below never fires.
				this.CanInvalidate = canInvalidates[0];
				if (canInvalidates.Distinct().Count() > 1)
				{
					var msg = new InconsistentCanInvalidateWarningMessage(comSignalName, this.atomicInterfaceElements);
					msg.Submit();
				}
			}
		}

		/// <summary>
		/// Get init values for group signal.
		/// </summary>
		private static void CreateInitValueList(DataTypeValue dataTypeValue, ConstantValue constantValue, IList<int> signalGroupOrder, long?[] initValues)
		{
			var constantValueType = constantValue.GetType();
			// Exact type comparison, not "is": subclasses such as ArrayConstantValue must fall
			// through to their own branch. A negative GroupMappingIndex means the type is not
			// mapped into the group.
			if (constantValueType == typeof(ConstantValue) && dataTypeValue.GroupMappingIndex >= 0)
			{
				if (dataTypeValue.GroupMappingIndex < signalGroupOrder.Count)
				{
					var mappingIndex = signalGroupOrder[dataTypeValue.GroupMappingIndex];
					if (mappingIndex >= 0)
					{
						var val = ComGeneratorPluginHelper.ConvertToInternalValue(constantValue.Constant, dataTypeValue.CheckGetScaling() ? dataTypeValue.Scaling : null);
						// First writer wins: a differing value for an already filled slot is
						// dropped silently rather than overwriting it.
						if (initValues[mappingIndex] != null)
						{
							if (initValues[mappingIndex] != val)
							{
								return;
							}
						}
						initValues[mappingIndex] = val;
					}
				}
			}
			else if (constantValueType == typeof(ArrayConstantValue) && dataTypeValue.GroupMappingIndex >= 0)
			{
				if (dataTypeValue.GroupMappingIndex < signalGroupOrder.Count)
				{
					var arrayConstantValue = (ArrayConstantValue)constantValue;
					var portionsEnumerator = arrayConstantValue.Portions.GetEnumerator();
					var mappingIndex = signalGroupOrder[dataTypeValue.GroupMappingIndex];
					if (mappingIndex >= 0)
					{
						// Consecutive array portions fill consecutive group slots starting at the
						// mapped index, stopping at the end of the array, e.g. index 2 with three
						// portions fills 2, 3 and 4.
						while (portionsEnumerator.MoveNext() && mappingIndex < initValues.Length)
						{
							var val = ComGeneratorPluginHelper.ConvertToInternalValue(portionsEnumerator.Current.PortionValue.Constant, dataTypeValue.CheckGetScaling() ? dataTypeValue.Scaling : null);
							// Same first-writer rule as for scalar constants, applied per slot.
							if (initValues[mappingIndex] == null || initValues[mappingIndex] == val)
							{
								initValues[mappingIndex] = val;
							}
							mappingIndex++;
						}
					}
				}
			}
			else if (constantValueType == typeof(ComplexConstantValue))
			{
				var complexConstantValue = (ComplexConstantValue)constantValue;
				var structElementsEnumerator = dataTypeValue.DataTypeStructElements.GetEnumerator();
				var portionsEnumerator = complexConstantValue.Portions.GetEnumerator();
				// Struct members and constant portions are paired by position; the shorter
				// sequence ends the walk.
				while (structElementsEnumerator.MoveNext() && portionsEnumerator.MoveNext())
				{
					CreateInitValueList(structElementsEnumerator.Current.DataType, portionsEnumerator.Current.PortionValue, signalGroupOrder, initValues);
				}
			}
		}


		/// <summary>
		/// Represents a signal portion
		/// </summary>
		public class SignalPortion
		{
			/// <summary>
			/// Mapping
			/// </summary>
			public ISignalToIPduMappingValue PortionMapping;

			/// <summary>
			/// System signal
			/// </summary>
			public SystemSignalValue SystemSignal;

			/// <summary>
			/// Data type 
			/// </summary>
			public DataTypeValue DataType;

			/// <summary>
			/// Init value
			/// </summary>
			public long? InitValue;
		}

		/// <summary>
		/// Group signal by System signals
		/// </summary>
		public IEnumerable<SignalPortion> SignalPortions
		{
			get
			{
				if (this.IsComplexSignal)
				{
					// Index i is the position of the signal in the group; it indexes
					// GroupSignalInitValues and is looked up in SignalGroupOrder.
					var groupSignals = this.signalGroup.SystemSignals.AliveTargets;
					for (var i = 0; i < groupSignals.Count; i++)
					{
						var groupSignal = groupSignals[i] as SystemSignalValue;
						var simpleMapping = this.simpleMappings.FirstOrDefault(m => m.Signal.SystemSignal == groupSignal);
						// Only the first group mapping supplies the element order; without one the
						// data type falls back to the group signal's own type.
						var groupMapping = this.signalMappings.OfType<SenderReceiverToSignalGroupMappingValue>().FirstOrDefault();
						// Group signals without their own PDU mapping yield no portion.
						if (simpleMapping != null && groupSignal != null)
						{
							var groupSignalElementIndex = groupMapping != null ? groupMapping.SignalGroupOrder.IndexOf(i) : -1;
							var groupSignalElementDataType = default(DataTypeValue);
							if (groupSignalElementIndex >= 0)
							{
								var indexFound = 0;
								groupSignalElementDataType = ComGeneratorPluginHelper.GetElementType(this.GroupSignalDataTypes, this.arrayWidth, groupSignalElementIndex, out indexFound);
							}
							if (groupSignalElementDataType == null)
							{
								groupSignalElementDataType = groupSignal.DataType;
							}
							yield return new SignalPortion
							{
								PortionMapping = simpleMapping,
								SystemSignal = groupSignal,
								DataType = groupSignalElementDataType,
								InitValue = this.GroupSignalInitValues[i]
							};
						}
					}
				}
			}
		}

		/// <summary>
		/// Run through signal mappings and collect the atomic and composition interface elements connected at the given ECU
		/// </summary>
		private void GetDataElements(EcuInstanceValue ecu)
		{
			var atomicElements = new List<DataInterfaceElementValue>();
			var compositionElements = new List<DataInterfaceElementValue>();
			foreach (var signalMapping in this.signalMappings)
			{
				// if required-provided-connection for this ECU
				if (signalMapping.Connection.SendingEcu != null && signalMapping.Connection.SendingEcu.Id == ecu.Id)
				{
					// if atomic elements exist
					if (signalMapping.Connection.AtomicInputInterfaceElements.Count > 0)
					{
						compositionElements.AddRange(signalMapping.Connection.InputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
						atomicElements.AddRange(signalMapping.Connection.AtomicInputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
					}
					else
					{
						atomicElements.AddRange(signalMapping.Connection.InputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
					}
				}
				// if provided-required-connection for this ECU
				else if (signalMapping.Connection.ReceivingEcu != null && signalMapping.Connection.ReceivingEcu.Id == ecu.Id)
				{
					if (signalMapping.Connection.AtomicOutputInterfaceElements.Count > 0)
					{
						compositionElements.AddRange(signalMapping.Connection.OutputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
						atomicElements.AddRange(signalMapping.Connection.AtomicOutputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
					}
					else
					{
						atomicElements.AddRange(signalMapping.Connection.OutputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>());
					}
				}
			}

			this.compositionInterfaceElements = compositionElements;
			this.atomicInterfaceElements = atomicElements;
		}

		/// <summary>
		/// Converts data element's data types to list of data types
		/// </summary>
		private void CreateDataTypeListFromElements()
		{
			DataTypeValue[] groupSignalDataTypes = null;
			long?[] groupSignalInitValues;
			long?[] connectionInitValues;

			if (this.IsComplexSignal)
			{
				// One slot per group signal; CreateDataTypeListFromElements writes by mapped index
				// into these arrays.
				groupSignalDataTypes = new DataTypeValue[this.signalGroup.SystemSignals.Count];
				groupSignalInitValues = new long?[this.signalGroup.SystemSignals.Count];
				connectionInitValues = new long?[this.signalGroup.SystemSignals.Count];
			}
			else
			{
				groupSignalInitValues = new long?[1];
				connectionInitValues = new long?[1];
			}

			// iterate over the interface elements of all signal mappings
			foreach (var signalMapping in this.signalMappings)
			{
				if (signalMapping.Connection.AtomicInputInterfaceElements.Count > 0)
				{
					foreach (var interfaceElement in signalMapping.Connection.AtomicInputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>())
					{
						this.CreateDataTypeListFromElements(signalMapping, interfaceElement, groupSignalDataTypes, groupSignalInitValues);
					}
				}
				else
				{
					foreach (var interfaceElement in signalMapping.Connection.InputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>())
					{
						this.CreateDataTypeListFromElements(signalMapping, interfaceElement, groupSignalDataTypes, groupSignalInitValues);
					}
				}

				if (signalMapping.Connection.AtomicOutputInterfaceElements.Count > 0)
				{
					foreach (var interfaceElement in signalMapping.Connection.AtomicOutputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>())
					{
						// Output-side init values go to their own array so they can take
						// precedence over input-side values in the merge below.
						this.CreateDataTypeListFromElements(signalMapping, interfaceElement, groupSignalDataTypes, connectionInitValues);
					}
				}
				else
				{
					foreach (var interfaceElement in signalMapping.Connection.OutputInterfaceElements.AliveTargets.OfType<DataInterfaceElementValue>())
					{
						this.CreateDataTypeListFromElements(signalMapping, interfaceElement, groupSignalDataTypes, connectionInitValues);
					}
				}
			}
			if(groupSignalDataTypes != null)
			{
				this.GroupSignalDataTypes = groupSignalDataTypes.ToList();
			}

			var groupSignalsCount = 1;
			if (signalGroup != null)
			{
				// One entry per alive group signal, as CreateInitValuesFromSystemSignals made them.
				groupSignalsCount = this.GroupSignalInitValues.Count;
			}

			// Merge priority per slot: output-side connection value, then input-side value, else
			// the system signal value set earlier.
			for (int i = 0; i < groupSignalsCount; i++)
			{
				if (connectionInitValues[i] != null)
				{
					this.GroupSignalInitValues[i] = connectionInitValues[i];
				}
				else if (groupSignalInitValues[i] != null)
				{
					this.GroupSignalInitValues[i] = groupSignalInitValues[i];
				}
			}
		}

		/// <summary>
		/// Creates the sender-receiver connection init value list from interface element and initializes the data types list
		/// </summary>
		/// <param name="signalMapping">The signal mapping.</param>
		/// <param name="interfaceElement">The interface element.</param>
		/// <param name="dataTypes">The data types list.</param>
		/// <param name="initValues">The init value list.</param>
		private void CreateDataTypeListFromElements(SenderReceiverToSignalMappingValue signalMapping, DataInterfaceElementValue interfaceElement, DataTypeValue[] dataTypes, long?[] initValues)
		{
			ConstantValue constantValue = null;
			if (this.IsDataElement)
			{
				// Provided ComSpec is preferred when both sides exist; event messages never
				// contribute an init value.
				if (interfaceElement.IsProvided && interfaceElement.IsProvidedComSpecAvailable)
				{
					constantValue = ((DataElementValue)interfaceElement).ProvidedComSpec.InitValue;
				}
				else if (interfaceElement.IsRequired && interfaceElement.IsRequiredComSpecAvailable)
				{
					constantValue = ((DataElementValue)interfaceElement).RequiredComSpec.InitValue;
				}
			}

			if (this.IsComplexSignal)
			{
				// Complex signals require every mapping to be a group mapping; any other mapping
				// type throws here.
				var srGroupMapping = (SenderReceiverToSignalGroupMappingValue)signalMapping;
				CreateDataTypeListFromElements(interfaceElement.DataType, interfaceElement.ArrayWidth, srGroupMapping.SignalGroupOrder, dataTypes);
				if (constantValue != null && initValues != null)
				{
					CreateInitValueList(interfaceElement.DataType, constantValue, srGroupMapping.SignalGroupOrder, initValues);
				}
			}
			else if (constantValue != null && initValues != null && initValues.Length > 0)
			{
				var val = ComGeneratorPluginHelper.ConvertToInternalValue(constantValue.Constant, interfaceElement.CheckGetScaling() ? interfaceElement.Scaling : null);
				// Same first-writer rule as group slots: a conflicting later value is ignored.
				if (initValues[0] != null && initValues[0] != val)
				{
					return;
				}
				initValues[0] = val;
			}
		}

		/// <summary>
		/// Convert complex data type of data element to simple data type list
		/// </summary>
		private static void CreateDataTypeListFromElements(DataTypeValue dataType, int? elementArrayWidth, IList<int> signalGroupOrder, DataTypeValue[] dataTypes)
		{
			int arrayWidth = -1;

			if (elementArrayWidth != null && elementArrayWidth > 0)
			{
				arrayWidth = (int)elementArrayWidth;
			}
			// The data type's own array width overrides the element's width when both are
			// positive.
			if (dataType.ArrayWidth != null && dataType.ArrayWidth > 0)
			{
				arrayWidth = (int)dataType.ArrayWidth;
			}

			// Whole array maps only if all its elements fit in SignalGroupOrder; otherwise the
			// type is walked as a struct.
			if (arrayWidth > 0 && dataType.GroupMappingIndex >= 0 && dataType.GroupMappingIndex + arrayWidth <= signalGroupOrder.Count)
			{
				for (int i = 0; i < arrayWidth; i++)
				{
					var mappingIndex = signalGroupOrder[dataType.GroupMappingIndex + i];
					if (mappingIndex >= 0)
					{
						dataTypes[mappingIndex] = dataType;
					}
				}
			}
			else
			{
				foreach (var structElement in dataType.DataTypeStructElements)
				{
					if (structElement.DataType.BaseType == BaseTypeEnum.Structure)
					{
						CreateDataTypeListFromElements(structElement.DataType, null, signalGroupOrder, dataTypes);
					}
					else if (structElement.DataType.ArrayWidth != null && structElement.DataType.ArrayWidth > 0)
					{
						if (structElement.DataType.GroupMappingIndex < 0)
						{
							continue;
						}

						// Arrays that would run past the end of SignalGroupOrder are skipped
						// entirely rather than mapped partially.
						if (structElement.DataType.GroupMappingIndex + structElement.DataType.ArrayWidth > signalGroupOrder.Count)
						{
							continue;
						}

						for (var i = 0; i < structElement.DataType.ArrayWidth; i++)
						{
							var mappingIndex = signalGroupOrder[structElement.DataType.GroupMappingIndex + i];
							if (mappingIndex >= 0)
							{
								dataTypes[mappingIndex] = structElement.DataType;
							}
						}
					}
					else
					{
						// Members past the end of SignalGroupOrder are skipped, as in the array
						// branches.
						if (structElement.DataType.GroupMappingIndex >= 0 && structElement.DataType.GroupMappingIndex < signalGroupOrder.Count)
						{
							var mappingIndex = signalGroupOrder[structElement.DataType.GroupMappingIndex];
							if (mappingIndex >= 0)
							{
								dataTypes[mappingIndex] = structElement.DataType;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Assigns init value list with an initial values from the system signals
		/// </summary>
		private void CreateInitValuesFromSystemSignals()
		{
			if (this.IsComplexSignal)
			{
				// Capacity only; entries are appended per alive system signal in group order.
				this.GroupSignalInitValues = new List<long?>(this.signalGroup.SystemSignals.Count);
				foreach (var groupSignal in signalGroup.SystemSignals.AliveTargets.OfType<SystemSignalValue>())
				{
					long? initValue = null;
					if (groupSignal.InitValue != null)
					{
						initValue = ComGeneratorPluginHelper.ConvertToInternalValue(groupSignal.InitValue.Constant, groupSignal.DataType.CheckGetScaling() ? groupSignal.DataType.Scaling : null);
					}
					this.GroupSignalInitValues.Add(initValue);
				}
			}
			else
			{
				long? initValue = null;
				if (this.systemSignal.InitValue != null)
				{
					initValue = ComGeneratorPluginHelper.ConvertToInternalValue(this.systemSignal.InitValue.Constant, this.systemSignal.DataType.CheckGetScaling() ? this.systemSignal.DataType.Scaling : null);
				}
				this.GroupSignalInitValues = new List<long?>() { initValue };
			}
		}

		/// <summary>
		/// Gets all <see cref="DataInterfaceElementValue"/>s that are connected by SR or event messages and mapped to this signal system
		/// </summary>
		public IEnumerable<DataInterfaceElementValue> InterfaceElements
		{
			get
			{
				return this.atomicInterfaceElements;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is mapped.
		/// </summary>
		/// <value><c>true</c> if this instance is mapped; otherwise, <c>false</c>.</value>
		public bool IsMapped { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance is complex.
		/// </summary>
		/// <value><c>true</c> if this instance is complex; otherwise, <c>false</c>.</value>
		public bool IsComplexSignal
		{
			get
			{
				return this.signalGroup != null;
			}
		}

		/// <summary>
		/// Gets the Datatypes of the connected interface elements (only if mapped and complex)
		/// </summary>
		/// <value>the Datatypes of the connected interface elements</value>
		public List<DataTypeValue> GroupSignalDataTypes { get; private set; }

		/// <summary>
		/// Gets the init values of the connected interface elements (only if mapped and complex)
		/// </summary>
		/// <value>the init values of the connected interface elements</value>
		public List<long?> GroupSignalInitValues { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance is data element.
		/// </summary>
		/// <value><c>true</c> if this instance is data element; otherwise, <c>false</c>.</value>
		public bool IsDataElement { get; private set; }

		/// <summary>
		/// Gets a value indicating whether com callback is required.
		/// </summary>
		/// <value><c>true</c> if com callback is required; otherwise, <c>false</c>.</value>
		public bool IsComCallbackRequired { get; private set; }

		/// <summary>
		/// Gets the HandleInvalid setting of the connected interface elements.
		/// </summary>
		/// <value>HandleInvalid settings.</value>
		public HandleInvalidTypeEnum HandleInvalid { get; private set; }

		/// <summary>
		/// Gets a value indicating whether COM service API should invalidate the data set itself (only used for sent signals)
		/// </summary>
		/// <value>canInvalidate setting</value>
		public bool CanInvalidate { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the data was never received (only used for received signals)
		/// </summary>
		/// <value>handleNeverReceived flag</value>
		public bool HandleNeverReceived { get; private set; }

		/// <summary>
		/// Gets the alive timeout of the connected interface elements.
		/// </summary>
		/// <param name="timeout">The timeout.</param>
		/// <returns>true: alive timeout for at least on interface element available, false: else</returns>
		public bool TryGetAliveTimeout(out float timeout)
		{
			if (this.aliveTimeout != null)
			{
				timeout = (float)this.aliveTimeout;
				return true;
			}
			else
			{
				timeout = 0;
				return false;
			}
		}

		/// <summary>
		/// Gets the sender acknowledge timeout of the connected interface elements.
		/// </summary>
		/// <param name="timeout">The timeout.</param>
		/// <returns>true: sender acknowledge timeout for at least on interface element available, false: else</returns>
		public bool TryGetAcknowledgeTimeout(out float timeout)
		{
			if (this.senderAckTimeout != null)
			{
				timeout = (float)this.senderAckTimeout;
				return true;
			}
			else
			{
				timeout = 0;
				return false;
			}
		}

		/// <summary>
		/// Gets the queue length.
		/// </summary>
		/// <param name="queueLength">The queue length.</param>
		/// <returns>queueLength: 0 is for data elements without queue, greater than 0 for event messages with queue length 
		/// (highest  for all connected event messages)</returns>
		public bool TryGetReceiverQueueLength(out int queueLength)
		{
			if (this.receiverQueueLength != null)
			{
				queueLength = (int)this.receiverQueueLength;
				return true;
			}
			else
			{
				queueLength = 0;
				return false;
			}
		}


		/// <summary>
		/// Get the single signal init value (it the signal itself has no init value and the connection to a port has an init
		/// value since no init value is specified in a port prototype then this init value is used). No init value 
		/// for composite signals.
		/// </summary>
		/// <param name="initValue">The init value.</param>
		public bool TryGetInitValue(out long initValue)
		{
			// Only a simple signal with exactly one known init value yields a result; composite
			// signals always return false.
			if (this.IsComplexSignal || this.GroupSignalInitValues.Count != 1 || GroupSignalInitValues[0] == null)
			{
				initValue = 0;
				return false;
			}
			else
			{
				initValue = this.GroupSignalInitValues[0].Value;
				return true;
			}
		}
	}
}
