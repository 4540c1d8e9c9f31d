/*
 * Keeps the latest data reported by one device, grouped into snapshot objects such as system data,
 * encoder data, fault handling, histograms, diagrams and event logs, and hands each one back
 * together with its age in milliseconds. Each setter copies its arguments into the held snapshot
 * and stamps it from the toolbox clock; each getter returns that same instance rather than a copy.
 * All access goes through one static mutex that every instance shares. Diagrams arrive in chunks
 * and are double buffered, and the total event log is re-indexed by event counter. The class also
 * turns event log entries into text and keeps a 100-line console buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading; 

namespace DalreNex
{
	public class Allevex_Piq_Dio_DeviceData
	{
		/// <summary>
		/// Each snapshot below starts with timestamp 0 and the default field values of its class.
		/// Its Set method fills it in place and stamps it, and its Get method returns this same
		/// instance, so a caller holding it sees later writes to its fields.
		/// </summary>
		private DeviceInformation _DeviceInformation = new DeviceInformation();
		private SystemData _SystemData = new SystemData();
		private SelfDiagnostics _SelfDiagnostics = new SelfDiagnostics();
		private EncoderData _EncoderData = new EncoderData();
		private FaultHandling _FaultHandling = new FaultHandling();
		private PcbTemperature _PcbTemperature = new PcbTemperature();
		/// <summary>
		/// There is one Histogram per HistogramType value, indexed by the enum's number. Because
		/// the array has an explicit size and an initializer, the list must hold exactly
		/// NrOfHistograms entries. Adding a histogram type needs one more entry here and in Reset,
		/// or the build fails.
		/// </summary>
		private Histogram[] _Histograms = new Histogram[(int)HistogramType.NrOfHistograms] {new Histogram(), new Histogram(), new Histogram(), new Histogram(), new Histogram(), new Histogram()};
		/// <summary>
		/// Nine rows, indexed by the numeric DiagramType value, each hold two buffers. SetDiagram
		/// fills the older buffer while GetDiagram reads the newer one, and the two are told apart
		/// only by their timestamps. As with the histograms, the row count must equal NrOfDiagrams
		/// both here and in Reset.
		/// </summary>
		private Diagram[,] _Diagrams = new Diagram[(int)DiagramType.NrOfDiagrams, 2] {
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()},
			{new Diagram(), new Diagram()}
		};
		private RecordedData _RecordedData = new RecordedData();
		private SlipDetectionData _SlipDetectionData = new SlipDetectionData();
		private MotionData _MotionData = new MotionData();
		private MonitorSettings _MonitorSettings = new MonitorSettings();
		private CableMonitorData _CableMonitorData = new CableMonitorData();
		private ServiceData _ServiceData = new ServiceData();
		private DeviceConfiguration _DeviceConfiguration = new DeviceConfiguration();
		private FactoryDefaults _FactoryDefaults = new FactoryDefaults();
		private FactoryTestData _FactoryTestData = new FactoryTestData();
		/// <summary>
		/// Reset does not replace the two event logs, so their entries and update counters carry
		/// over across a reset.
		/// </summary>
		private EventLog _EventLog = new EventLog();
		private TotalEventLog _TotalEventLog = new TotalEventLog();
		/// <summary>
		/// Timestamped console lines. SetConsoleText caps the list at 100 and drops the oldest line
		/// first.
		/// </summary>
		private List<string> _ConsoleText = new List<string>();
		/// <summary>
		/// Number format used by the event text methods for decimal separators. The constructor
		/// replaces this default instance with the caller's.
		/// </summary>
		private System.Globalization.NumberFormatInfo _Nfi = new System.Globalization.NumberFormatInfo();
		/// <summary>
		/// Tag value kept for the caller. Reset leaves it unchanged.
		/// </summary>
		private ushort _DeviceTag = 0;

		/// <summary>
		/// The mutex is static, so one lock guards every instance of this class in the process, not
		/// only this one. A Mutex belongs to the thread that acquired it, and that thread may
		/// acquire it again. Each WaitOne must be balanced by a ReleaseMutex on the same thread.
		/// </summary>
		private static Mutex _DataAccessMutex = new Mutex();

		/// <summary>
		/// The format passed in here decides the decimal separator in every voltage, speed,
		/// temperature and cable text built later.
		/// </summary>
		public Allevex_Piq_Dio_DeviceData(System.Globalization.NumberFormatInfo nfi)
		{
			_Nfi = nfi;
		}

		/// <summary>
		/// Has no body. The static mutex is shared with other instances and is not disposed here.
		/// </summary>
		public void Close()
		{  
		}

		/// <summary>
		/// Replaces most snapshots with fresh default objects under the lock. Objects already
		/// handed out by Get calls keep their last values and receive no further writes, because
		/// setters now write to the new objects. New Get calls return the new objects, stamped 0.
		/// The event log, the total event log and the device tag are not replaced.
		/// </summary>
		public void Reset()
		{
			_DataAccessMutex.WaitOne();

			_DeviceInformation = new DeviceInformation();
			_SystemData = new SystemData();
			_SelfDiagnostics = new SelfDiagnostics();
			_EncoderData = new EncoderData();
			_FaultHandling = new FaultHandling();
			_PcbTemperature = new PcbTemperature();
			_Histograms = new Histogram[(int)HistogramType.NrOfHistograms] {new Histogram(), new Histogram(), new Histogram(), new Histogram(), new Histogram(), new Histogram()};
			// The diagram buffers are rebuilt with both stamps at 0, so the next SetDiagram for a
			// type fills buffer 1 and GetDiagram returns buffer 0 until that fill completes.
			_Diagrams = new Diagram[(int)DiagramType.NrOfDiagrams, 2] {
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()},
				{new Diagram(), new Diagram()}
			};
			_RecordedData = new RecordedData();
			_SlipDetectionData = new SlipDetectionData();
			_MotionData = new MotionData();
			_MonitorSettings = new MonitorSettings();
			_CableMonitorData = new CableMonitorData();
			_ServiceData = new ServiceData();
			_FactoryTestData = new FactoryTestData();
			_DeviceConfiguration = new DeviceConfiguration();
			_FactoryDefaults = new FactoryDefaults();
			// A new list is created here rather than clearing the old one. A list returned earlier
			// by GetConsoleText therefore keeps its old lines.
			_ConsoleText = new List<string>();

			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Copies identity, firmware and build details into the held DeviceInformation while
		/// holding the lock. The lock orders this write against other Set, Get and Reset calls.
		/// Callers that read fields of an object they already got do so outside the lock.
		/// </summary>
		public void SetDeviceInformation(
			string deviceName, 
			string modelNumber, 
			string orderNumber,
			string dateCode, 
			ushort modelAttributes,
			string pcbRevision, 
			string firmwarePartNumber,
			string firmwareVersion, 
			string firmwareBuildTime, 
			uint firmwareChecksumCurrent, 
			uint firmwareChecksumStored, 
			uint firmwareCodeLength_bytes, 
			uint firmwareAreaLength_bytes, 
			string firmwareSvnRevision, 
			string compilerName, 
			string compilerVersion)
		{
			_DataAccessMutex.WaitOne();
			// The stamp is taken before the fields are copied. GetDeviceInformation turns this
			// stamp into the age it returns.
			_DeviceInformation.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_DeviceInformation.deviceName = deviceName;
			_DeviceInformation.modelNumber = modelNumber;
			_DeviceInformation.orderNumber = orderNumber;
			_DeviceInformation.dateCode = dateCode;
			_DeviceInformation.modelAttributes = modelAttributes;
			_DeviceInformation.pcbRevision = pcbRevision;
			_DeviceInformation.firmwarePartNumber = firmwarePartNumber;
			_DeviceInformation.firmwareVersion = firmwareVersion;
			_DeviceInformation.firmwareBuildTime = firmwareBuildTime;
			_DeviceInformation.firmwareChecksumCurrent = firmwareChecksumCurrent;
			_DeviceInformation.firmwareChecksumStored = firmwareChecksumStored;
			_DeviceInformation.firmwareCodeLength_bytes = firmwareCodeLength_bytes;
			_DeviceInformation.firmwareAreaLength_bytes = firmwareAreaLength_bytes;
			_DeviceInformation.firmwareSvnRevision = firmwareSvnRevision;
			_DeviceInformation.compilerName = compilerName;
			_DeviceInformation.compilerVersion = compilerVersion;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age in ms of the last SetDeviceInformation, computed by the toolbox from the
		/// stored stamp. It also sets the ref argument to the held object itself. Before any set
		/// the stamp is 0 and the object holds class defaults, such as both checksums at 65535.
		/// </summary>
		public int GetDeviceInformation(ref DeviceInformation deviceInformation)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			// The age is taken under the same lock as the reference. Otherwise a concurrent Set
			// could restamp the object, or a Reset could swap it, between the two steps, and the
			// age would not match the object handed out.
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_DeviceInformation.timestamp);
			deviceInformation = _DeviceInformation;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores one report of main loop timing, periodical service duration, heap usage, supply
		/// voltage and current, and the boot and status codes. Each measured quantity comes as
		/// current, minimum, average and maximum values with a sample count. The values are stored
		/// exactly as given, with no check that minimum, average and maximum are in order.
		/// </summary>
		public void SetSystemData(
			uint systemTime_Ms,
			ulong nrOfMainLoopCylcleTimeSamples,
			uint currentMainLoopCylcleTime_us,
			uint minimumMainLoopCylcleTime_us,
			uint averageMainLoopCylcleTime_us,
			uint maximumMainLoopCylcleTime_us,
			ulong nrOfPeriodicalServiceDurationSamples,
			uint currentPeriodicalServiceDuration_us,
			uint minimumPeriodicalServiceDuration_us,
			uint averagePeriodicalServiceDuration_us,
			uint maximumPeriodicalServiceDuration_us,
			uint totalHeapSpaceInBytes,
			uint currentlyUsedHeapSpaceInBytes,
			uint maximumUsedHeapSpaceInBytes,
			uint nrOfVoltageMeasurementSamples,
			uint currentVoltageMeasurement_mv,
			uint minimumVoltageMeasurement_mv,
			uint averageVoltageMeasurement_mv,
			uint maximumVoltageMeasurement_mv,
			uint nrOfCurrentMeasurementSamples,
			uint currentCurrentMeasurement_tma,
			uint minimumCurrentMeasurement_tma,
			uint averageCurrentMeasurement_tma,
			uint maximumCurrentMeasurement_tma,
			uint bootFailureCode,
			uint systemStatusCode,
			uint currentlyFreeHeapSpaceInBytes,
			ushort nrOfUsedHeapMemoryChunks,
			ushort nrOfFreeHeapMemoryChunks)
		{
			_DataAccessMutex.WaitOne();
			// The stamp marks when this report was received here, not the device's own time, which
			// arrives separately as systemTime_Ms.
			_SystemData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_SystemData.systemTime_Ms = systemTime_Ms;
			_SystemData.nrOfMainLoopCylcleTimeSamples = nrOfMainLoopCylcleTimeSamples;
			_SystemData.currentMainLoopCylcleTime_us = currentMainLoopCylcleTime_us;
			_SystemData.minimumMainLoopCylcleTime_us = minimumMainLoopCylcleTime_us;
			_SystemData.averageMainLoopCylcleTime_us = averageMainLoopCylcleTime_us;
			_SystemData.maximumMainLoopCylcleTime_us = maximumMainLoopCylcleTime_us;
			_SystemData.nrOfPeriodicalServiceDurationSamples = nrOfPeriodicalServiceDurationSamples;
			_SystemData.currentPeriodicalServiceDuration_us = currentPeriodicalServiceDuration_us;
			_SystemData.minimumPeriodicalServiceDuration_us = minimumPeriodicalServiceDuration_us;
			_SystemData.averagePeriodicalServiceDuration_us = averagePeriodicalServiceDuration_us;
			_SystemData.maximumPeriodicalServiceDuration_us = maximumPeriodicalServiceDuration_us;
			_SystemData.totalHeapSpaceInBytes = totalHeapSpaceInBytes;
			_SystemData.currentlyUsedHeapSpaceInBytes = currentlyUsedHeapSpaceInBytes;
			_SystemData.maximumUsedHeapSpaceInBytes = maximumUsedHeapSpaceInBytes;
			_SystemData.nrOfVoltageMeasurementSamples = nrOfVoltageMeasurementSamples;
			_SystemData.currentVoltageMeasurement_mv = currentVoltageMeasurement_mv;
			_SystemData.minimumVoltageMeasurement_mv = minimumVoltageMeasurement_mv;
			_SystemData.averageVoltageMeasurement_mv = averageVoltageMeasurement_mv;
			_SystemData.maximumVoltageMeasurement_mv = maximumVoltageMeasurement_mv;
			_SystemData.nrOfCurrentMeasurementSamples = nrOfCurrentMeasurementSamples;
			_SystemData.currentCurrentMeasurement_tma = currentCurrentMeasurement_tma;
			_SystemData.minimumCurrentMeasurement_tma = minimumCurrentMeasurement_tma;
			_SystemData.averageCurrentMeasurement_tma = averageCurrentMeasurement_tma;
			_SystemData.maximumCurrentMeasurement_tma = maximumCurrentMeasurement_tma;
			_SystemData.bootFailureCode = bootFailureCode;
			_SystemData.systemStatusCode = systemStatusCode;
			_SystemData.currentlyFreeHeapSpaceInBytes = currentlyFreeHeapSpaceInBytes;
			_SystemData.nrOfUsedHeapMemoryChunks = nrOfUsedHeapMemoryChunks;
			_SystemData.nrOfFreeHeapMemoryChunks = nrOfFreeHeapMemoryChunks;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Fetches age and reference under one lock. Fields of the returned object can change
		/// afterwards, because SetSystemData writes into this same instance.
		/// </summary>
		public int GetSystemData(ref SystemData systemData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_SystemData.timestamp);
			systemData = _SystemData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores both arrays by reference, not by copy. Changes the caller makes to them after
		/// this call show through GetSelfDiagnostics. Their lengths are not compared with each
		/// other here.
		/// </summary>
		public void SetSelfDiagnostics(byte[] selfDiagnosticIdentifiers, ushort[] selfDiagnosticValues)
		{
			_DataAccessMutex.WaitOne();
			_SelfDiagnostics.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_SelfDiagnostics.selfDiagnosticIdentifiers = selfDiagnosticIdentifiers;
			_SelfDiagnostics.selfDiagnosticValues = selfDiagnosticValues;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Before the first set, the returned object holds two empty arrays rather than null, so
		/// Length can be read straight away.
		/// </summary>
		public int GetSelfDiagnostics(ref SelfDiagnostics selfDiagnostics)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_SelfDiagnostics.timestamp);
			selfDiagnostics = _SelfDiagnostics;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores one encoder report. The enum arguments are stored without range checks. A C# enum
		/// can hold any number of its underlying type, so a value outside the named members passes
		/// through unchanged.
		/// </summary>
		public void SetEncoderData(
			uint errorCode,
			Phasing phasing,
			ZGating zGating,
			ZPolarity zPolarity,
			uint pulsesPerRevolution,
			AbzVoltage abzVoltage,
			AbzWiring abzWiring,
			FaultVoltage faultVoltage,
			LoadInputCalibration loadInputCalibration,
			ushort loadInputResistance_ohm,
			uint position_12x20,
			ushort positionStatus,
			int circularSpeed_hrpm,
			ushort temperature_tc
			)
		{
			_DataAccessMutex.WaitOne();
			// The stamp is written first, so the age from GetEncoderData always refers to this
			// whole set of fields.
			_EncoderData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_EncoderData.errorCode = errorCode;
			_EncoderData.phasing = phasing;
			_EncoderData.zGating = zGating;
			_EncoderData.zPolarity = zPolarity;
			_EncoderData.pulsesPerRevolution = pulsesPerRevolution;
			_EncoderData.abzVoltage = abzVoltage;
			_EncoderData.abzWiring = abzWiring;
			_EncoderData.faultVoltage = faultVoltage;
			_EncoderData.loadInputCalibration = loadInputCalibration;
			_EncoderData.loadInputResistance_ohm = loadInputResistance_ohm;
			_EncoderData.position_12x20 = position_12x20;
			_EncoderData.positionStatus = positionStatus;
			_EncoderData.circularSpeed_hrpm = circularSpeed_hrpm;
			_EncoderData.temperature_tc = temperature_tc;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared EncoderData instance. An invalid enum value stored by the
		/// setter comes back here as that same raw number.
		/// </summary>
		public int GetEncoderData(ref EncoderData encoderData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_EncoderData.timestamp);
			encoderData = _EncoderData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores error and warning codes, their disabled, inactive and not-available masks, the
		/// four LED states, the alarm signal state and the configured limits. The temperature
		/// limits are signed shorts, so lower limits may be below zero. The speed limits are
		/// unsigned.
		/// </summary>
		public void SetFaultHandling(
			uint errorCode, 
			uint recoveryCode, 
			uint errorDisabledMask, 
			uint errorInactiveMask, 
			uint errorNotAvailableMask, 
			uint warningCode, 
			uint warningDisabledMask,
			uint warningInactiveMask, 
			uint warningNotAvailableMask, 
			LedStates electronicFaultLedState, 
			LedStates couplingSlipFaultLedState, 
			LedStates cableFaultLedState, 
			LedStates temperatureFaultLedState, 
			SignalStates alarmSignalState, 
			short lowerPcbTemperatureErrorLimit_degC, 
			short upperPcbTemperatureErrorLimit_degC, 
			short lowerPcbTemperatureWarningLimit_degC, 
			short upperPcbTemperatureWarningLimit_degC, 
			ushort upperCircularSpeedErrorLimit_rpm, 
			ushort lowerCouplingSlipDetectionSpeedLimit_rpm, 
			ushort upperCouplingSlipDetectionSpeedLimit_rpm)
		{
			_DataAccessMutex.WaitOne();
			// A single stamp covers all codes and masks, so readers can treat them as one
			// consistent report.
			_FaultHandling.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_FaultHandling.errorCode = errorCode;
			_FaultHandling.recoveryCode = recoveryCode;
			_FaultHandling.errorDisabledMask = errorDisabledMask;
			_FaultHandling.errorInactiveMask = errorInactiveMask;
			_FaultHandling.errorNotAvailableMask = errorNotAvailableMask;
			_FaultHandling.warningCode = warningCode;
			_FaultHandling.warningDisabledMask = warningDisabledMask;
			_FaultHandling.warningInactiveMask = warningInactiveMask;
			_FaultHandling.warningNotAvailableMask = warningNotAvailableMask;
			_FaultHandling.electronicFaultLedState = electronicFaultLedState;
			_FaultHandling.couplingSlipFaultLedState = couplingSlipFaultLedState;
			_FaultHandling.cableFaultLedState = cableFaultLedState;
			_FaultHandling.temperatureFaultLedState = temperatureFaultLedState;
			_FaultHandling.alarmSignalState = alarmSignalState;
			_FaultHandling.lowerPcbTemperatureErrorLimit_degC = lowerPcbTemperatureErrorLimit_degC;
			_FaultHandling.upperPcbTemperatureErrorLimit_degC = upperPcbTemperatureErrorLimit_degC;
			_FaultHandling.lowerPcbTemperatureWarningLimit_degC = lowerPcbTemperatureWarningLimit_degC;
			_FaultHandling.upperPcbTemperatureWarningLimit_degC = upperPcbTemperatureWarningLimit_degC;
			_FaultHandling.upperCircularSpeedErrorLimit_rpm = upperCircularSpeedErrorLimit_rpm;
			_FaultHandling.lowerCouplingSlipDetectionSpeedLimit_rpm = lowerCouplingSlipDetectionSpeedLimit_rpm;
			_FaultHandling.upperCouplingSlipDetectionSpeedLimit_rpm = upperCouplingSlipDetectionSpeedLimit_rpm;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared FaultHandling instance. Its masks and limits are exactly
		/// the values the device last reported.
		/// </summary>
		public int GetFaultHandling(ref FaultHandling faultHandling)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_FaultHandling.timestamp);
			faultHandling = _FaultHandling;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores PCB temperature statistics: sample count and current, minimum, average and
		/// maximum values as signed shorts in the device's own unit, plus an error code.
		/// </summary>
		public void SetPcbTemperature(
			uint errorCode,
			ulong nrOfTemperatureSamples,
			short currenttemperature_tc,
			short minimumtemperature_tc,
			short averagetemperature_tc,
			short maximumtemperature_tc)
		{
			_DataAccessMutex.WaitOne();
			_PcbTemperature.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_PcbTemperature.errorCode = errorCode;
			_PcbTemperature.nrOfTemperatureSamples = nrOfTemperatureSamples;
			_PcbTemperature.currenttemperature_tc = currenttemperature_tc;
			_PcbTemperature.minimumtemperature_tc = minimumtemperature_tc;
			_PcbTemperature.averagetemperature_tc = averagetemperature_tc;
			_PcbTemperature.maximumtemperature_tc = maximumtemperature_tc;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared PcbTemperature instance.
		/// </summary>
		public int GetPcbTemperature(ref PcbTemperature pcbTemperature)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_PcbTemperature.timestamp);
			pcbTemperature = _PcbTemperature;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Replaces one histogram's header and counters. Out-of-range types are ignored without
		/// error.
		/// </summary>
		public void SetHistogram(
			HistogramType type,
			short startValue,
			ushort interval,
			ushort length,
			ushort resolution,
			uint[] counters)
		{
			// Casting to ushort turns a negative enum value into a large number, so both negative
			// and too-large types fail this test. For example, (HistogramType)(-1) casts to 65535,
			// which is not below 6, and the call does nothing.
			if((ushort)type < (ushort)HistogramType.NrOfHistograms)
			{
				_DataAccessMutex.WaitOne();
				_Histograms[(ushort)type].timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
				_Histograms[(ushort)type].startValue = startValue;
				_Histograms[(ushort)type].interval = interval;
				_Histograms[(ushort)type].length = length;
				_Histograms[(ushort)type].resolution = resolution;
				// The counters array is stored by reference. Its length is not compared with the
				// length argument.
				_Histograms[(ushort)type].counters = counters;
				_DataAccessMutex.ReleaseMutex();	
			}
		}

		/// <summary>
		/// For a type outside the array, returns 0 without taking the lock and leaves the histogram
		/// argument as it was passed in.
		/// </summary>
		public int GetHistogram(HistogramType type, ref Histogram histogram)
		{
			int age = 0;
			if((ushort)type < (ushort)HistogramType.NrOfHistograms)
			{
				_DataAccessMutex.WaitOne();
				age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_Histograms[(ushort)type].timestamp);
				histogram = _Histograms[(ushort)type];
				_DataAccessMutex.ReleaseMutex();
			}
			return age;
		}

		/// <summary>
		/// Stores the device's recorded life data: operating time, distance, all-time error code,
		/// temperature and motion statistics, per-category fault counts and the boot counter. The
		/// device's updateCounter is stored as given and is not compared with the previous one.
		/// </summary>
		public void SetRecordedData(
			uint updateCounter,
			uint operatingTime_sec,
			uint circularDistance_rot,
			uint allTimeErrorCode,
			short minimumPcbTemperature_tdc,
			short maximumPcbTemperature_tdc,
			short averagePcbTemperature_tdc,
			short minimumCircularSpeed_rpm,
			short maximumCircularSpeed_rpm,
			ushort averageCircularSpeed_rpm,
			short minimumCircularAcceleration_rpms,
			short maximumCircularAcceleration_rpms,
			ushort averageCircularAcceleration_rpms,
			ushort numberOfElectronicFaults,
			ushort numberOfTemperatureFaults,
			ushort numberOfCableFaults,
			ushort numberOfCouplingSlipFaults,
			uint bootCounter)
		{
			_DataAccessMutex.WaitOne();
			_RecordedData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_RecordedData.updateCounter = updateCounter;
			_RecordedData.operatingTime_sec = operatingTime_sec;
			_RecordedData.circularDistance_rot = circularDistance_rot;
			_RecordedData.allTimeErrorCode = allTimeErrorCode;
			_RecordedData.minimumPcbTemperature_tdc = minimumPcbTemperature_tdc;
			_RecordedData.maximumPcbTemperature_tdc = maximumPcbTemperature_tdc;
			_RecordedData.averagePcbTemperature_tdc = averagePcbTemperature_tdc;
			_RecordedData.minimumCircularSpeed_rpm = minimumCircularSpeed_rpm;
			_RecordedData.maximumCircularSpeed_rpm = maximumCircularSpeed_rpm;
			_RecordedData.averageCircularSpeed_rpm = averageCircularSpeed_rpm;
			_RecordedData.minimumCircularAcceleration_rpms = minimumCircularAcceleration_rpms;
			_RecordedData.maximumCircularAcceleration_rpms = maximumCircularAcceleration_rpms;
			_RecordedData.averageCircularAcceleration_rpms = averageCircularAcceleration_rpms;
			_RecordedData.numberOfElectronicFaults = numberOfElectronicFaults;
			_RecordedData.numberOfTemperatureFaults = numberOfTemperatureFaults;
			_RecordedData.numberOfCableFaults = numberOfCableFaults;
			_RecordedData.numberOfCouplingSlipFaults = numberOfCouplingSlipFaults;
			_RecordedData.bootCounter = bootCounter;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared RecordedData instance. The stored updateCounter lets
		/// callers tell whether the device's record itself has changed.
		/// </summary>
		public int GetRecordedData(ref RecordedData recordedData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_RecordedData.timestamp);
			recordedData = _RecordedData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Assembles one diagram from chunks of values. A chunk at offsetOfFirstValue 0 starts a
		/// new diagram in the older of the type's two buffers, and later chunks are copied in at
		/// their offset. When a chunk ends exactly at totalNrOfValues, the buffer is stamped and
		/// becomes the one GetDiagram returns. For example, 300 values sent as three chunks of 100
		/// at offsets 0, 100 and 200: the third gives 200 + 100 == 300 and stamps the buffer.
		/// </summary>
		public void SetDiagram(
			DiagramType type,
			ushort updateCounter,
			ushort totalNrOfValues,
			ushort sampleFrequency_hz,
			ushort resolution,
			ushort param1,
			ushort param2,
			ushort param3,
			ushort param4,
			ushort param5,
			ushort param6,
			ushort param7,
			ushort param8,
			ushort param9,
			ushort param10,
			ushort offsetOfFirstValue,
			ushort nrOfValues,
			short[] values)
		{
			if((ushort)type < (ushort)DiagramType.NrOfDiagrams)
			{
				// Picks buffer 0 only when its stamp is strictly older than buffer 1's. On a tie,
				// including both stamps at 0 at the start, buffer 1 is picked. A buffer being
				// filled has stamp 0, so while the other buffer holds a larger stamp, each
				// following chunk selects the same unfinished buffer again. This selection runs
				// without the lock.
				ushort bufferIndex = (ushort)(_Diagrams[(ushort)type, 0].timestamp < _Diagrams[(ushort)type, 1].timestamp ? 0 : 1);
				Diagram diagram = _Diagrams[(ushort)type, bufferIndex];
				// The first chunk supplies the header the later chunks are checked against.
				// Clearing the stamp to 0 marks the buffer as being filled. A fresh values array
				// of totalNrOfValues entries is allocated, so a diagram of a new size never writes
				// into the previous array.
				if(offsetOfFirstValue == 0)
				{
					diagram.timestamp = 0;
					diagram.updateCounter = updateCounter;
					diagram.totalNrOfValues = totalNrOfValues;
					diagram.sampleFrequency_hz = sampleFrequency_hz;
					diagram.resolution = resolution;
					diagram.param1 = param1;
					diagram.param2 = param2;
					diagram.param3 = param3;
					diagram.param4 = param4;
					diagram.param5 = param5;
					diagram.param6 = param6;
					diagram.param7 = param7;
					diagram.param8 = param8;
					diagram.param9 = param9;
					diagram.param10 = param10;
					diagram.values = new short[totalNrOfValues];
				}
				// A chunk is copied only while the buffer is unfinished, its total size, sample
				// frequency and resolution match the first chunk, and it fits in the array. The
				// offset sum is computed in int, so 65000 + 1000 gives 66000 and fails the size
				// test instead of wrapping. updateCounter and the ten params are not compared, and
				// a rejected chunk is dropped without notice.
				if(diagram.timestamp == 0 &&
					diagram.totalNrOfValues == totalNrOfValues &&
					offsetOfFirstValue + nrOfValues <= totalNrOfValues &&
					diagram.sampleFrequency_hz == sampleFrequency_hz &&
					diagram.resolution == resolution)
				{
					// Copies nrOfValues entries from the start of values into place. Array.Copy
					// throws if values holds fewer than nrOfValues entries.
					Array.Copy(values, 0, diagram.values, offsetOfFirstValue, nrOfValues);
					// Completion depends only on this chunk reaching the last value. Nothing
					// records whether every earlier range was actually filled.
					if(offsetOfFirstValue + nrOfValues == totalNrOfValues)
					{
						// Only the stamp write is locked. Once the stamp is set, GetDiagram
						// switches to this buffer, because its stamp now exceeds the other's.
						_DataAccessMutex.WaitOne();
						diagram.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
						_DataAccessMutex.ReleaseMutex();
					}
				}
			}
		}

		/// <summary>
		/// Returns the buffer with the larger stamp, choosing buffer 0 on a tie. Before a type's
		/// first diagram is complete, both stamps are 0, so buffer 0 with its empty defaults is
		/// returned while buffer 1 fills. For a type out of range, returns 0 and leaves the
		/// argument untouched.
		/// </summary>
		public int GetDiagram(DiagramType type, ref Diagram diagram)
		{
			int age = 0;
			if((ushort)type < (ushort)DiagramType.NrOfDiagrams)
			{
				_DataAccessMutex.WaitOne();
				// This test is the exact mirror of the one in SetDiagram. Whenever the stamps
				// differ, the two methods pick opposite buffers, which keeps the reader away from
				// the buffer being written.
				ushort bufferIndex = (ushort)(_Diagrams[(ushort)type, 0].timestamp >= _Diagrams[(ushort)type, 1].timestamp ? 0 : 1);
				age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_Diagrams[(ushort)type, bufferIndex].timestamp);
				diagram = _Diagrams[(ushort)type, bufferIndex];
				_DataAccessMutex.ReleaseMutex();
			}
			return age;
		}

		/// <summary>
		/// Stores one coupling slip detection report: cycle and slip counts, the acceleration peak
		/// threshold, average speed, status code and the cycle monitor map with its length and
		/// threshold, all as given.
		/// </summary>
		public void SetSlipDetectionData(
			uint errorCode,
			ulong nrOfSlipDetectionCycles,
			uint nrOfDetectedCouplingSlips,
			int accelerationPeakThreshold_hrpms,
			short averageSpeed_rpm,
			ushort statusCode,
			uint cycleMonitorMap,
			ushort cycleMonitorLength,
			ushort cycleMonitorThreshold)
		{
			_DataAccessMutex.WaitOne();
			_SlipDetectionData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_SlipDetectionData.errorCode = errorCode;
			_SlipDetectionData.nrOfSlipDetectionCycles = nrOfSlipDetectionCycles;
			_SlipDetectionData.nrOfDetectedCouplingSlips = nrOfDetectedCouplingSlips;
			_SlipDetectionData.accelerationPeakThreshold_hrpms = accelerationPeakThreshold_hrpms;
			_SlipDetectionData.averageSpeed_rpm = averageSpeed_rpm;
			_SlipDetectionData.statusCode = statusCode;
			_SlipDetectionData.cycleMonitorMap = cycleMonitorMap;
			_SlipDetectionData.cycleMonitorLength = cycleMonitorLength;
			_SlipDetectionData.cycleMonitorThreshold = cycleMonitorThreshold;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared SlipDetectionData instance.
		/// </summary>
		public int GetSlipDetectionData(ref SlipDetectionData slipDetectionData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_SlipDetectionData.timestamp);
			slipDetectionData = _SlipDetectionData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores speed and acceleration statistics. The current values are int in the device's
		/// finer unit, while minimum, average and maximum are shorts in whole units, so the two
		/// kinds cannot be compared without scaling.
		/// </summary>
		public void SetMotionData(
			ulong nrOfCircularSpeedSamples,
			int currentcircularSpeed_hrpm,
			short minimumCircularSpeed_rpm,
			short averageCircularSpeed_rpm,
			short maximumCircularSpeed_rpm,
			ulong nrOfCircularAccelerationSamples,
			int currentCircularAcceleration_hrpms,
			short minimumCircularAcceleration_rpms,
			short averageCircularAcceleration_rpms,
			short maximumCircularAcceleration_rpms)
		{
			_DataAccessMutex.WaitOne();
			_MotionData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_MotionData.nrOfCircularSpeedSamples = nrOfCircularSpeedSamples;
			_MotionData.currentcircularSpeed_hrpm = currentcircularSpeed_hrpm;
			_MotionData.minimumCircularSpeed_rpm = minimumCircularSpeed_rpm;
			_MotionData.averageCircularSpeed_rpm = averageCircularSpeed_rpm;
			_MotionData.maximumCircularSpeed_rpm = maximumCircularSpeed_rpm;
			_MotionData.nrOfCircularAccelerationSamples = nrOfCircularAccelerationSamples;
			_MotionData.currentCircularAcceleration_hrpms = currentCircularAcceleration_hrpms;
			_MotionData.minimumCircularAcceleration_rpms = minimumCircularAcceleration_rpms;
			_MotionData.averageCircularAcceleration_rpms = averageCircularAcceleration_rpms;
			_MotionData.maximumCircularAcceleration_rpms = maximumCircularAcceleration_rpms;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared MotionData instance.
		/// </summary>
		public int GetMotionData(ref MotionData motionData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_MotionData.timestamp);
			motionData = _MotionData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores the monitoring settings the device reports. The names and types match the run of
		/// fields in TS_PIQ_DEVICE_CONFIGURATION from errorDisabledMask to
		/// highCurrentSensingResistor_mOhm, except for the field named obsolete, which is not
		/// carried here.
		/// </summary>
		public void SetMonitorSettings(
			uint errorDisabledMask,
			ushort durationFaultRecoveredState_min,
			ushort durationCouplingSlipFault_sec,
			ushort durationCableFault_sec,
			short lowerPcbTemperatureErrorLimit_degC,
			short upperPcbTemperatureErrorLimit_degC,
			short lowerPcbTemperatureWarningLimit_degC,
			short upperPcbTemperatureWarningLimit_degC,
			ushort hysteresisPcbTemperatureRecovery_degC,
			ushort durationEncoderFault_sec,
			ushort slipDetectionCycleMonitorLength,
			ushort slipDetectionCycleMonitorThreshold,
			ushort slipDetectionSpeedChangeFactor_prcnt,
			ushort slipDetectionSpeedChangePeriod_ms,
			ushort slipDetectionPeakDeterminationPeriod_ms,
			ushort slipDetectionLowerSpeedLimit_rpm,
			ushort cableFaultDetectionCycleMonitorLength,
			ushort cableFaultDetectionCycleMonitorThreshold,
			ushort cableFaultDetectionLineDriverMaxCurrent_hmA,
			ushort cableFaultDetectionFaultSensitivityFactor_prcnt,
			uint warningDisabledMask,
			ushort upperCircularSpeedErrorLimit_rpm,
			ushort lowCurrentSensingResistor_mOhm,
			ushort highCurrentSensingResistor_mOhm)
		{
			_DataAccessMutex.WaitOne();
			// The stamp is set on every call, even when the settings have not changed, so the age
			// shows when they were last reported rather than last changed.
			_MonitorSettings.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_MonitorSettings.errorDisabledMask = errorDisabledMask;
			_MonitorSettings.durationFaultRecoveredState_min = durationFaultRecoveredState_min;
			_MonitorSettings.durationCouplingSlipFault_sec = durationCouplingSlipFault_sec;
			_MonitorSettings.durationCableFault_sec = durationCableFault_sec;
			_MonitorSettings.lowerPcbTemperatureErrorLimit_degC = lowerPcbTemperatureErrorLimit_degC;
			_MonitorSettings.upperPcbTemperatureErrorLimit_degC = upperPcbTemperatureErrorLimit_degC;
			_MonitorSettings.lowerPcbTemperatureWarningLimit_degC = lowerPcbTemperatureWarningLimit_degC;
			_MonitorSettings.upperPcbTemperatureWarningLimit_degC = upperPcbTemperatureWarningLimit_degC;
			_MonitorSettings.hysteresisPcbTemperatureRecovery_degC = hysteresisPcbTemperatureRecovery_degC;
			_MonitorSettings.durationEncoderFault_sec = durationEncoderFault_sec;
			_MonitorSettings.slipDetectionCycleMonitorLength = slipDetectionCycleMonitorLength;
			_MonitorSettings.slipDetectionCycleMonitorThreshold = slipDetectionCycleMonitorThreshold;
			_MonitorSettings.slipDetectionSpeedChangeFactor_prcnt = slipDetectionSpeedChangeFactor_prcnt;
			_MonitorSettings.slipDetectionSpeedChangePeriod_ms = slipDetectionSpeedChangePeriod_ms;
			_MonitorSettings.slipDetectionPeakDeterminationPeriod_ms = slipDetectionPeakDeterminationPeriod_ms;
			_MonitorSettings.slipDetectionLowerSpeedLimit_rpm = slipDetectionLowerSpeedLimit_rpm;
			_MonitorSettings.cableFaultDetectionCycleMonitorLength = cableFaultDetectionCycleMonitorLength;
			_MonitorSettings.cableFaultDetectionCycleMonitorThreshold = cableFaultDetectionCycleMonitorThreshold;
			_MonitorSettings.cableFaultDetectionLineDriverMaxCurrent_hmA = cableFaultDetectionLineDriverMaxCurrent_hmA;
			_MonitorSettings.cableFaultDetectionFaultSensitivityFactor_prcnt = cableFaultDetectionFaultSensitivityFactor_prcnt;
			_MonitorSettings.warningDisabledMask = warningDisabledMask;
			_MonitorSettings.upperCircularSpeedErrorLimit_rpm = upperCircularSpeedErrorLimit_rpm;
			_MonitorSettings.lowCurrentSensingResistor_mOhm = lowCurrentSensingResistor_mOhm;
			_MonitorSettings.highCurrentSensingResistor_mOhm = highCurrentSensingResistor_mOhm;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared MonitorSettings instance.
		/// </summary>
		public int GetMonitorSettings(ref MonitorSettings monitorSettings)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_MonitorSettings.timestamp);
			monitorSettings = _MonitorSettings;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores one cable monitor report for the six signals A, A NOT, B, B NOT, Z and Z NOT.
		/// Each signal has a fault count, a cycle monitor map and a measured current, and these sit
		/// alongside shared thresholds, signal frequency, sense resistor and load input settings.
		/// </summary>
		public void SetCableMonitorData(
			uint errorCode,
			uint samplingFrequencyHz,
			ulong nrOfCableFaultDetectionCycles,
			uint nrOfCableFaultsOnSignal_A,
			uint nrOfCableFaultsOnSignal_A_NOT,
			uint nrOfCableFaultsOnSignal_B,
			uint nrOfCableFaultsOnSignal_B_NOT,
			uint nrOfCableFaultsOnSignal_Z,
			uint nrOfCableFaultsOnSignal_Z_NOT,
			ushort statusCode,
			ushort zeroCurrentReferenceVoltage_thv,
			uint cycleMonitorMapOfSignal_A,
			uint cycleMonitorMapOfSignal_A_NOT,
			uint cycleMonitorMapOfSignal_B,
			uint cycleMonitorMapOfSignal_B_NOT,
			uint cycleMonitorMapOfSignal_Z,
			uint cycleMonitorMapOfSignal_Z_NOT,
			ushort cycleMonitorLength,
			ushort cycleMonitorThreshold,
			uint signalFrequency_hkhz,
			ushort shortCircuitThreshold_hma,
			ushort openCircuitThreshold_hma,
			ushort currentSensingResistor_mOhm,
			ushort abzWireVoltage_mV,
			ushort currentSignal_A_hma,
			ushort currentSignal_B_hma,
			ushort currentSignal_Z_hma,
			ushort currentSignal_ANot_hma,
			ushort currentSignal_BNot_hma,
			ushort currentSignal_ZNot_hma,
			LoadInputCalibration loadInputCalibration,
			ushort loadInputResistance_ohm)
		{
			_DataAccessMutex.WaitOne();
			_CableMonitorData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_CableMonitorData.errorCode = errorCode;
			_CableMonitorData.samplingFrequencyHz = samplingFrequencyHz;
			_CableMonitorData.nrOfCableFaultDetectionCycles = nrOfCableFaultDetectionCycles;
			_CableMonitorData.nrOfCableFaultsOnSignal_A = nrOfCableFaultsOnSignal_A;
			_CableMonitorData.nrOfCableFaultsOnSignal_A_NOT = nrOfCableFaultsOnSignal_A_NOT;
			_CableMonitorData.nrOfCableFaultsOnSignal_B = nrOfCableFaultsOnSignal_B;
			_CableMonitorData.nrOfCableFaultsOnSignal_B_NOT = nrOfCableFaultsOnSignal_B_NOT;
			_CableMonitorData.nrOfCableFaultsOnSignal_Z = nrOfCableFaultsOnSignal_Z;
			_CableMonitorData.nrOfCableFaultsOnSignal_Z_NOT = nrOfCableFaultsOnSignal_Z_NOT;
			_CableMonitorData.statusCode = statusCode;
			_CableMonitorData.zeroCurrentReferenceVoltage_thv = zeroCurrentReferenceVoltage_thv;
			_CableMonitorData.cycleMonitorMapOfSignal_A = cycleMonitorMapOfSignal_A;
			_CableMonitorData.cycleMonitorMapOfSignal_A_NOT = cycleMonitorMapOfSignal_A_NOT;
			_CableMonitorData.cycleMonitorMapOfSignal_B = cycleMonitorMapOfSignal_B;
			_CableMonitorData.cycleMonitorMapOfSignal_B_NOT = cycleMonitorMapOfSignal_B_NOT;
			_CableMonitorData.cycleMonitorMapOfSignal_Z = cycleMonitorMapOfSignal_Z;
			_CableMonitorData.cycleMonitorMapOfSignal_Z_NOT = cycleMonitorMapOfSignal_Z_NOT;
			_CableMonitorData.cycleMonitorLength = cycleMonitorLength;
			_CableMonitorData.cycleMonitorThreshold = cycleMonitorThreshold;
			_CableMonitorData.signalFrequency_hkhz = signalFrequency_hkhz;
			_CableMonitorData.shortCircuitThreshold_hma = shortCircuitThreshold_hma;
			_CableMonitorData.openCircuitThreshold_hma = openCircuitThreshold_hma;
			_CableMonitorData.currentSensingResistor_mOhm = currentSensingResistor_mOhm;
			_CableMonitorData.abzWireVoltage_mV = abzWireVoltage_mV;
			_CableMonitorData.currentSignal_A_hma = currentSignal_A_hma;
			_CableMonitorData.currentSignal_B_hma = currentSignal_B_hma;
			_CableMonitorData.currentSignal_Z_hma = currentSignal_Z_hma;
			_CableMonitorData.currentSignal_ANot_hma = currentSignal_ANot_hma;
			_CableMonitorData.currentSignal_BNot_hma = currentSignal_BNot_hma;
			_CableMonitorData.currentSignal_ZNot_hma = currentSignal_ZNot_hma;
			_CableMonitorData.loadInputCalibration = loadInputCalibration;
			_CableMonitorData.loadInputResistance_ohm = loadInputResistance_ohm;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared CableMonitorData instance.
		/// </summary>
		public int GetCableMonitorData(ref CableMonitorData cableMonitorData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_CableMonitorData.timestamp);
			cableMonitorData = _CableMonitorData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores one combined service report. Its fields are grouped by prefix into device,
		/// firmware, lifeCycle, encoder, system and cable values. Here the firmware checksums are
		/// ushort, while SetDeviceInformation takes them as uint.
		/// </summary>
		public void SetServiceData(
			string device_modelNumber,
			string device_orderNumber,
			string device_dateCode,
			ushort device_modelAttributes,
			string firmware_partNumber,
			string firmware_version,
			string firmware_buildTime,
			ushort firmware_checksumCurrent,
			ushort firmware_checksumStored,
			string firmware_svnRevision,
			uint lifeCycle_operatingTime_sec,
			uint lifeCycle_circularDistance_rot,
			ushort lifeCycle_nrOfSystemBoots,
			ushort lifeCycle_nrOfElectronicFaults,
			ushort lifeCycle_nrOfTemperatureFaults,
			ushort lifeCycle_nrOfCableFaults,
			ushort lifeCycle_nrOfCouplingSlipFaults,
			Phasing encoder_phasing,
			ZGating encoder_zGating,
			ZPolarity encoder_zPolarity,
			uint encoder_pulsesPerRevolution,
			uint encoder_position_12x20,
			ushort encoder_positionStatus,
			AbzVoltage encoder_abzVoltage,
			AbzWiring encoder_abzWiring,
			FaultVoltage encoder_faultVoltage,
			LoadInputCalibration encoder_loadInputCalibration,
			ushort encoder_loadInputResistance_ohm,
			int encoder_circularSpeed_hrpm,
			uint encoder_pzErrorCode,
			uint system_localTime_Ms,
			short system_temperature_tc,
			ushort system_voltage_mV,
			uint system_errorCode,
			uint system_recoveryCode,
			uint system_errorDisabledMask,
			uint system_errorInactiveMask,
			uint system_errorNotAvailableMask,
			uint system_warningCode,
			uint system_warningDisabledMask,
			uint system_warningInactiveMask,
			uint system_warningNotAvailableMask,
			LedStates system_electronicFaultLedState,
			LedStates system_couplingSlipFaultLedState,
			LedStates system_cableFaultLedState,
			LedStates system_temperatureFaultLedState,
			SignalStates system_alarmSignalState,
			short system_lowerPcbTemperatureErrorLimit_degC,
			short system_upperPcbTemperatureErrorLimit_degC,
			short system_lowerPcbTemperatureWarningLimit_degC,
			short system_upperPcbTemperatureWarningLimit_degC,
			ushort system_upperCircularSpeedErrorLimit_rpm,
			bool system_factoryDefaultsMissing,
			uint system_bootFailureCode,
			uint system_systemStatusCode,
			ushort system_lowerCouplingSlipDetectionSpeedLimit_rpm,
			ushort system_upperCouplingSlipDetectionSpeedLimit_rpm,
			ushort cable_currentSignal_A_hma,
			ushort cable_currentSignal_B_hma,
			ushort cable_currentSignal_Z_hma,
			ushort cable_currentSignal_ANot_hma,
			ushort cable_currentSignal_BNot_hma,
			ushort cable_currentSignal_ZNot_hma)
		{
			_DataAccessMutex.WaitOne();
			// One stamp covers all groups, so the report's age does not tell which group changed.
			_ServiceData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_ServiceData.device_modelNumber = device_modelNumber;
			_ServiceData.device_orderNumber = device_orderNumber;
			_ServiceData.device_dateCode = device_dateCode;
			_ServiceData.device_modelAttributes = device_modelAttributes;
			_ServiceData.firmware_partNumber = firmware_partNumber;
			_ServiceData.firmware_version = firmware_version;
			_ServiceData.firmware_buildTime = firmware_buildTime;
			_ServiceData.firmware_checksumCurrent = firmware_checksumCurrent;
			_ServiceData.firmware_checksumStored = firmware_checksumStored;
			_ServiceData.firmware_svnRevision = firmware_svnRevision;
			_ServiceData.lifeCycle_operatingTime_sec = lifeCycle_operatingTime_sec;
			_ServiceData.lifeCycle_circularDistance_rot = lifeCycle_circularDistance_rot;
			_ServiceData.lifeCycle_nrOfSystemBoots = lifeCycle_nrOfSystemBoots;
			_ServiceData.lifeCycle_nrOfElectronicFaults = lifeCycle_nrOfElectronicFaults;
			_ServiceData.lifeCycle_nrOfTemperatureFaults = lifeCycle_nrOfTemperatureFaults;
			_ServiceData.lifeCycle_nrOfCableFaults = lifeCycle_nrOfCableFaults;
			_ServiceData.lifeCycle_nrOfCouplingSlipFaults = lifeCycle_nrOfCouplingSlipFaults;
			_ServiceData.encoder_phasing = encoder_phasing;
			_ServiceData.encoder_zGating = encoder_zGating;
			_ServiceData.encoder_zPolarity = encoder_zPolarity;
			_ServiceData.encoder_pulsesPerRevolution = encoder_pulsesPerRevolution;
			_ServiceData.encoder_abzVoltage = encoder_abzVoltage;
			_ServiceData.encoder_abzWiring = encoder_abzWiring;
			_ServiceData.encoder_faultVoltage = encoder_faultVoltage;
			_ServiceData.encoder_loadInputCalibration = encoder_loadInputCalibration;
			_ServiceData.encoder_loadInputResistance_ohm = encoder_loadInputResistance_ohm;
			_ServiceData.encoder_position_12x20 = encoder_position_12x20;
			_ServiceData.encoder_positionStatus = encoder_positionStatus;
			_ServiceData.encoder_circularSpeed_hrpm = encoder_circularSpeed_hrpm;
			_ServiceData.encoder_pzErrorCode = encoder_pzErrorCode;
			_ServiceData.system_localTime_Ms = system_localTime_Ms;
			_ServiceData.system_temperature_tc = system_temperature_tc;
			_ServiceData.system_voltage_mV = system_voltage_mV;
			_ServiceData.system_errorCode = system_errorCode;
			_ServiceData.system_recoveryCode = system_recoveryCode;
			_ServiceData.system_errorDisabledMask = system_errorDisabledMask;
			_ServiceData.system_errorInactiveMask = system_errorInactiveMask;
			_ServiceData.system_errorNotAvailableMask = system_errorNotAvailableMask;
			_ServiceData.system_warningCode = system_warningCode;
			_ServiceData.system_warningDisabledMask = system_warningDisabledMask;
			_ServiceData.system_warningInactiveMask = system_warningInactiveMask;
			_ServiceData.system_warningNotAvailableMask = system_warningNotAvailableMask;
			_ServiceData.system_electronicFaultLedState = system_electronicFaultLedState;
			_ServiceData.system_couplingSlipFaultLedState = system_couplingSlipFaultLedState;
			_ServiceData.system_cableFaultLedState = system_cableFaultLedState;
			_ServiceData.system_temperatureFaultLedState = system_temperatureFaultLedState;
			_ServiceData.system_alarmSignalState = system_alarmSignalState;
			_ServiceData.system_lowerPcbTemperatureErrorLimit_degC = system_lowerPcbTemperatureErrorLimit_degC;
			_ServiceData.system_upperPcbTemperatureErrorLimit_degC = system_upperPcbTemperatureErrorLimit_degC;
			_ServiceData.system_lowerPcbTemperatureWarningLimit_degC = system_lowerPcbTemperatureWarningLimit_degC;
			_ServiceData.system_upperPcbTemperatureWarningLimit_degC = system_upperPcbTemperatureWarningLimit_degC;
			_ServiceData.system_upperCircularSpeedErrorLimit_rpm = system_upperCircularSpeedErrorLimit_rpm;
			_ServiceData.system_factoryDefaultsMissing = system_factoryDefaultsMissing;
			_ServiceData.system_bootFailureCode = system_bootFailureCode;
			_ServiceData.system_systemStatusCode = system_systemStatusCode;
			_ServiceData.system_lowerCouplingSlipDetectionSpeedLimit_rpm = system_lowerCouplingSlipDetectionSpeedLimit_rpm;
			_ServiceData.system_upperCouplingSlipDetectionSpeedLimit_rpm = system_upperCouplingSlipDetectionSpeedLimit_rpm;
			_ServiceData.cable_currentSignal_A_hma = cable_currentSignal_A_hma;
			_ServiceData.cable_currentSignal_B_hma = cable_currentSignal_B_hma;
			_ServiceData.cable_currentSignal_Z_hma = cable_currentSignal_Z_hma;
			_ServiceData.cable_currentSignal_ANot_hma = cable_currentSignal_ANot_hma;
			_ServiceData.cable_currentSignal_BNot_hma = cable_currentSignal_BNot_hma;
			_ServiceData.cable_currentSignal_ZNot_hma = cable_currentSignal_ZNot_hma;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared ServiceData instance.
		/// </summary>
		public int GetServiceData(ref ServiceData serviceData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_ServiceData.timestamp);
			serviceData = _ServiceData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores one factory test report. Unlike SetEncoderData, phasing, zGating and zPolarity
		/// arrive as raw ushort numbers and are kept that way rather than as the Phasing, ZGating
		/// and ZPolarity enums.
		/// </summary>
		public void SetFactoryTestData(
			uint errorCode,
			uint recoveryCode,
			uint errorDisabledMask,
			uint errorInactiveMask,
			uint errorNotAvailableMask,
			uint warningCode,
			uint warningDisabledMask,
			uint warningInactiveMask,
			uint warningNotAvailableMask,
			LedStates electronicFaultLedState,
			LedStates couplingSlipFaultLedState,
			LedStates cableFaultLedState,
			LedStates temperatureFaultLedState,
			SignalStates alarmSignalState,
			short pcbTemperature_tc,
			short pzChipTemperature_tc,
			ushort currentSignal_A_hma,
			ushort currentSignal_B_hma,
			ushort currentSignal_Z_hma,
			ushort currentSignal_ANot_hma,
			ushort currentSignal_BNot_hma,
			ushort currentSignal_ZNot_hma,
			ushort boardVoltage_mv,
			ushort boardCurrent_tma,
			uint localTime_ms,
			uint maximumMainLoopCylcleTime_us,
			uint pzChipErrorCode,
			uint bootFailureCode,
			uint systemStatusCode,
			int pzChipCircularSpeed_rpm,
			int eqepCircularSpeed_rpm,
			string modelNumber,
			string orderNumber,
			string dateCode,
			ushort modelAttributes,
			string pcbRevision,
			string firmwarePartNumber,
			string firmwareVersion,
			string firmwareBuildTime,
			ushort firmwareChecksumCurrent,
			ushort firmwareChecksumStored,
			uint pulsesPerRevolution,
			ushort phasing,
			ushort zGating,
			ushort zPolarity,
			ushort deviceAttributes,
			ushort loadInputResistance_ohm,
			short lowerPcbTemperatureErrorLimit_degC,
			short upperPcbTemperatureErrorLimit_degC,
			short lowerPcbTemperatureWarningLimit_degC,
			short upperPcbTemperatureWarningLimit_degC,
			ushort upperCircularSpeedErrorLimit_rpm,
			ushort lowerCouplingSlipDetectionSpeedLimit_rpm,
			ushort upperCouplingSlipDetectionSpeedLimit_rpm,
			uint encoderPosition_12x20,
			ushort encoderPositionStatus,
			ushort storageStatusCode,
			uint totalOperatingTime_sec,
			uint totalCircularDistance_rot,
			uint allTimeErrorCode,
			ushort totalNrOfSystemBoots,
			ushort totalNrOfElectronicFaults,
			ushort totalNrOfTemperatureFaults,
			ushort totalNrOfCableFaults,
			ushort totalNrOfCouplingSlipFaults)
		{
			_DataAccessMutex.WaitOne();
			// The stamp is set before the sixty-odd fields are copied. The whole copy stays under
			// the lock, so a Get in another thread waits until it is finished.
			_FactoryTestData.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_FactoryTestData.errorCode = errorCode;
			_FactoryTestData.recoveryCode = recoveryCode;
			_FactoryTestData.errorDisabledMask = errorDisabledMask;
			_FactoryTestData.errorInactiveMask = errorInactiveMask;
			_FactoryTestData.errorNotAvailableMask = errorNotAvailableMask;
			_FactoryTestData.warningCode = warningCode;
			_FactoryTestData.warningDisabledMask = warningDisabledMask;
			_FactoryTestData.warningInactiveMask = warningInactiveMask;
			_FactoryTestData.warningNotAvailableMask = warningNotAvailableMask;
			_FactoryTestData.electronicFaultLedState = electronicFaultLedState;
			_FactoryTestData.couplingSlipFaultLedState = couplingSlipFaultLedState;
			_FactoryTestData.cableFaultLedState = cableFaultLedState;
			_FactoryTestData.temperatureFaultLedState = temperatureFaultLedState;
			_FactoryTestData.alarmSignalState = alarmSignalState;
			_FactoryTestData.pcbTemperature_tc = pcbTemperature_tc;
			_FactoryTestData.pzChipTemperature_tc = pzChipTemperature_tc;
			_FactoryTestData.currentSignal_A_hma = currentSignal_A_hma;
			_FactoryTestData.currentSignal_B_hma = currentSignal_B_hma;
			_FactoryTestData.currentSignal_Z_hma = currentSignal_Z_hma;
			_FactoryTestData.currentSignal_ANot_hma = currentSignal_ANot_hma;
			_FactoryTestData.currentSignal_BNot_hma = currentSignal_BNot_hma;
			_FactoryTestData.currentSignal_ZNot_hma = currentSignal_ZNot_hma;
			_FactoryTestData.boardVoltage_mv = boardVoltage_mv;
			_FactoryTestData.boardCurrent_tma = boardCurrent_tma;
			_FactoryTestData.localTime_ms = localTime_ms;
			_FactoryTestData.maximumMainLoopCylcleTime_us = maximumMainLoopCylcleTime_us;
			_FactoryTestData.pzChipErrorCode = pzChipErrorCode;
			_FactoryTestData.bootFailureCode = bootFailureCode;
			_FactoryTestData.systemStatusCode = systemStatusCode;
			_FactoryTestData.pzChipCircularSpeed_rpm = pzChipCircularSpeed_rpm;
			_FactoryTestData.eqepCircularSpeed_rpm = eqepCircularSpeed_rpm;
			_FactoryTestData.modelNumber = modelNumber;
			_FactoryTestData.orderNumber = orderNumber;
			_FactoryTestData.dateCode = dateCode;
			_FactoryTestData.modelAttributes = modelAttributes;
			_FactoryTestData.pcbRevision = pcbRevision;
			_FactoryTestData.firmwarePartNumber = firmwarePartNumber;
			_FactoryTestData.firmwareVersion = firmwareVersion;
			_FactoryTestData.firmwareBuildTime = firmwareBuildTime;
			_FactoryTestData.firmwareChecksumCurrent = firmwareChecksumCurrent;
			_FactoryTestData.firmwareChecksumStored = firmwareChecksumStored;
			_FactoryTestData.pulsesPerRevolution = pulsesPerRevolution;
			_FactoryTestData.phasing = phasing;
			_FactoryTestData.zGating = zGating;
			_FactoryTestData.zPolarity = zPolarity;
			_FactoryTestData.deviceAttributes = deviceAttributes;
			_FactoryTestData.loadInputResistance_ohm = loadInputResistance_ohm;
			_FactoryTestData.lowerPcbTemperatureErrorLimit_degC = lowerPcbTemperatureErrorLimit_degC;
			_FactoryTestData.upperPcbTemperatureErrorLimit_degC = upperPcbTemperatureErrorLimit_degC;
			_FactoryTestData.lowerPcbTemperatureWarningLimit_degC = lowerPcbTemperatureWarningLimit_degC;
			_FactoryTestData.upperPcbTemperatureWarningLimit_degC = upperPcbTemperatureWarningLimit_degC;
			_FactoryTestData.upperCircularSpeedErrorLimit_rpm = upperCircularSpeedErrorLimit_rpm;
			_FactoryTestData.lowerCouplingSlipDetectionSpeedLimit_rpm = lowerCouplingSlipDetectionSpeedLimit_rpm;
			_FactoryTestData.upperCouplingSlipDetectionSpeedLimit_rpm = upperCouplingSlipDetectionSpeedLimit_rpm;
			_FactoryTestData.encoderPosition_12x20 = encoderPosition_12x20;
			_FactoryTestData.encoderPositionStatus = encoderPositionStatus;
			_FactoryTestData.storageStatusCode = storageStatusCode;
			_FactoryTestData.totalOperatingTime_sec = totalOperatingTime_sec;
			_FactoryTestData.totalCircularDistance_rot = totalCircularDistance_rot;
			_FactoryTestData.allTimeErrorCode = allTimeErrorCode;
			_FactoryTestData.totalNrOfSystemBoots = totalNrOfSystemBoots;
			_FactoryTestData.totalNrOfElectronicFaults = totalNrOfElectronicFaults;
			_FactoryTestData.totalNrOfTemperatureFaults = totalNrOfTemperatureFaults;
			_FactoryTestData.totalNrOfCableFaults = totalNrOfCableFaults;
			_FactoryTestData.totalNrOfCouplingSlipFaults = totalNrOfCouplingSlipFaults;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared FactoryTestData instance.
		/// </summary>
		public int GetFactoryTestData(ref FactoryTestData factoryTestData)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_FactoryTestData.timestamp);
			factoryTestData = _FactoryTestData;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Stores the configuration text and its status code, both as given, and stamps them
		/// together.
		/// </summary>
		public void SetDeviceConfiguration(string deviceConfiguration, ushort statusCode)
		{
			_DataAccessMutex.WaitOne();
			_DeviceConfiguration.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_DeviceConfiguration.deviceConfiguration = deviceConfiguration;
			_DeviceConfiguration.statusCode = statusCode;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Stores the factory default configuration text in its own snapshot, with its own stamp,
		/// separate from the active configuration.
		/// </summary>
		public void SetFactoryDefaults(string deviceConfiguration)
		{
			_DataAccessMutex.WaitOne();
			_FactoryDefaults.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
			_FactoryDefaults.deviceConfiguration = deviceConfiguration;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the age and the shared DeviceConfiguration instance.
		/// </summary>
		public int GetDeviceConfiguration(ref DeviceConfiguration deviceConfiguration)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_DeviceConfiguration.timestamp);
			deviceConfiguration = _DeviceConfiguration;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Returns the age and the shared FactoryDefaults instance. Its age is independent of the
		/// age of the active configuration.
		/// </summary>
		public int GetFactoryDefaults(ref FactoryDefaults factoryDefaults)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_FactoryDefaults.timestamp);
			factoryDefaults = _FactoryDefaults;
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Replaces the whole event log with one snapshot made of four parallel arrays, where entry
		/// i in each array describes the same event. The arrays are stored by reference, and
		/// updateCounter is stored without comparing it with the previous one.
		/// </summary>
		public void SetEventLog(
			uint updateCounter,
			ushort nrOfEvents,
			uint[] timeStamp_sec_array,
			LogEventType[] eventType_array,
			LogEventLevel[] eventLevel_array,
			uint[] eventParameter_array)
		{
			// Every array must hold exactly nrOfEvents entries, or the call is ignored. For
			// example, nrOfEvents 3 with a two-entry level array stores nothing and keeps the
			// previous log and stamp.
			if(timeStamp_sec_array.Count() == nrOfEvents &&
				eventType_array.Count() == nrOfEvents &&
				eventLevel_array.Count() == nrOfEvents &&
				eventParameter_array.Count() == nrOfEvents)
			{
				_DataAccessMutex.WaitOne();
				_EventLog.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
				_EventLog.updateCounter = updateCounter;
				_EventLog.nrOfEvents = nrOfEvents;
				_EventLog.timeStamp_sec_array = timeStamp_sec_array;
				_EventLog.eventType_array = eventType_array;
				_EventLog.eventLevel_array = eventLevel_array;
				_EventLog.eventParameter_array = eventParameter_array;
				_DataAccessMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// The reference is read before the age here, but both happen under one lock, so the order
		/// makes no difference.
		/// </summary>
		public int GetEventLog(ref EventLog eventLog)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			eventLog = _EventLog;
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_EventLog.timestamp);
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Merges batches of events into a log of totalNrOfEvents slots. Slot k holds the event
		/// whose counter is k less than the log's updateCounter, so slot 0 is the newest. When the
		/// device's updateCounter or the log size changes, existing entries are first moved to
		/// their new slots, and then the batch is written.
		/// </summary>
		public void SetTotalEventLog(
			uint updateCounter,
			ushort totalNrOfEvents,
			ushort nrOfEventsInCall,
			uint[] updateCounter_array,
			uint[] timeStamp_sec_array,
			LogEventType[] eventType_array,
			LogEventLevel[] eventLevel_array,
			uint[] eventParameter_array)
		{
			// Every one of the five arrays must hold nrOfEventsInCall entries, or the batch is
			// ignored without changing the log or its stamp.
			if(updateCounter_array.Count() == nrOfEventsInCall &&
				timeStamp_sec_array.Count() == nrOfEventsInCall &&
				eventType_array.Count() == nrOfEventsInCall &&
				eventLevel_array.Count() == nrOfEventsInCall &&
				eventParameter_array.Count() == nrOfEventsInCall)
			{
				_DataAccessMutex.WaitOne();
				// The log is stamped on every accepted batch, even one that ends up changing no
				// slot.
				_TotalEventLog.timestamp = Allevex_CsToolBox.Allevex_Ctb_LibTime.GetStampMs();
				// When neither the counter nor the size has changed, existing slots stay where
				// they are and only the new batch is written below.
				if(_TotalEventLog.updateCounter != updateCounter || _TotalEventLog.nrOfEvents != totalNrOfEvents)
				{
					_TotalEventLog.updateCounter = updateCounter;
					_TotalEventLog.nrOfEvents = totalNrOfEvents;
					// Array.Resize keeps the leading entries. When growing, it pads with 0 or
					// Undefined; when shrinking, it drops the tail, losing the oldest slots.
					Array.Resize(ref _TotalEventLog.eventCounter_array, totalNrOfEvents);
					Array.Resize(ref _TotalEventLog.timeStamp_sec_array, totalNrOfEvents);
					Array.Resize(ref _TotalEventLog.eventType_array, totalNrOfEvents);
					Array.Resize(ref _TotalEventLog.eventLevel_array, totalNrOfEvents);
					Array.Resize(ref _TotalEventLog.eventParameter_array, totalNrOfEvents);

					// Walks from the last slot down. Example: the old counter is 10, with slot 0
					// holding counter 10 and slot 1 holding counter 9. A new counter of 12 moves
					// counter 9 to slot 3 and counter 10 to slot 2, and clears slots 0 and 1 for
					// events 12 and 11. While the counter grows, entries only move to higher
					// slots, which the walk has already passed, so no entry is moved twice.
					for(int index = totalNrOfEvents - 1; index >= 0; index--)
					{
						bool clearEntry = true;
						// A counter of 0 marks an empty slot. Such a slot is cleared again, so an
						// event stored with counter 0 is wiped on the next re-index.
						if(_TotalEventLog.eventCounter_array[index] != 0u)
						{
							// The subtraction is done in uint and then cast to int. An event
							// counter above the log counter therefore gives a negative index. For
							// example, 5 - 7 becomes 4294967294, which casts to -2, fails the
							// range test, and the slot is cleared.
							int targetIndex = (int)(_TotalEventLog.updateCounter - _TotalEventLog.eventCounter_array[index]);
							if(targetIndex >= 0 && targetIndex < totalNrOfEvents)
							{
								// An entry that lands in another slot is copied there and its old
								// slot is cleared. An entry already in its correct slot is left
								// alone.
								if(targetIndex != index)
								{
									_TotalEventLog.eventCounter_array[targetIndex] = _TotalEventLog.eventCounter_array[index];
									_TotalEventLog.timeStamp_sec_array[targetIndex] = _TotalEventLog.timeStamp_sec_array[index];
									_TotalEventLog.eventType_array[targetIndex] = _TotalEventLog.eventType_array[index];
									_TotalEventLog.eventLevel_array[targetIndex] = _TotalEventLog.eventLevel_array[index];
									_TotalEventLog.eventParameter_array[targetIndex] = _TotalEventLog.eventParameter_array[index];
								}
								else
								{
									clearEntry = false;
								}
							}
						}
						// Also reached when the target is outside 0 to totalNrOfEvents - 1, which
						// drops events that have fallen out of the window.
						if(clearEntry)
						{
							_TotalEventLog.eventCounter_array[index] = 0u;
							_TotalEventLog.timeStamp_sec_array[index] = 0u;
							_TotalEventLog.eventType_array[index] = LogEventType.Undefined;
							_TotalEventLog.eventLevel_array[index] = LogEventLevel.Undefined;
							_TotalEventLog.eventParameter_array[index] = 0u;
						}
					}
				}

				// Places each incoming event by the same counter rule. For example, with
				// updateCounter 12, events with counters 12 and 11 go to slots 0 and 1. Events
				// outside the window are dropped, and if two events in a batch share a counter,
				// the later one wins.
				for(ushort eventIndex = 0; eventIndex < nrOfEventsInCall; eventIndex++)
				{
					int targetIndex = (int)(_TotalEventLog.updateCounter - updateCounter_array[eventIndex]);
					if(targetIndex >= 0 && targetIndex < _TotalEventLog.nrOfEvents)
					{
						_TotalEventLog.eventCounter_array[targetIndex] = updateCounter_array[eventIndex];
						_TotalEventLog.timeStamp_sec_array[targetIndex] = timeStamp_sec_array[eventIndex];
						_TotalEventLog.eventType_array[targetIndex] = eventType_array[eventIndex];
						_TotalEventLog.eventLevel_array[targetIndex] = eventLevel_array[eventIndex];
						_TotalEventLog.eventParameter_array[targetIndex] = eventParameter_array[eventIndex];
					}
				}
				_DataAccessMutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Returns the age and the shared TotalEventLog instance. Its arrays can be replaced by
		/// Array.Resize in a later SetTotalEventLog, so a caller holding the object may see new
		/// arrays on its next read.
		/// </summary>
		public int GetTotalEventLog(ref TotalEventLog eventLog)
		{
			int age = 0;
			_DataAccessMutex.WaitOne();
			eventLog = _TotalEventLog;
			age = Allevex_CsToolBox.Allevex_Ctb_LibTime.CalcAgeMs(_TotalEventLog.timestamp);
			_DataAccessMutex.ReleaseMutex();
			return age;
		}

		/// <summary>
		/// Maps the three named levels to upper-case text. Undefined, and any number outside the
		/// enum, gives "UNDEFINED".
		/// </summary>
		public string ConvertLogEventLevelToString(LogEventLevel eventLevel)
		{
			string text = "UNDEFINED";
			switch(eventLevel)
			{
				case LogEventLevel.Notice:
					text = "NOTICE";
					break;
				case LogEventLevel.Error:
					text = "ERROR";
					break;
				case LogEventLevel.Warning:
					text = "WARNING";
					break;
			}
			return text;
		}

		/// <summary>
		/// Fills description and correctiveAction from the event type and its 32-bit parameter, and
		/// also returns the description. Types not listed keep "UNDEFINED" and "-", and listed
		/// types without an action keep "-". Decimal output uses the number format given to the
		/// constructor.
		/// </summary>
		public string ConvertLogEventTypeToString(LogEventType eventType, uint eventParameter, ref string description, ref string correctiveAction)
		{
			description = "UNDEFINED";
			correctiveAction = "-";
			switch(eventType)
			{
				case LogEventType.SystemStartup:
					// Splits the parameter, in seconds, into days, hours, minutes and seconds. For
					// example, 90061 gives 90061 / 86400 = 1 day, 3661 / 3600 = 1 hour, 61 / 60 =
					// 1 minute and 1 second, shown as "01:01:01:01". D2 pads to two digits, but
					// more than 99 days shows three.
					description = "SYSTEM STARTUP => " +
						(eventParameter / 86400u).ToString("D2") + ":" +
						(eventParameter % 86400u / 3600u).ToString("D2") + ":" +
						(eventParameter % 3600u / 60u).ToString("D2") + ":" +
						(eventParameter % 60u).ToString("D2");
					break;
				case LogEventType.BootFailure:
					// X8 always prints eight upper-case hex digits. The X6 and X2 formats in the
					// next cases pad to at least six and two digits, and print more when the value
					// needs them.
					description = "BOOT FAILURE  => [" + eventParameter.ToString("X8") + "]";
					correctiveAction = "Power cycle unit. If persists, replace encoder.";
					break;
				case LogEventType.HeapBoundaryMarkersCorrupted:
					description = "HEAP BOUNDARY MARKERS CORRUPTED => [" + eventParameter.ToString("X6") + "]";
					correctiveAction = "Power cycle unit. If persists, replace encoder.";
					break;
				case LogEventType.DtcFault:
					description = "SELF DIAGNOSTIC FAULT => [" + eventParameter.ToString("X2") + "]";
					break;
				case LogEventType.FaultsCleared:
					description = "FAULTS CLEARED => [" + eventParameter.ToString("X8") + "]";
					break;
				case LogEventType.ElectronicFaultGeneral:
					description = "GENERAL ELECTRONIC FAULT";
					break;
				case LogEventType.ElectronicFatalEncoderError:
					description = "FATAL ENCODER FAULT => [" + eventParameter.ToString("X8") + "]";
					correctiveAction = "Power cycle unit. If persists, replace encoder.";
					break;
				case LogEventType.ElectronicLowVoltageFault:
					// Divides millivolts by 1000 and shows three decimals. For example, 4750 gives
					// "4.750 V" when the format's decimal separator is a point.
					description = "LOW VOLTAGE FAULT => " + string.Format(_Nfi, "{0:0.000}", eventParameter / 1000d) + " V";
					correctiveAction = "Check encoder voltage at source.";
					break;
				case LogEventType.ElectronicHighVoltageFault:
					description = "HIGH VOLTAGE FAULT => " + string.Format(_Nfi, "{0:0.000}", eventParameter / 1000d) + " V";
					break;
				case LogEventType.ElectronicHightCurrentFault:
					description = "HIGH CURRENT FAULT";
					break;
				case LogEventType.ElectronicLedCurrentLowWarning:
					description = "LED CURRENT LOW WARNING";
					correctiveAction = "Power cycle unit. If persists, replace encoder.";
					break;
				case LogEventType.ElectronicEfcVddiVoltageLowWarning:
					description = "EFC/VDDI VOLTAGE LOW WARNING";
					break;
				case LogEventType.ElectronicAbzInterfaceNotReadyWarning:
					description = "ABZ INTERFACE NOT READY WARNING";
					break;
				case LogEventType.ElectronicSystemStartupInProgressWarning:
					description = "SYSTEM STARTUP IN PROGRESS WARNING";
					break;
				case LogEventType.ElectronicFaultMonitorError:
					description = "FAULT MONITOR ERROR => [" + eventParameter.ToString("X8") + "]";
					correctiveAction = "Power cycle unit. If persists, replace encoder.";
					break;
				case LogEventType.CouplingSlipGeneralFault:
					// The upper 16 bits are the speed in whole RPM. The lower 16 bits are read as
					// a signed short in hundredths of RPM/s. For example, upper 1500 and lower
					// 0xFF38 give short -200, printed as "1500 RPM, -2.00 RPM/s". The format
					// always shows a sign.
					description = "GENERAL COUPLING SLIP FAULT => " + (eventParameter >> 16 & 65535u).ToString() + " RPM, " +
						string.Format(_Nfi, "{0:+0.00;-0.00}", (short)(eventParameter & 65535u) / 100d) + " RPM/s";
					correctiveAction = "Stop rotation. Tighten coupling. Restart & monitor.";
					break;
				case LogEventType.CircularSpeedUpperLimitReached:
					// Only the upper 16 bits are shown. The lower half of the parameter is ignored
					// for this type.
					description = "HIGH SPEED FAULT => " + (eventParameter >> 16 & 65535u).ToString() + " RPM";
					correctiveAction = "Check encoder (PPR) & motion control config.";
					break;
				case LogEventType.CableFaultGeneral:
					description = "GENERAL CABLE FAULT";
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultA:
					// Each of the six cable signals maps to a short name such as "A+" or "A-" and
					// shares one description layout and one corrective action.
					description = FormatCableFaultDescription("A+", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultANOT:
					description = FormatCableFaultDescription("A-", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultB:
					description = FormatCableFaultDescription("B+", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultBNOT:
					description = FormatCableFaultDescription("B-", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultZ:
					description = FormatCableFaultDescription("Z+", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.CableFaultZNOT:
					description = FormatCableFaultDescription("Z-", eventParameter);
					correctiveAction = "Check cable connections, load and continuity.";
					break;
				case LogEventType.TemperatureFaultGeneral:
					description = "GENERAL TEMPERATURE FAULT";
					correctiveAction = "Check encoder & ambient temperature.";
					break;
				case LogEventType.TemperatureHighError:
					// The parameter is cast to int and read in tenths of a degree, so values above
					// int.MaxValue become negative. For example, 253 gives "+25.3 °C". The sign is
					// always printed, and zero shows as "+0.0".
					description = "HIGH TEMPERATURE FAULT => " + string.Format(_Nfi, "{0:+0.0;-0.0}", (int)eventParameter / 10d) + " °C";
					correctiveAction = "Check encoder & ambient temperature.";
					break;
				case LogEventType.TemperatureHighWarning:
					description = "HIGH TEMPERATURE WARNING => " + string.Format(_Nfi, "{0:+0.0;-0.0}", (int)eventParameter / 10d) + " °C";
					correctiveAction = "Check encoder & ambient temperature.";
					break;
				case LogEventType.TemperatureLowError:
					description = "LOW TEMPERATURE FAULT => " + string.Format(_Nfi, "{0:+0.0;-0.0}", (int)eventParameter / 10d) + " °C";
					correctiveAction = "Check encoder & ambient temperature.";
					break;
				case LogEventType.TemperatureLowWarning:
					description = "LOW TEMPERATURE WARNING => " + string.Format(_Nfi, "{0:+0.0;-0.0}", (int)eventParameter / 10d) + " °C";
					correctiveAction = "Check encoder & ambient temperature.";
					break;
				case LogEventType.DebugGeneral:
					// The raw parameter is shown as eight hex digits, with no corrective action.
					description = "DEBUG GENERAL => [" + eventParameter.ToString("X8") + "]";
					break;
			}
			return description;
		}

		/// <summary>
		/// The upper 16 bits are the signal frequency in hundredths of a kHz. The lower 16 bits, as
		/// a signed short, are the current in hundredths of a mA. The same lower bits also feed the
		/// four flag tests. For example, upper 1000 and lower 5 give "+10.00 kHz, +0.05 mA, OPEN,
		/// ANOMALY".
		/// </summary>
		private string FormatCableFaultDescription(string signalName, uint eventParameter)
		{
			return "CABLE FAULT " + signalName + " => " +
				string.Format(_Nfi, "{0:+0.00;-0.00}", (ushort)(eventParameter >> 16 & 65535u) / 100d) + " kHz, " +
				string.Format(_Nfi, "{0:+0.00;-0.00}", (short)(eventParameter & 65535u) / 100d) + " mA" +
				((eventParameter & 1u) != 0u ? ", OPEN" : "") +
				((eventParameter & 2u) != 0u ? ", SHORT" : "") +
				((eventParameter & 4u) != 0u ? ", ANOMALY" : "") +
				((eventParameter & 8u) != 0u ? ", ASYMMETRY" : "");
		}

		/// <summary>
		/// Adds one line prefixed with the device time split into hours, minutes, seconds and
		/// milliseconds. For example, 3723456 ms gives "0001:02:03.456". A uint holds at most 1193
		/// hours, so the hour field never exceeds four digits.
		/// </summary>
		public void SetConsoleText(uint systemTime_Ms, string text)
		{
			_DataAccessMutex.WaitOne();
			string line = (systemTime_Ms / 3600000u).ToString("D4") + ":" +
				(systemTime_Ms / 60000u % 60u).ToString("D2") + ":" +
				(systemTime_Ms / 1000u % 60u).ToString("D2") + "." +
				(systemTime_Ms % 1000u).ToString("D3") + " " + text;
			_ConsoleText.Add(line);
			// A while loop rather than an if, so a list longer than 100 is cut back to exactly 100
			// by removing from the front.
			while(_ConsoleText.Count > 100)
			{
				_ConsoleText.RemoveAt(0);
			}
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns the live list, not a copy. The lock covers only fetching the reference, so later
		/// SetConsoleText or ClearConsoleText calls change this list while the caller reads it.
		/// </summary>
		public List<string> GetConsoleText()
		{
			_DataAccessMutex.WaitOne();
			List<string> consoleText = _ConsoleText;
			_DataAccessMutex.ReleaseMutex();
			return consoleText;
		}

		/// <summary>
		/// Clears the list in place, so a list returned earlier by GetConsoleText becomes empty
		/// too. Reset, by contrast, swaps in a new list.
		/// </summary>
		public void ClearConsoleText()
		{
			_DataAccessMutex.WaitOne();
			_ConsoleText.Clear();
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Stores the tag under the shared lock. Reset does not clear it.
		/// </summary>
		public void SetDeviceTag(ushort tag)
		{
			_DataAccessMutex.WaitOne();
			_DeviceTag = tag;
			_DataAccessMutex.ReleaseMutex();
		}

		/// <summary>
		/// Reads the tag under the lock and returns the value, which is 0 until SetDeviceTag runs.
		/// </summary>
		public ushort GetDeviceTag()
		{
			_DataAccessMutex.WaitOne();
			ushort tag = _DeviceTag;
			_DataAccessMutex.ReleaseMutex();
			return tag;
		}

		/// <summary>
		/// Identity snapshot. Strings start empty rather than null, and both checksums start at
		/// 65535 until the first set.
		/// </summary>
		public class DeviceInformation
		{
			public int timestamp = 0;
			public string deviceName = "";
			public string modelNumber = "";
			public string orderNumber = "";
			public string dateCode = "";
			public ushort modelAttributes = 0;
			public string pcbRevision = "";
			public string firmwarePartNumber = "";
			public string firmwareVersion = "";
			public string firmwareBuildTime = "";
			public uint firmwareChecksumCurrent = 65535u;
			public uint firmwareChecksumStored = 65535u;
			public uint firmwareCodeLength_bytes = 0u;
			public uint firmwareAreaLength_bytes = 0u;
			public string firmwareSvnRevision = "";
			public string compilerName = "";
			public string compilerVersion = "";
		}

		/// <summary>
		/// All statistics start at 0. A sample count of 0 means no report has arrived since
		/// construction or Reset.
		/// </summary>
		public class SystemData
		{
			public int timestamp = 0;
			public uint systemTime_Ms = 0u;
			public ulong nrOfMainLoopCylcleTimeSamples = 0ul;
			public uint currentMainLoopCylcleTime_us = 0u;
			public uint minimumMainLoopCylcleTime_us = 0u;
			public uint averageMainLoopCylcleTime_us = 0u;
			public uint maximumMainLoopCylcleTime_us = 0u;
			public ulong nrOfPeriodicalServiceDurationSamples = 0ul;
			public uint currentPeriodicalServiceDuration_us = 0u;
			public uint minimumPeriodicalServiceDuration_us = 0u;
			public uint averagePeriodicalServiceDuration_us = 0u;
			public uint maximumPeriodicalServiceDuration_us = 0u;
			public uint totalHeapSpaceInBytes = 0u;
			public uint currentlyUsedHeapSpaceInBytes = 0u;
			public uint maximumUsedHeapSpaceInBytes = 0u;
			public uint nrOfVoltageMeasurementSamples = 0u;
			public uint currentVoltageMeasurement_mv = 0u;
			public uint minimumVoltageMeasurement_mv = 0u;
			public uint averageVoltageMeasurement_mv = 0u;
			public uint maximumVoltageMeasurement_mv = 0u;
			public uint nrOfCurrentMeasurementSamples = 0u;
			public uint currentCurrentMeasurement_tma = 0u;
			public uint minimumCurrentMeasurement_tma = 0u;
			public uint averageCurrentMeasurement_tma = 0u;
			public uint maximumCurrentMeasurement_tma = 0u;
			public uint bootFailureCode = 0u;
			public uint systemStatusCode = 0u;
			public uint currentlyFreeHeapSpaceInBytes = 0u;
			public ushort nrOfUsedHeapMemoryChunks = 0;
			public ushort nrOfFreeHeapMemoryChunks = 0;
		}

		/// <summary>
		/// Starts with empty arrays rather than null. The setter then replaces them with the
		/// caller's arrays.
		/// </summary>
		public class SelfDiagnostics
		{
			public int timestamp = 0;
			public byte[] selfDiagnosticIdentifiers = new byte[0];
			public ushort[] selfDiagnosticValues = new ushort[0];
		}

		/// <summary>
		/// Enum fields start at Undefined, which is value 0 in each of these enums.
		/// </summary>
		public class EncoderData
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public Phasing phasing = Phasing.Undefined;
			public ZGating zGating = ZGating.Undefined;
			public ZPolarity zPolarity = ZPolarity.Undefined;
			public uint pulsesPerRevolution = 0u;
			public AbzVoltage abzVoltage = AbzVoltage.Undefined;
			public AbzWiring abzWiring = AbzWiring.Undefined;
			public FaultVoltage faultVoltage = FaultVoltage.Undefined;
			public LoadInputCalibration loadInputCalibration = LoadInputCalibration.Undefined;
			public ushort loadInputResistance_ohm = 0;
			public uint position_12x20 = 0u;
			public ushort positionStatus = 0;
			public int circularSpeed_hrpm = 0;
			public ushort temperature_tc = 0;
		}

		public class FaultHandling
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public uint recoveryCode = 0u;
			public uint errorDisabledMask = 0u;
			public uint errorInactiveMask = 0u;
			public uint errorNotAvailableMask = 0u;
			public uint warningCode = 0u;
			public uint warningDisabledMask = 0u;
			public uint warningInactiveMask = 0u;
			public uint warningNotAvailableMask = 0u;
			public LedStates electronicFaultLedState = LedStates.Undefined;
			public LedStates couplingSlipFaultLedState = LedStates.Undefined;
			public LedStates cableFaultLedState = LedStates.Undefined;
			public LedStates temperatureFaultLedState = LedStates.Undefined;
			public SignalStates alarmSignalState = SignalStates.Undefined;
			public short lowerPcbTemperatureErrorLimit_degC = 0;
			public short upperPcbTemperatureErrorLimit_degC = 0;
			public short lowerPcbTemperatureWarningLimit_degC = 0;
			public short upperPcbTemperatureWarningLimit_degC = 0;
			public ushort upperCircularSpeedErrorLimit_rpm = 0;
			public ushort lowerCouplingSlipDetectionSpeedLimit_rpm = 0;
			public ushort upperCouplingSlipDetectionSpeedLimit_rpm = 0;
		}

		public class PcbTemperature
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public ulong nrOfTemperatureSamples = 0ul;
			public short currenttemperature_tc = 0;
			public short minimumtemperature_tc = 0;
			public short averagetemperature_tc = 0;
			public short maximumtemperature_tc = 0;
		}

		/// <summary>
		/// Header plus counters. The counters array starts empty and is replaced whole by
		/// SetHistogram.
		/// </summary>
		public class Histogram
		{
			public int timestamp = 0;
			public short startValue = 0;
			public ushort interval = 0;
			public ushort length = 0;
			public ushort resolution = 0;
			public uint[] counters = new uint[0];
		}

		/// <summary>
		/// One diagram buffer. A stamp of 0 means the buffer is unfinished or was never filled, and
		/// values is reallocated by each first chunk.
		/// </summary>
		public class Diagram
		{
			public int timestamp = 0;
			public ushort updateCounter = 0;
			public ushort totalNrOfValues = 0;
			public ushort sampleFrequency_hz = 0;
			public ushort resolution = 0;
			public ushort param1 = 0;
			public ushort param2 = 0;
			public ushort param3 = 0;
			public ushort param4 = 0;
			public ushort param5 = 0;
			public ushort param6 = 0;
			public ushort param7 = 0;
			public ushort param8 = 0;
			public ushort param9 = 0;
			public ushort param10 = 0;
			public short[] values = new short[0];
		}

		public class RecordedData
		{
			public int timestamp = 0;
			public uint updateCounter = 0u;
			public uint operatingTime_sec = 0u;
			public uint circularDistance_rot = 0u;
			public uint allTimeErrorCode = 0u;
			public short minimumPcbTemperature_tdc = 0;
			public short maximumPcbTemperature_tdc = 0;
			public short averagePcbTemperature_tdc = 0;
			public short minimumCircularSpeed_rpm = 0;
			public short maximumCircularSpeed_rpm = 0;
			public ushort averageCircularSpeed_rpm = 0;
			public short minimumCircularAcceleration_rpms = 0;
			public short maximumCircularAcceleration_rpms = 0;
			public ushort averageCircularAcceleration_rpms = 0;
			public ushort numberOfElectronicFaults = 0;
			public ushort numberOfTemperatureFaults = 0;
			public ushort numberOfCableFaults = 0;
			public ushort numberOfCouplingSlipFaults = 0;
			public uint bootCounter = 0u;
		}

		public class SlipDetectionData
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public ulong nrOfSlipDetectionCycles = 0ul;
			public uint nrOfDetectedCouplingSlips = 0u;
			public int accelerationPeakThreshold_hrpms = 0;
			public short averageSpeed_rpm = 0;
			public ushort statusCode = 0;
			public uint cycleMonitorMap = 0u;
			public ushort cycleMonitorLength = 0;
			public ushort cycleMonitorThreshold = 0;
		}

		public class MotionData
		{
			public int timestamp = 0;
			public ulong nrOfCircularSpeedSamples = 0ul;
			public int currentcircularSpeed_hrpm = 0;
			public short minimumCircularSpeed_rpm = 0;
			public short averageCircularSpeed_rpm = 0;
			public short maximumCircularSpeed_rpm = 0;
			public ulong nrOfCircularAccelerationSamples = 0ul;
			public int currentCircularAcceleration_hrpms = 0;
			public short minimumCircularAcceleration_rpms = 0;
			public short averageCircularAcceleration_rpms = 0;
			public short maximumCircularAcceleration_rpms = 0;
		}

		public class MonitorSettings
		{
			public int timestamp = 0;
			public uint errorDisabledMask = 0u;
			public ushort durationFaultRecoveredState_min = 0;
			public ushort durationCouplingSlipFault_sec = 0;
			public ushort durationCableFault_sec = 0;
			public short lowerPcbTemperatureErrorLimit_degC = 0;
			public short upperPcbTemperatureErrorLimit_degC = 0;
			public short lowerPcbTemperatureWarningLimit_degC = 0;
			public short upperPcbTemperatureWarningLimit_degC = 0;
			public ushort hysteresisPcbTemperatureRecovery_degC = 0;
			public ushort durationEncoderFault_sec = 0;
			public ushort slipDetectionCycleMonitorLength = 0;
			public ushort slipDetectionCycleMonitorThreshold = 0;
			public ushort slipDetectionSpeedChangeFactor_prcnt = 0;
			public ushort slipDetectionSpeedChangePeriod_ms = 0;
			public ushort slipDetectionPeakDeterminationPeriod_ms = 0;
			public ushort slipDetectionLowerSpeedLimit_rpm = 0;
			public ushort cableFaultDetectionCycleMonitorLength = 0;
			public ushort cableFaultDetectionCycleMonitorThreshold = 0;
			public ushort cableFaultDetectionLineDriverMaxCurrent_hmA = 0;
			public ushort cableFaultDetectionFaultSensitivityFactor_prcnt = 0;
			public uint warningDisabledMask = 0u;
			public ushort upperCircularSpeedErrorLimit_rpm = 0;
			public ushort lowCurrentSensingResistor_mOhm = 0;
			public ushort highCurrentSensingResistor_mOhm = 0;
		}

		public class CableMonitorData
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public uint samplingFrequencyHz = 0u;
			public ulong nrOfCableFaultDetectionCycles = 0ul;
			public uint nrOfCableFaultsOnSignal_A = 0u;
			public uint nrOfCableFaultsOnSignal_A_NOT = 0u;
			public uint nrOfCableFaultsOnSignal_B = 0u;
			public uint nrOfCableFaultsOnSignal_B_NOT = 0u;
			public uint nrOfCableFaultsOnSignal_Z = 0u;
			public uint nrOfCableFaultsOnSignal_Z_NOT = 0u;
			public ushort statusCode = 0;
			public ushort zeroCurrentReferenceVoltage_thv = 0;
			public uint cycleMonitorMapOfSignal_A = 0u;
			public uint cycleMonitorMapOfSignal_A_NOT = 0u;
			public uint cycleMonitorMapOfSignal_B = 0u;
			public uint cycleMonitorMapOfSignal_B_NOT = 0u;
			public uint cycleMonitorMapOfSignal_Z = 0u;
			public uint cycleMonitorMapOfSignal_Z_NOT = 0u;
			public ushort cycleMonitorLength = 0;
			public ushort cycleMonitorThreshold = 0;
			public uint signalFrequency_hkhz = 0u;
			public ushort shortCircuitThreshold_hma = 0;
			public ushort openCircuitThreshold_hma = 0;
			public ushort currentSensingResistor_mOhm = 0;
			public ushort abzWireVoltage_mV = 0;
			public ushort currentSignal_A_hma = 0;
			public ushort currentSignal_B_hma = 0;
			public ushort currentSignal_Z_hma = 0;
			public ushort currentSignal_ANot_hma = 0;
			public ushort currentSignal_BNot_hma = 0;
			public ushort currentSignal_ZNot_hma = 0;
			public LoadInputCalibration loadInputCalibration = LoadInputCalibration.Undefined;
			public ushort loadInputResistance_ohm = 0;
		}

		public class ServiceData
		{
			public int timestamp = 0;
			public string device_modelNumber = "";
			public string device_orderNumber = "";
			public string device_dateCode = "";
			public ushort device_modelAttributes = 0;
			public string firmware_partNumber = "";
			public string firmware_version = "";
			public string firmware_buildTime = "";
			public ushort firmware_checksumCurrent = 0;
			public ushort firmware_checksumStored = 0;
			public string firmware_svnRevision = "";
			public uint lifeCycle_operatingTime_sec = 0u;
			public uint lifeCycle_circularDistance_rot = 0u;
			public ushort lifeCycle_nrOfSystemBoots = 0;
			public ushort lifeCycle_nrOfElectronicFaults = 0;
			public ushort lifeCycle_nrOfTemperatureFaults = 0;
			public ushort lifeCycle_nrOfCableFaults = 0;
			public ushort lifeCycle_nrOfCouplingSlipFaults = 0;
			public Phasing encoder_phasing = Phasing.Undefined;
			public ZGating encoder_zGating = ZGating.Undefined;
			public ZPolarity encoder_zPolarity = ZPolarity.Undefined;
			public uint encoder_pulsesPerRevolution = 0u;
			public uint encoder_position_12x20 = 0u;
			public ushort encoder_positionStatus = 0;
			public AbzVoltage encoder_abzVoltage = AbzVoltage.Undefined;
			public AbzWiring encoder_abzWiring = AbzWiring.Undefined;
			public FaultVoltage encoder_faultVoltage = FaultVoltage.Undefined;
			public LoadInputCalibration encoder_loadInputCalibration = LoadInputCalibration.Undefined;
			public ushort encoder_loadInputResistance_ohm = 0;
			public int encoder_circularSpeed_hrpm = 0;
			public uint encoder_pzErrorCode = 0u;
			public uint system_localTime_Ms = 0u;
			public short system_temperature_tc = 0;
			public ushort system_voltage_mV = 0;
			public uint system_errorCode = 0u;
			public uint system_errorDisabledMask = 0u;
			public uint system_errorInactiveMask = 0u;
			public uint system_errorNotAvailableMask = 0u;
			public uint system_recoveryCode = 0u;
			public uint system_warningCode = 0u;
			public uint system_warningDisabledMask = 0u;
			public uint system_warningInactiveMask = 0u;
			public uint system_warningNotAvailableMask = 0u;
			public LedStates system_electronicFaultLedState = LedStates.Undefined;
			public LedStates system_couplingSlipFaultLedState = LedStates.Undefined;
			public LedStates system_cableFaultLedState = LedStates.Undefined;
			public LedStates system_temperatureFaultLedState = LedStates.Undefined;
			public SignalStates system_alarmSignalState = SignalStates.Undefined;
			public short system_lowerPcbTemperatureErrorLimit_degC = 0;
			public short system_upperPcbTemperatureErrorLimit_degC = 0;
			public short system_lowerPcbTemperatureWarningLimit_degC = 0;
			public short system_upperPcbTemperatureWarningLimit_degC = 0;
			public ushort system_upperCircularSpeedErrorLimit_rpm = 0;
			public bool system_factoryDefaultsMissing = false;
			public uint system_bootFailureCode = 0u;
			public uint system_systemStatusCode = 0u;
			public ushort system_lowerCouplingSlipDetectionSpeedLimit_rpm = 0;
			public ushort system_upperCouplingSlipDetectionSpeedLimit_rpm = 0;
			public ushort cable_currentSignal_A_hma = 0;
			public ushort cable_currentSignal_B_hma = 0;
			public ushort cable_currentSignal_Z_hma = 0;
			public ushort cable_currentSignal_ANot_hma = 0;
			public ushort cable_currentSignal_BNot_hma = 0;
			public ushort cable_currentSignal_ZNot_hma = 0;
		}

		public class DeviceConfiguration
		{
			public int timestamp = 0;
			public string deviceConfiguration = "";
			public ushort statusCode = 0;
		}

		public class FactoryDefaults
		{
			public int timestamp = 0;
			public string deviceConfiguration = "";
		}

		public class FactoryTestData
		{
			public int timestamp = 0;
			public uint errorCode = 0u;
			public uint recoveryCode = 0u;
			public uint errorDisabledMask = 0u;
			public uint errorInactiveMask = 0u;
			public uint errorNotAvailableMask = 0u;
			public uint warningCode = 0u;
			public uint warningDisabledMask = 0u;
			public uint warningInactiveMask = 0u;
			public uint warningNotAvailableMask = 0u;
			public LedStates electronicFaultLedState = LedStates.Undefined;
			public LedStates couplingSlipFaultLedState = LedStates.Undefined;
			public LedStates cableFaultLedState = LedStates.Undefined;
			public LedStates temperatureFaultLedState = LedStates.Undefined;
			public SignalStates alarmSignalState = SignalStates.Undefined;
			public short pcbTemperature_tc = 0;
			public short pzChipTemperature_tc = 0;
			public ushort currentSignal_A_hma = 0;
			public ushort currentSignal_B_hma = 0;
			public ushort currentSignal_Z_hma = 0;
			public ushort currentSignal_ANot_hma = 0;
			public ushort currentSignal_BNot_hma = 0;
			public ushort currentSignal_ZNot_hma = 0;
			public ushort boardVoltage_mv = 0;
			public ushort boardCurrent_tma = 0;
			public uint localTime_ms = 0u;
			public uint maximumMainLoopCylcleTime_us = 0u;
			public uint pzChipErrorCode = 0u;
			public uint bootFailureCode = 0u;
			public uint systemStatusCode = 0u;
			public int pzChipCircularSpeed_rpm = 0;
			public int eqepCircularSpeed_rpm = 0;
			public string modelNumber = "";
			public string orderNumber = "";
			public string dateCode = "";
			public ushort modelAttributes = 0;
			public string pcbRevision = "";
			public string firmwarePartNumber = "";
			public string firmwareVersion = "";
			public string firmwareBuildTime = "";
			public ushort firmwareChecksumCurrent = 0;
			public ushort firmwareChecksumStored = 0;
			public uint pulsesPerRevolution = 0u;
			public ushort phasing = 0;
			public ushort zGating = 0;
			public ushort zPolarity = 0;
			public ushort deviceAttributes = 0;
			public ushort loadInputResistance_ohm = 0;
			public short lowerPcbTemperatureErrorLimit_degC = 0;
			public short upperPcbTemperatureErrorLimit_degC = 0;
			public short lowerPcbTemperatureWarningLimit_degC = 0;
			public short upperPcbTemperatureWarningLimit_degC = 0;
			public ushort upperCircularSpeedErrorLimit_rpm = 0;
			public ushort lowerCouplingSlipDetectionSpeedLimit_rpm = 0;
			public ushort upperCouplingSlipDetectionSpeedLimit_rpm = 0;
			public uint encoderPosition_12x20 = 0u;
			public ushort encoderPositionStatus = 0;
			public ushort storageStatusCode = 0;
			public uint totalOperatingTime_sec = 0u;
			public uint totalCircularDistance_rot = 0u;
			public uint allTimeErrorCode = 0u;
			public ushort totalNrOfSystemBoots = 0;
			public ushort totalNrOfElectronicFaults = 0;
			public ushort totalNrOfTemperatureFaults = 0;
			public ushort totalNrOfCableFaults = 0;
			public ushort totalNrOfCouplingSlipFaults = 0;
		}

		/// <summary>
		/// Four parallel arrays that SetEventLog accepts only when each has nrOfEvents entries.
		/// </summary>
		public class EventLog
		{
			public int timestamp = 0;
			public uint updateCounter = 0u;
			public ushort nrOfEvents = 0;
			public uint[] timeStamp_sec_array = new uint[0];
			public LogEventType[] eventType_array = new LogEventType[0];
			public LogEventLevel[] eventLevel_array = new LogEventLevel[0];
			public uint[] eventParameter_array = new uint[0];
		}

		/// <summary>
		/// Slots are ordered newest first by counter distance from updateCounter.
		/// eventCounter_array holds each slot's counter, and 0 there marks an empty slot.
		/// </summary>
		public class TotalEventLog
		{
			public int timestamp = 0;
			public uint updateCounter = 0u;
			public ushort nrOfEvents = 0;
			public uint[] eventCounter_array = new uint[0];
			public uint[] timeStamp_sec_array = new uint[0];
			public LogEventType[] eventType_array = new LogEventType[0];
			public LogEventLevel[] eventLevel_array = new LogEventLevel[0];
			public uint[] eventParameter_array = new uint[0];
		}

		public enum AbzVoltage
		{
			Undefined = 0,
			Ttl = 1,
			Htl = 2,
		}

		public enum AbzWiring
		{
			Undefined = 0,
			Differential = 1,
			SingleEnded = 2,
		}

		/// <summary>
		/// Mask and value pairs for one attribute word. Each Mask isolates a bit that is then
		/// compared with the paired values. For example, an attribute word of 10 gives 10 &amp; 1 =
		/// 0 (Ttl voltage), 10 &amp; 2 = 2 (SingleEnded wiring) and 10 &amp; 8 = 8 (Automatic load
		/// calibration). Several members share the value 0.
		/// </summary>
		public enum DeviceAttributes
		{
			abzVoltageMask = 1,
			abzVoltageTtl = 0,
			abzVoltageHtl = 1,
			abzWiringMask = 2,
			abzWiringDifferential = 0,
			abzWiringSingleEnded = 2,
			faultVoltageMask = 4,
			faultVoltageTtl = 0,
			faultVoltageHtl = 4,
			loadInputCalibrationMask = 8,
			loadInputCalibrationManual = 0,
			loadInputCalibrationAutomatic = 8,
		}

		/// <summary>
		/// Single-bit values 1, 2 and 4, to be tested with a bitwise AND.
		/// </summary>
		public enum DeviceConfigurationStatusCodeBits
		{
			statusCodeValid = 1,
			factoryDefaultsMissing = 2,
			factoryDefaultsInactive = 4,
		}

		/// <summary>
		/// Values index the first dimension of _Diagrams directly. No member has the value 2, and
		/// NrOfDiagrams, at 9, sizes the array.
		/// </summary>
		public enum DiagramType
		{
			CircularAcceleration = 0,
			CableSignal_A = 1,
			CableSignal_A_NOT = 3,
			CableSignal_B = 4,
			CableSignal_B_NOT = 5,
			CableSignal_Z = 6,
			CableSignal_Z_NOT = 7,
			CircularSpeed = 8,
			NrOfDiagrams = 9,
		}

		public enum FaultVoltage
		{
			Undefined = 0,
			Ttl = 1,
			Htl = 2,
		}

		/// <summary>
		/// Values index _Histograms directly, and NrOfHistograms sizes it and bounds the checks in
		/// SetHistogram and GetHistogram.
		/// </summary>
		public enum HistogramType
		{
			PcbTemperature = 0,
			CircularSpeed = 1,
			CircularAcceleration = 2,
			ZCurrent = 3,
			EncoderVoltage = 4,
			EncoderCurrent = 5,
			NrOfHistograms = 6,
		}

		public enum LedStates
		{
			Undefined = 0,
			Off = 1,
			Disabled = 2,
			Inactive = 3,
			Ok = 4,
			Warning = 5,
			Failure = 6,
			Recovered = 7,
			NotAvailable = 8,
			On = 9,
		}

		public enum LoadInputCalibration
		{
			Undefined = 0,
			Manual = 1,
			Automatic = 2,
		}

		/// <summary>
		/// Only Notice, Error and Warning have text in ConvertLogEventLevelToString.
		/// </summary>
		public enum LogEventLevel
		{
			Undefined = 0,
			Notice = 1,
			Error = 2,
			Warning = 3,
		}

		/// <summary>
		/// Values are grouped in numeric ranges: 1 to 3 startup, 10 and 11 diagnostics, 20 to 29
		/// electronics, 40 slip, 50 speed, 60 to 66 cable, 100 to 104 temperature and 240 debug.
		/// ConvertLogEventTypeToString switches on these members.
		/// </summary>
		public enum LogEventType
		{
			Undefined = 0,
			SystemStartup = 1,
			BootFailure = 2,
			HeapBoundaryMarkersCorrupted = 3,
			DtcFault = 10,
			FaultsCleared = 11,
			ElectronicFaultGeneral = 20,
			ElectronicFatalEncoderError = 21,
			ElectronicLowVoltageFault = 22,
			ElectronicHighVoltageFault = 23,
			ElectronicHightCurrentFault = 24,
			ElectronicLedCurrentLowWarning = 25,
			ElectronicEfcVddiVoltageLowWarning = 26,
			ElectronicAbzInterfaceNotReadyWarning = 27,
			ElectronicSystemStartupInProgressWarning = 28,
			ElectronicFaultMonitorError = 29,
			CouplingSlipGeneralFault = 40,
			CircularSpeedUpperLimitReached = 50,
			CableFaultGeneral = 60,
			CableFaultA = 61,
			CableFaultANOT = 62,
			CableFaultB = 63,
			CableFaultBNOT = 64,
			CableFaultZ = 65,
			CableFaultZNOT = 66,
			TemperatureFaultGeneral = 100,
			TemperatureHighError = 101,
			TemperatureHighWarning = 102,
			TemperatureLowError = 103,
			TemperatureLowWarning = 104,
			DebugGeneral = 240,
		}

		/// <summary>
		/// Single-bit flags, 1, 2 and 4, for the modelAttributes word.
		/// </summary>
		public enum ModelAttributes
		{
			programmableUnitFlag = 1,
			configurableAbzWiringFlag = 2,
			cableFaultDetectionNotAvailableFlag = 4,
		}

		public enum Phasing
		{
			Undefined = 0,
			AleadingB = 1,
			BleadingA = 2,
		}

		public enum SignalStates
		{
			Undefined = 0,
			NotAvailable = 1,
			Operational = 2,
			Failure = 3,
		}

		/// <summary>
		/// Values are bit positions, not masks. A mask is 1u &lt;&lt; value, so cableFaultDetected
		/// at 16 gives 0x00010000.
		/// </summary>
		public enum SystemErrorBits
		{
			electronicFatalEncoderError = 0,
			electronicLowVoltageDetected = 1,
			electronicFatalMonitoringError = 2,
			couplingSlipDetected = 8,
			circularSpeedUpperLimitReached = 9,
			cableFaultDetected = 16,
			cableFaultANotDetected = 17,
			cableFaultBDetected = 18,
			cableFaultBNotDetected = 19,
			cableFaultZDetected = 20,
			cableFaultZNotDetected = 21,
			temperatureUpperLimitReached = 24,
			temperatureLowerLimitReached = 25,
		}

		/// <summary>
		/// Bit positions like SystemErrorBits. The temperature limit bits use the same positions,
		/// 24 and 25, as in the error word.
		/// </summary>
		public enum SystemWarningBits
		{
			electronicLedCurrentLow = 0,
			temperatureUpperLimitReached = 24,
			temperatureLowerLimitReached = 25,
		}

		/// <summary>
		/// With sequential layout and Pack = 1 there is no padding. The fields add up to 256 bytes,
		/// with checksum in the last two, at offset 254. Fixed-size buffers need the unsafe
		/// modifier and an unsafe build.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct TS_PIQ_DEVICE_CONFIGURATION
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public fixed byte modelNumber[20];
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public fixed byte orderNumber[16];
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public fixed byte dateCode[8];
			public fixed byte reserved1[4];
			public ushort modelAttributes;
			public ushort obsolete1;
			public uint pulsesPerRevolution;
			public ushort phasing;
			public ushort zGating;
			public ushort zPolarity;
			public ushort deviceAttributes;
			public ushort obsolete2;
			public ushort loadInputResistance_ohm;
			public fixed byte reserved2[60];
			public uint errorDisabledMask;
			public ushort durationFaultRecoveredState_min;
			public ushort durationCouplingSlipFault_sec;
			public ushort durationCableFault_sec;
			public short lowerPcbTemperatureErrorLimit_degC;
			public short upperPcbTemperatureErrorLimit_degC;
			public short lowerPcbTemperatureWarningLimit_degC;
			public short upperPcbTemperatureWarningLimit_degC;
			public ushort hysteresisPcbTemperatureRecovery_degC;
			public ushort durationEncoderFault_sec;
			public ushort slipDetectionCycleMonitorLength;
			public ushort slipDetectionCycleMonitorThreshold;
			public ushort slipDetectionSpeedChangeFactor_prcnt;
			public ushort slipDetectionSpeedChangePeriod_ms;
			public ushort slipDetectionPeakDeterminationPeriod_ms;
			public ushort slipDetectionLowerSpeedLimit_rpm;
			public ushort cableFaultDetectionCycleMonitorLength;
			public ushort cableFaultDetectionCycleMonitorThreshold;
			public ushort obsolete;
			public ushort cableFaultDetectionLineDriverMaxCurrent_hmA;
			public ushort cableFaultDetectionFaultSensitivityFactor_prcnt;
			public uint warningDisabledMask;
			public ushort upperCircularSpeedErrorLimit_rpm;
			public ushort lowCurrentSensingResistor_mOhm;
			public ushort highCurrentSensingResistor_mOhm;
			public fixed byte reserved3[72];
			public ushort checksum;
		}

		/// <summary>
		/// Undefined is 0, as in the other setting enums, and the named gating options run from 1
		/// to 10.
		/// </summary>
		public enum ZGating
		{
			Undefined = 0,
			ZatAB_10 = 1,
			ZatAB_11 = 2,
			ZatAB_01 = 3,
			ZatAB_00 = 4,
			ZatA_1 = 5,
			ZatA_0 = 6,
			ZatB_1 = 7,
			ZatB_0 = 8,
			ZatB = 9,
			ZatA = 10,
		}

		/// <summary>
		/// Undefined is 0. The two named polarities are 1 and 2.
		/// </summary>
		public enum ZPolarity
		{
			Undefined = 0,
			StandardActiveHigh = 1,
			InvertedActiveLow = 2,
		}
	}
}
