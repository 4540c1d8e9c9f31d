/*
 * Exercises the device library over a serial port: each test opens its own DeviceLink, drives
 * link.Control and checks what link.Data, link.Io and link.Notifications show afterwards. A query
 * goes out through a Control.Query method and its answer is read through the matching Data.Get
 * method. link.Read takes both and returns the getter's result. Writes are checked by reading the
 * value back with link.Service. The expected figures are the values the device side gives at
 * start, and each test begins from them with a new link. One test builds raw frames by hand and
 * hands them straight to the private receive method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Allevex_CsToolBox;
using DalreNex;
using Xunit;
using static DalreNex.Allevex_Piq_Dio_DeviceData;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceTool.Tests
{
    /// <summary>
    /// The device library against the device stand-in: one test a job, then the rules the jobs
    /// rest on.
    /// </summary>
    public class DeviceLibraryTests
    {
        // ---------------------------------------------------------------- connection

        [Fact]
        public void Connect_ReachesConnectedAndSaysSo()
        {
            using (DeviceLink link = new DeviceLink())
            {
                Assert.Equal(DeviceControlState.Connected, link.Control.GetControlState());
                List<string> shown = link.Notifications.GetNotifications();
                // Added after shown was fetched. The check below expects shown to stay as it was;
                // if it were the live list, its last entry would now be "later" and the check
                // would fail.
                link.Notifications.SetNotification("later");
                Assert.EndsWith("Device connected", shown.Last());
                // a port that does not open counts as closed
                Allevex_Piq_Dio_DeviceInterface absent = new Allevex_Piq_Dio_DeviceInterface();
                // Open on a path that does not exist is expected to return something non-null, and
                // the interface must not report itself open.
                Assert.NotNull(absent.Open(Path.Combine(link.Folder, "absent"), null));
                Assert.False(absent.IsOpen());
            }
        }

        [Fact]
        public void Unplugged_TheFailedWriteIsReportedAndDisconnects()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // Ending this process takes the serial port away. WaitForExit makes sure it is
                // gone before the write, so the write meets a missing port.
                link.Socat.Kill();
                link.Socat.WaitForExit(2000);
                // The first write after the loss must fail. It is expected to be reported with the
                // command name and the port, and to drop the control state to Disconnected.
                link.Control.SetPulsesPerRevolution(500);
                DeviceLink.Until(() => link.Control.GetControlState() == DeviceControlState.Disconnected);
                Assert.Contains(link.Notifications.GetNotifications(), n => n.Contains("Setting Pulses-Per-Revolution") && n.EndsWith("failed (Could not write to serial port " + link.Port + ")"));
            }
        }

        [Fact]
        public void Disconnect_ClosesThePort()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.DisconnectDevice();
                DeviceLink.Until(() => link.Control.GetControlState() == DeviceControlState.Disconnected);
                Assert.False(link.Io.IsOpen());
                Assert.EndsWith("Device disconnected", link.Notifications.GetNotifications().Last());
            }
        }

        // ---------------------------------------------------------------- queries

        [Fact]
        public void QueryDeviceInformation_FillsIdentityAndFirmware()
        {
            using (DeviceLink link = new DeviceLink())
            {
                DeviceInformation info = null;
                // The getter lambda captures info by reference, so each call of
                // GetDeviceInformation fills or replaces that same variable. Read returns whatever
                // the getter yields last; the same pattern recurs in the query tests below.
                info = link.Read(link.Control.QueryDeviceInformation, () => { link.Data.GetDeviceInformation(ref info); return info; });
                Assert.Equal("ENCODER STAND-IN", info.deviceName);
                Assert.Equal(3, info.modelAttributes);
                Assert.Equal("2.1.0.0", info.firmwareVersion);
                // A stored checksum equal to the current one is the state of unchanged firmware on
                // the device.
                Assert.Equal(info.firmwareChecksumCurrent, info.firmwareChecksumStored);
                Assert.Equal("stand-in cc", info.compilerName);
            }
        }

        [Fact]
        public void QuerySystemData_FillsFigures()
        {
            using (DeviceLink link = new DeviceLink())
            {
                SystemData data = null;
                data = link.Read(link.Control.QuerySystemData, () => { link.Data.GetSystemData(ref data); return data; });
                Assert.Equal(24000u, data.currentVoltageMeasurement_mv);
                Assert.Equal(32768u, data.totalHeapSpaceInBytes);
                Assert.Equal((ushort)3, data.nrOfFreeHeapMemoryChunks);
            }
        }

        [Fact]
        public void QuerySelfDiagnostics_OneCounterPerAvailableBit()
        {
            using (DeviceLink link = new DeviceLink())
            {
                SelfDiagnostics diagnostics = null;
                diagnostics = link.Read(link.Control.QuerySelfDiagnostics, () => { link.Data.GetSelfDiagnostics(ref diagnostics); return diagnostics; });
                // One identifier for each of the eight diagnostic bits, with the counter at the
                // same index in the values array.
                Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 }, diagnostics.selfDiagnosticIdentifiers);
                Assert.Equal(new ushort[] { 3, 0, 1, 0, 0, 2, 0, 1 }, diagnostics.selfDiagnosticValues);
            }
        }

        [Fact]
        public void QueryEncoderData_FillsSettings()
        {
            using (DeviceLink link = new DeviceLink())
            {
                EncoderData encoder = null;
                encoder = link.Read(link.Control.QueryEncoderData, () => { link.Data.GetEncoderData(ref encoder); return encoder; });
                Assert.Equal(1024u, encoder.pulsesPerRevolution);
                Assert.Equal(Phasing.AleadingB, encoder.phasing);
                Assert.Equal(ZGating.ZatAB_11, encoder.zGating);
                Assert.Equal(AbzVoltage.Htl, encoder.abzVoltage);
                Assert.Equal(LoadInputCalibration.Manual, encoder.loadInputCalibration);
                Assert.Equal(0, encoder.circularSpeed_hrpm);
            }
        }

        [Fact]
        public void QueryFaultHandling_LampsFollowTheMasks()
        {
            using (DeviceLink link = new DeviceLink())
            {
                FaultHandling faults = null;
                faults = link.Read(link.Control.QueryFaultHandling, () => { link.Data.GetFaultHandling(ref faults); return faults; });
                // Error bit 16 goes with the cable lamp at Failure and the alarm signal at
                // Failure. Recovery bit 24 goes with the temperature lamp at Recovered.
                Assert.Equal(1u << 16, faults.errorCode);
                Assert.Equal(1u << 24, faults.recoveryCode);
                Assert.Equal(LedStates.Failure, faults.cableFaultLedState);
                Assert.Equal(LedStates.Recovered, faults.temperatureFaultLedState);
                Assert.Equal(1u << 8, faults.errorInactiveMask);
                Assert.Equal(SignalStates.Failure, faults.alarmSignalState);
                Assert.Equal(1u << 2, faults.errorNotAvailableMask);
            }
        }

        [Fact]
        public void QueryPcbTemperature_FillsTemperatures()
        {
            using (DeviceLink link = new DeviceLink())
            {
                PcbTemperature temperature = null;
                temperature = link.Read(link.Control.QueryPcbTemperature, () => { link.Data.GetPcbTemperature(ref temperature); return temperature; });
                Assert.Equal(253, temperature.currenttemperature_tc);
                Assert.Equal(312, temperature.maximumtemperature_tc);
            }
        }

        [Fact]
        public void QueryRecordedData_FillsCounters()
        {
            using (DeviceLink link = new DeviceLink())
            {
                RecordedData recorded = link.Read(link.Control.QueryRecordedData, () => Recorded(link));
                Assert.Equal(1u, recorded.updateCounter);
                Assert.Equal(12u, recorded.bootCounter);
                // The all-time code is the union of the current error bit and the recovered bit:
                // (1 << 16) | (1 << 24) = 0x01010000.
                Assert.Equal((1u << 16) | (1u << 24), recorded.allTimeErrorCode);
            }
        }

        [Fact]
        public void QuerySlipDetectionData_FillsSettings()
        {
            using (DeviceLink link = new DeviceLink())
            {
                SlipDetectionData slip = null;
                slip = link.Read(link.Control.QuerySlipDetectionData, () => { link.Data.GetSlipDetectionData(ref slip); return slip; });
                Assert.Equal((ushort)16, slip.cycleMonitorLength);
                Assert.Equal(500, slip.accelerationPeakThreshold_hrpms);
            }
        }

        [Fact]
        public void QueryMotionData_FollowsTheShaft()
        {
            // The extra argument starts the device side with the shaft turning at 30 rpm.
            using (DeviceLink link = new DeviceLink(deviceArguments: "--speed 30"))
            {
                MotionData motion = null;
                motion = link.Read(link.Control.QueryMotionData, () => { link.Data.GetMotionData(ref motion); return motion; });
                // 30 rpm reads back as 3000 in the _hrpm field, i.e. one unit per hundredth of an
                // rpm, while the _rpm maximum stays 30.
                Assert.Equal(3000, motion.currentcircularSpeed_hrpm);
                Assert.Equal(30, motion.maximumCircularSpeed_rpm);
            }
        }

        [Fact]
        public void QueryMonitorSettings_FillsLimits()
        {
            using (DeviceLink link = new DeviceLink())
            {
                MonitorSettings settings = link.Read(link.Control.QueryMonitorSettings, () => Monitor(link));
                Assert.Equal(100, settings.upperPcbTemperatureErrorLimit_degC);
                Assert.Equal(-20, settings.lowerPcbTemperatureWarningLimit_degC);
                Assert.Equal((ushort)6000, settings.upperCircularSpeedErrorLimit_rpm);
                Assert.Equal((ushort)1000, settings.highCurrentSensingResistor_mOhm);
            }
        }

        [Fact]
        public void QueryCableMonitorData_ShowsTheFaultySignal()
        {
            using (DeviceLink link = new DeviceLink())
            {
                CableMonitorData cable = null;
                cable = link.Read(link.Control.QueryCableMonitorData, () => { link.Data.GetCableMonitorData(ref cable); return cable; });
                Assert.Equal(1u << 16, cable.errorCode);
                Assert.Equal(1u, cable.nrOfCableFaultsOnSignal_A);
                // Signal A shows no current, in line with the cable fault on A that error bit 16
                // and the fault count report.
                Assert.Equal(0, cable.currentSignal_A_hma);
                // 2000 follows from 24000 mV across the 1200 ohm load input in hundredths of a mA:
                // 24000 * 100 / 1200 = 2000. SetLoadInputResistance_ReadBack checks the same rule
                // for 470 ohm.
                Assert.Equal(2000, cable.currentSignal_B_hma);
                Assert.Equal((ushort)1200, cable.loadInputResistance_ohm);
            }
        }

        [Fact]
        public void QueryServiceData_FillsEveryPart()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // One service query fills the identity, firmware, life cycle, encoder, system and
                // cable parts together.
                ServiceData service = link.Service();
                Assert.Equal("SE-1024-HTL", service.device_modelNumber);
                Assert.Equal("r1042", service.firmware_svnRevision);
                Assert.Equal((ushort)12, service.lifeCycle_nrOfSystemBoots);
                Assert.Equal(ZPolarity.StandardActiveHigh, service.encoder_zPolarity);
                Assert.Equal(253, service.system_temperature_tc);
                Assert.Equal(LedStates.Ok, service.system_electronicFaultLedState);
                Assert.Equal(85, service.system_upperPcbTemperatureWarningLimit_degC);
                Assert.False(service.system_factoryDefaultsMissing);
                Assert.Equal(2000, service.cable_currentSignal_ZNot_hma);
            }
        }

        [Fact]
        public void QueryDeviceConfiguration_GivesTheBlockAsHex()
        {
            using (DeviceLink link = new DeviceLink())
            {
                DeviceConfiguration configuration = Configuration(link);
                // 512 hex characters carry a 256-byte configuration block, two characters per
                // byte.
                Assert.Equal(512, configuration.deviceConfiguration.Length);
                // The block begins with the model number as ASCII, e.g. "SE" becomes "5345".
                Assert.StartsWith(Hex("SE-1024-HTL"), configuration.deviceConfiguration);
                // Hex digits come in upper case, the same form BitConverter.ToString gives for the
                // block sent back in SetDeviceConfiguration_TakesTheChangedBlock.
                Assert.Equal(configuration.deviceConfiguration.ToUpperInvariant(), configuration.deviceConfiguration);
                // Only the valid bit may be set in the status code.
                Assert.Equal((ushort)DeviceConfigurationStatusCodeBits.statusCodeValid, configuration.statusCode);
            }
        }

        [Fact]
        public void QueryFactoryDefaults_GivesTheFirstConfiguration()
        {
            using (DeviceLink link = new DeviceLink())
            {
                string first = Configuration(link).deviceConfiguration;
                // Changing the live configuration must leave the factory defaults as they were, so
                // defaults still equal first while a new query differs.
                link.Control.SetPulsesPerRevolution(4096);
                FactoryDefaults defaults = null;
                defaults = link.Read(link.Control.QueryFactoryDefaults, () => { link.Data.GetFactoryDefaults(ref defaults); return defaults; });
                Assert.Equal(first, defaults.deviceConfiguration);
                Assert.NotEqual(first, Configuration(link).deviceConfiguration);
            }
        }

        [Fact]
        public void QueryEventLog_NewestFirst()
        {
            using (DeviceLink link = new DeviceLink())
            {
                EventLog log = null;
                log = link.Read(link.Control.QueryEventLog, () => { link.Data.GetEventLog(ref log); return log; });
                // The update counter 3 matches the three entries, listed newest first.
                Assert.Equal(3u, log.updateCounter);
                Assert.Equal(new[] { LogEventType.TemperatureHighError, LogEventType.CableFaultA, LogEventType.SystemStartup }, log.eventType_array);
                Assert.Equal(LogEventLevel.Error, log.eventLevel_array[0]);
            }
        }

        [Fact]
        public void QueryTotalEventLog_PlacesEntriesByCounter()
        {
            using (DeviceLink link = new DeviceLink())
            {
                TotalEventLog log = link.TotalEventLog();
                // Counters run 3, 2, 1: the newest entry has the highest counter and sits at index
                // 0.
                Assert.Equal(new uint[] { 3, 2, 1 }, log.eventCounter_array);
                Assert.Equal(LogEventType.CableFaultA, log.eventType_array[1]);
            }
        }

        [Fact]
        public void QueryTotalEventLog_LongLogComesInSeveralMessages()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // Each ClearError adds an entry to the log. The three entries at start plus these
                // 20 give 23.
                for (int i = 0; i < 20; i++) link.Control.ClearError((uint)i);
                TotalEventLog log = null;
                // The long log arrives in several messages, so a read can come back partial, with
                // slots whose counter is still 0. The loop queries again until all 23 slots hold a
                // counter.
                DeviceLink.Until(() => { log = link.TotalEventLog(); return log.nrOfEvents == 23 && log.eventCounter_array.All(counter => counter != 0); });
                Assert.Equal(Enumerable.Range(1, 23).Reverse().Select(i => (uint)i), log.eventCounter_array);
            }
        }

        [Fact]
        public void QueryFactoryTestData_FillsTheTestView()
        {
            using (DeviceLink link = new DeviceLink())
            {
                FactoryTestData test = FactoryTest(link);
                Assert.Equal("PCB-C", test.pcbRevision);
                Assert.Equal(1024u, test.pulsesPerRevolution);
                Assert.Equal((ushort)1, test.deviceAttributes);
                Assert.Equal(0u, test.systemStatusCode);
            }
        }

        [Fact]
        public void QueryHistogram_FillsTheCounters()
        {
            using (DeviceLink link = new DeviceLink())
            {
                Histogram histogram = Histogram(link, HistogramType.EncoderVoltage);
                Assert.Equal((ushort)10, histogram.length);
                // Ten counters, rising and falling symmetrically; the sum is 1050.
                Assert.Equal(new uint[] { 35, 70, 105, 140, 175, 175, 140, 105, 70, 35 }, histogram.counters);
            }
        }

        [Fact]
        public void QueryDiagram_JoinsTheChunks()
        {
            using (DeviceLink link = new DeviceLink())
            {
                Diagram diagram = null;
                diagram = link.Read(() => link.Control.QueryDiagram(DiagramType.CableSignal_B), () => { link.Data.GetDiagram(DiagramType.CableSignal_B, ref diagram); return diagram; });
                // 200 values are more than one chunk, so this checks that the chunks are joined in
                // order.
                Assert.Equal(200, diagram.values.Length);
                Assert.Equal((ushort)30, diagram.param1);
                // Index 150 of a sine with period 50 and offset 3: sin(2π·150/50 + 3) = sin(6π +
                // 3) = sin(3) ≈ 0.1411, times 1000 and cut to a short gives 141.
                Assert.Equal((short)(1000 * Math.Sin(2 * Math.PI * 150 / 50 + 3)), diagram.values[150]);
            }
        }

        [Fact]
        public void ConsoleText_ComesWithTheDeviceTime()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.RebootDevice();
                // After a reboot exactly one console line is expected; the loop waits for it to
                // arrive.
                DeviceLink.Until(() => link.Data.GetConsoleText().Count == 1);
                // The prefix is the device clock. After the reboot it is still under one second,
                // hence 0000:00:00 and only the milliseconds left open. The boot count goes from
                // 12 to 13.
                Assert.Matches(@"^0000:00:00\.\d{3} SYSTEM STARTUP, BOOT 13$", link.Data.GetConsoleText()[0]);
            }
        }

        // ---------------------------------------------------------------- writes

        [Fact]
        public void SetPulsesPerRevolution_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetPulsesPerRevolution(2500);
                // The service query is sent after the write, so reading the new value back relies
                // on requests being handled in the order they were made; the other read-back tests
                // below rely on the same.
                Assert.Equal(2500u, link.Service().encoder_pulsesPerRevolution);
            }
        }

        [Fact]
        public void SetPhasing_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetPhasing(Phasing.BleadingA);
                Assert.Equal(Phasing.BleadingA, link.Service().encoder_phasing);
            }
        }

        [Fact]
        public void SetZGating_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetZGating(ZGating.ZatB_0);
                Assert.Equal(ZGating.ZatB_0, link.Service().encoder_zGating);
            }
        }

        [Fact]
        public void SetZPolarity_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetZPolarity(ZPolarity.InvertedActiveLow);
                Assert.Equal(ZPolarity.InvertedActiveLow, link.Service().encoder_zPolarity);
            }
        }

        [Fact]
        public void SetDeviceAttributes_UndefinedLeavesAnAttribute()
        {
            using (DeviceLink link = new DeviceLink())
            {
                ulong before = link.Io.GetTotalTxCount();
                link.Control.SetDeviceAttributes(AbzVoltage.Ttl, AbzWiring.SingleEnded, FaultVoltage.Htl, LoadInputCalibration.Automatic);
                link.Control.SetDeviceAttributes(AbzVoltage.Undefined, AbzWiring.Differential, FaultVoltage.Undefined, LoadInputCalibration.Undefined);
                ServiceData service = link.Service();
                // each sends two payloads, all four attributes then the first three; then the service query
                Assert.Equal(2 * (78ul + 74ul) + 62ul, link.Io.GetTotalTxCount() - before);
                // An Undefined attribute keeps the earlier value. Ttl and Htl from the first call
                // survive, and so does Automatic. The abzWiring of Differential, given in the
                // second call, replaces SingleEnded.
                Assert.Equal(AbzVoltage.Ttl, service.encoder_abzVoltage);
                Assert.Equal(AbzWiring.Differential, service.encoder_abzWiring);
                Assert.Equal(FaultVoltage.Htl, service.encoder_faultVoltage);
                Assert.Equal(LoadInputCalibration.Automatic, service.encoder_loadInputCalibration);
            }
        }

        [Fact]
        public void SetLoadInputResistance_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetLoadInputResistance(470);
                ServiceData service = link.Service();
                Assert.Equal((ushort)470, service.encoder_loadInputResistance_ohm);
                // Integer division: 24000 * 100 / 470 = 2400000 / 470 = 5106, so the B current
                // follows the new resistance.
                Assert.Equal((ushort)(24000 * 100 / 470), service.cable_currentSignal_B_hma);
            }
        }

        [Fact]
        public void SetTemperatureLimits_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetLowerPcbTemperatureErrorLimit(-30);
                link.Control.SetUpperPcbTemperatureErrorLimit(90);
                link.Control.SetLowerPcbTemperatureWarningLimit(-10);
                link.Control.SetUpperPcbTemperatureWarningLimit(70);
                ServiceData service = link.Service();
                // The four limits are compared in the order they were set: lower error, upper
                // error, lower warning, upper warning.
                Assert.Equal(new short[] { -30, 90, -10, 70 }, new[] { service.system_lowerPcbTemperatureErrorLimit_degC, service.system_upperPcbTemperatureErrorLimit_degC, service.system_lowerPcbTemperatureWarningLimit_degC, service.system_upperPcbTemperatureWarningLimit_degC });
            }
        }

        [Fact]
        public void SetUpperCircularSpeedErrorLimit_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetUpperCircularSpeedErrorLimit(3000);
                Assert.Equal((ushort)3000, link.Service().system_upperCircularSpeedErrorLimit_rpm);
            }
        }

        [Fact]
        public void SetMonitorSettings_ReadBack()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // The arguments are positional. The asserts below tie the 1st (0x100) to
                // errorDisabledMask, the 4th (12) to durationCableFault_sec, the 5th (-35) to
                // lowerPcbTemperatureErrorLimit_degC, the 15th (60) to the slip peak period, the
                // 19th (3900) to the line-driver maximum current, the 21st (1) to
                // warningDisabledMask and the 24th (1100) to highCurrentSensingResistor_mOhm.
                link.Control.SetMonitorSettings(0x00000100, 30, 11, 12, -35, 95, -15, 80, 4, 3, 17, 5, 21, 110, 60, 20, 18, 6, 3900, 45, 0x00000001, 5000, 120, 1100);
                MonitorSettings settings = link.Read(link.Control.QueryMonitorSettings, () => Monitor(link));
                Assert.Equal(0x00000100u, settings.errorDisabledMask);
                Assert.Equal((ushort)12, settings.durationCableFault_sec);
                Assert.Equal(-35, settings.lowerPcbTemperatureErrorLimit_degC);
                Assert.Equal((ushort)60, settings.slipDetectionPeakDeterminationPeriod_ms);
                Assert.Equal((ushort)3900, settings.cableFaultDetectionLineDriverMaxCurrent_hmA);
                Assert.Equal(1u, settings.warningDisabledMask);
                Assert.Equal((ushort)1100, settings.highCurrentSensingResistor_mOhm);
            }
        }

        [Fact]
        public unsafe void SetDeviceConfiguration_TakesTheChangedBlock()
        {
            using (DeviceLink link = new DeviceLink())
            {
                byte[] block = Bytes(Configuration(link).deviceConfiguration);
                // fixed pins the array so the pointer stays valid while the struct is laid over
                // the block's bytes.
                fixed (byte* p = block)
                {
                    TS_PIQ_DEVICE_CONFIGURATION* configuration = (TS_PIQ_DEVICE_CONFIGURATION*)p;
                    // Writes through the pointer change block itself, so the CRC computed next
                    // already covers the new values.
                    configuration->pulsesPerRevolution = 360;
                    configuration->upperCircularSpeedErrorLimit_rpm = 2000;
                    // The CRC covers every byte but the last two, which the block keeps for the
                    // checksum.
                    configuration->checksum = Allevex_Ctb_LibCrc.Calc_Crc16(ref block, (uint)block.Length - 2);
                }
                // The changed block goes back as upper-case hex without dashes, the same form the
                // configuration query gave.
                link.Control.SetDeviceConfiguration(0x55534552, BitConverter.ToString(block).Replace("-", ""));
                ServiceData service = link.Service();
                Assert.Equal(360u, service.encoder_pulsesPerRevolution);
                Assert.Equal((ushort)2000, service.system_upperCircularSpeedErrorLimit_rpm);
            }
        }

        [Fact]
        public void ClearError_ClearsTheBitsAndLogsIt()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.ClearError(1u << 16);
                ServiceData service = link.Service();
                // Clearing bit 16 empties the error code but leaves recovery bit 24 in place. The
                // cable lamp returns to Ok.
                Assert.Equal(0u, service.system_errorCode);
                Assert.Equal(1u << 24, service.system_recoveryCode);
                Assert.Equal(LedStates.Ok, service.system_cableFaultLedState);
                TotalEventLog log = link.TotalEventLog();
                // The clear is logged as the newest entry, with the cleared mask as its parameter.
                Assert.Equal(LogEventType.FaultsCleared, log.eventType_array[0]);
                Assert.Equal(1u << 16, log.eventParameter_array[0]);
            }
        }

        [Fact]
        public void AlterDisabledMasks_DisableAndEnable()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // With 1 the given bits are added to the disabled mask. The 0 two lines down takes
                // bit 24 out again, leaving 1 << 16.
                link.Control.AlterDisabledErrorMask((1u << 16) | (1u << 24), 1);
                link.Control.AlterDisabledWarningMask(1u << 0, 1);
                link.Control.AlterDisabledErrorMask(1u << 24, 0);
                ServiceData service = link.Service();
                Assert.Equal(1u << 16, service.system_errorDisabledMask);
                Assert.Equal(1u, service.system_warningDisabledMask);
                // The cable fault is still present, yet with its bit disabled the lamp shows Ok
                // and the alarm signal stays Operational.
                Assert.Equal(LedStates.Ok, service.system_cableFaultLedState);
                Assert.Equal(SignalStates.Operational, service.system_alarmSignalState);
                // With 2 the test expects warning bit 0, set above, to be gone.
                link.Control.AlterDisabledWarningMask(1u << 0, 2);
                Assert.Equal(0u, link.Service().system_warningDisabledMask);
            }
        }

        [Fact]
        public void ClearEventLog_EmptiesIt()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.ClearEventLog();
                TotalEventLog log = link.TotalEventLog();
                Assert.Equal(0, log.nrOfEvents);
                // An empty log gives a count of 0 and an empty array, not a null one.
                Assert.Empty(log.eventCounter_array);
            }
        }

        [Fact]
        public void ClearSelfDiagnostics_ZeroesTheCounters()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.ClearSelfDiagnostics();
                SelfDiagnostics diagnostics = null;
                diagnostics = link.Read(link.Control.QuerySelfDiagnostics, () => { link.Data.GetSelfDiagnostics(ref diagnostics); return diagnostics; });
                // Clearing keeps all eight counters and zeroes them.
                Assert.Equal(8, diagnostics.selfDiagnosticValues.Length);
                Assert.All(diagnostics.selfDiagnosticValues, value => Assert.Equal(0, value));
            }
        }

        [Fact]
        public void ClearHistograms_ZeroesTheCounters()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.ClearHistograms();
                Assert.All(Histogram(link, HistogramType.PcbTemperature).counters, counter => Assert.Equal(0u, counter));
            }
        }

        [Fact]
        public void ResetRecordedData_StartsANewRecord()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.ResetRecordedData(0x55534552);
                RecordedData recorded = link.Read(link.Control.QueryRecordedData, () => Recorded(link));
                // Resetting advances the update counter from 1 to 2 and zeroes the boot and
                // cable-fault counts.
                Assert.Equal(2u, recorded.updateCounter);
                Assert.Equal(0u, recorded.bootCounter);
                Assert.Equal((ushort)0, recorded.numberOfCableFaults);
            }
        }

        [Fact]
        public void PresetZIndexLocation_PutsThePositionAtZero()
        {
            using (DeviceLink link = new DeviceLink(deviceArguments: "--speed 60"))
            {
                // At 60 rpm the shaft turns once a second. Waiting 1.2 s lets the position grow
                // past 1 << 20 (1048576) before the first read.
                Thread.Sleep(1200);
                Assert.True(link.Service().encoder_position_12x20 > (1u << 20));
                link.Control.PresetZIndexLocation();
                // After the preset the position must be below 1 << 19 (524288), which leaves room
                // for the movement between the preset and the read.
                Assert.True(link.Service().encoder_position_12x20 < (1u << 19));
            }
        }

        [Fact]
        public void ResetConfigurationToFactoryDefaults_RestoresTheSettings()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetPulsesPerRevolution(4096);
                link.Control.SetZPolarity(ZPolarity.InvertedActiveLow);
                Assert.Equal(4096u, link.Service().encoder_pulsesPerRevolution);
                link.Control.ResetConfigurationToFactoryDefaults();
                ServiceData service = link.Service();
                // Both settings changed above return to their factory values: 1024 and
                // StandardActiveHigh.
                Assert.Equal(1024u, service.encoder_pulsesPerRevolution);
                Assert.Equal(ZPolarity.StandardActiveHigh, service.encoder_zPolarity);
            }
        }

        [Fact]
        public void RebootDevice_CountsABootAndRestartsTheClock()
        {
            using (DeviceLink link = new DeviceLink())
            {
                // The wait lets the device clock pass 900 ms, so a reading under 900 after the
                // reboot shows that the clock restarted.
                Thread.Sleep(1000);
                link.Control.RebootDevice();
                ServiceData service = link.Service();
                Assert.Equal((ushort)13, service.lifeCycle_nrOfSystemBoots);
                Assert.True(service.system_localTime_Ms < 900);
                Assert.Equal(LogEventType.SystemStartup, link.TotalEventLog().eventType_array[0]);
            }
        }

        [Fact]
        public void UploadFirmware_DeviceTakesTheImage()
        {
            using (DeviceLink link = new DeviceLink())
            {
                byte[] image = new byte[1000];
                // A fixed seed gives the same 1000 bytes every run.
                new Random(7).NextBytes(image);
                string file = Path.Combine(link.Folder, "firmware.bin");
                File.WriteAllBytes(file, image);
                link.Control.UploadFirmware(file);
                ushort crc = Allevex_Ctb_LibCrc.Calc_Crc16(ref image, (uint)image.Length);
                // The upload runs in the background; the loop waits until the device reports the
                // image's CRC16 as its current checksum.
                DeviceLink.Until(() => link.Service().firmware_checksumCurrent == crc);
                Assert.Equal(crc, link.Service().firmware_checksumStored);
                // The upload must also be reported as succeeded in the notifications.
                Assert.EndsWith("succeeded", link.Notifications.GetNotifications().First(n => n.Contains("Uploading Firmware")));
            }
        }

        [Fact]
        public void UploadFirmware_UnreadableFileIsReported()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.UploadFirmware(Path.Combine(link.Folder, "missing.bin"));
                // A file that cannot be read must produce a failure notification naming that
                // reason.
                DeviceLink.Until(() => link.Notifications.GetNotifications().Any(n => n.Contains("failed (Could not read firmware file")));
            }
        }

        [Fact]
        public void FactoryTestControls_ShowInTheTestData()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.StartFactoryTest(60);
                link.Control.ControlLedTest(1, (ushort)LedStates.Ok, (ushort)LedStates.Warning, (ushort)LedStates.Failure, (ushort)LedStates.Recovered);
                link.Control.ControlFaultSignalTest(1, 24);
                link.Control.ControlAbzSignalTest(5);
                FactoryTestData test = FactoryTest(link);
                // While the factory test runs the status code is expected to be 0xF, and 0 again
                // after StopFactoryTest.
                Assert.Equal(0xFu, test.systemStatusCode);
                // The four LED values passed to ControlLedTest land, in order, on the electronic,
                // coupling-slip, cable and temperature lamps.
                Assert.Equal(new[] { LedStates.Ok, LedStates.Warning, LedStates.Failure, LedStates.Recovered }, new[] { test.electronicFaultLedState, test.couplingSlipFaultLedState, test.cableFaultLedState, test.temperatureFaultLedState });
                Assert.Equal(SignalStates.Failure, test.alarmSignalState);
                link.Control.StopFactoryTest();
                Assert.Equal(0u, FactoryTest(link).systemStatusCode);
            }
        }

        [Fact]
        public void SetHostTag_RepliesCarryTheTag()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetHostTag(0x1234);
                // The tag is only seen once a reply carries it, so one service query is made
                // before it is read.
                link.Service();
                Assert.Equal(0x1234, link.Data.GetDeviceTag());
            }
        }

        // ---------------------------------------------------------------- rules

        [Fact]
        public void RepeatedRequest_IsQueuedOnce()
        {
            using (DeviceLink link = new DeviceLink())
            {
                string file = Path.Combine(link.Folder, "firmware.bin");
                // A 64 KiB image keeps the control thread busy with the upload while the same
                // query is asked for again.
                File.WriteAllBytes(file, new byte[64 * 1024]);
                int stamp = Allevex_Ctb_LibTime.GetStampMs();
                ServiceData service = null;
                // The test later waits on this object's timestamp, so it expects GetServiceData to
                // hand back an object that the later reply updates.
                link.Data.GetServiceData(ref service);
                // the upload keeps the control thread busy while the same query is asked for again
                link.Control.UploadFirmware(file);
                for (int i = 0; i < 5; i++) link.Control.QueryServiceData();
                DeviceLink.Until(() => service.timestamp != 0);
                // The pause gives any duplicate request time to go out before the count is taken.
                Thread.Sleep(300);
                // An event counts when it is no older than the stamp. E.g. with the stamp 500 ms
                // old, an event 300 ms old counts and one 700 ms old does not. Five asks must give
                // exactly one request with tag 62.
                int commonRequests = Allevex_Piq_Dio_DeviceIo.GetDeviceTxEvents().Count(e => e.tagEvent == 62 && Allevex_Ctb_LibTime.CalcAgeMs(e.tsEvent) <= Allevex_Ctb_LibTime.CalcAgeMs(stamp));
                Assert.Equal(1, commonRequests);
            }
        }

        [Fact]
        public void UniqueThreadAccess_DropsOtherThreadsRequests()
        {
            using (DeviceLink link = new DeviceLink())
            {
                link.Control.SetUniqueThreadAccess(true);
                Thread other = new Thread(() => link.Control.QueryDeviceInformation());
                other.Start();
                other.Join();
                // This query from the allowed thread is answered. Since it is handled after the
                // other thread's request would have been, a timestamp still at 0 shows the dropped
                // request never went out.
                link.Service();
                DeviceInformation info = null;
                link.Data.GetDeviceInformation(ref info);
                Assert.Equal(0, info.timestamp);
                // another thread's Close still stops the control thread
                link.Control.DisconnectDevice();
                DeviceLink.Until(() => link.Control.GetControlState() == DeviceControlState.Disconnected);
                Thread closer = new Thread(link.Control.Close);
                closer.Start();
                Assert.True(closer.Join(5000));
                // Switched back off before the using block ends and disposes the link.
                link.Control.SetUniqueThreadAccess(false);
            }
        }

        [Fact]
        public void Receiver_SkipsGarbageAndBadFramesAndTakesTheNextGoodOne()
        {
            Allevex_Piq_Dio_DeviceData data = new Allevex_Piq_Dio_DeviceData(new System.Globalization.NumberFormatInfo());
            Allevex_Piq_Dio_DeviceIo io = new Allevex_Piq_Dio_DeviceIo(data);
            // Leading bytes that begin like a sync pattern but do not form a frame; the receiver
            // must skip them.
            List<byte> line = new List<byte> { 0x5A, 0xA5, 0x00, 0x13, 0x77 };
            byte[] badHeader = Frame(51, ConsoleMessage("BAD HEADER"));
            // Byte 18 is the first byte of the header CRC, which follows the 18 header bytes, so
            // only that check fails.
            badHeader[18] ^= 0xFF;
            byte[] badBody = Frame(51, ConsoleMessage("BAD BODY"));
            // The last byte is the high byte of the body CRC, so the header passes and the body
            // check fails.
            badBody[badBody.Length - 1] ^= 0xFF;
            line.AddRange(badHeader);
            line.AddRange(badBody);
            // A well-formed frame with identifier 77 and 36 zero bytes, between the bad frames and
            // the good one.
            line.AddRange(Frame(77, new byte[36]));
            line.AddRange(Frame(51, ConsoleMessage("GOOD")));
            int stamp = Allevex_Ctb_LibTime.GetStampMs();
            byte[] bytes = line.ToArray();
            // The receive method is private, so it is reached by reflection and given the whole
            // stream with its length in one call.
            typeof(Allevex_Piq_Dio_DeviceIo).GetMethod("ReceiveDataFromDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(io, new object[] { bytes, (uint)bytes.Length });
            // Only the good console message comes through. Its 1500 ms time is shown as
            // 0000:00:01.500.
            Assert.Equal(new[] { "0000:00:01.500 GOOD" }, data.GetConsoleText());
            // The test expects exactly one receive event with tag 0 in this window.
            Assert.Single(Allevex_Piq_Dio_DeviceIo.GetDeviceRxEvents(), e => e.tagEvent == 0 && Allevex_Ctb_LibTime.CalcAgeMs(e.tsEvent) <= Allevex_Ctb_LibTime.CalcAgeMs(stamp));
        }

        [Fact]
        public void IdentitySetters_WithTheUserCode_SendNothing()
        {
            using (DeviceLink link = new DeviceLink())
            {
                ulong before = link.Io.GetTotalTxCount();
                link.Control.SetModelNumber(0x55534552, "HACKED");
                link.Control.SetOrderNumber(0x55534552, "HACKED");
                link.Control.SetDateCode(0x55534552, "HACKED");
                link.Control.SetModelAttributes(0x55534552, 0);
                ServiceData service = link.Service();
                // Only the 62-byte service query went out, and the model number and attributes are
                // unchanged.
                Assert.Equal(62ul, link.Io.GetTotalTxCount() - before);
                Assert.Equal("SE-1024-HTL", service.device_modelNumber);
                Assert.Equal((ushort)3, service.device_modelAttributes);
            }
        }

        // ---------------------------------------------------------------- helpers

        static RecordedData Recorded(DeviceLink link)
        {
            RecordedData recorded = null;
            link.Data.GetRecordedData(ref recorded);
            return recorded;
        }

        static MonitorSettings Monitor(DeviceLink link)
        {
            MonitorSettings settings = null;
            link.Data.GetMonitorSettings(ref settings);
            return settings;
        }

        static DeviceConfiguration Configuration(DeviceLink link)
        {
            DeviceConfiguration configuration = null;
            return link.Read(link.Control.QueryDeviceConfiguration, () => { link.Data.GetDeviceConfiguration(ref configuration); return configuration; });
        }

        static FactoryTestData FactoryTest(DeviceLink link)
        {
            FactoryTestData test = null;
            return link.Read(link.Control.QueryFactoryTestData, () => { link.Data.GetFactoryTestData(ref test); return test; });
        }

        static Histogram Histogram(DeviceLink link, HistogramType type)
        {
            Histogram histogram = null;
            return link.Read(() => link.Control.QueryHistogram(type), () => { link.Data.GetHistogram(type, ref histogram); return histogram; });
        }

        static string Hex(string text)
        {
            // ASCII text as upper-case hex with no separators, e.g. "SE" becomes "5345".
            return BitConverter.ToString(Encoding.ASCII.GetBytes(text)).Replace("-", "");
        }

        static byte[] Bytes(string hex)
        {
            // Two characters make one byte. With an odd length the last character is dropped.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        static byte[] ConsoleMessage(string text)
        {
            // The message is the device time in milliseconds (uint), the text length (ushort), 34
            // zero bytes, then the ASCII text. E.g. "GOOD" gives 4 + 2 + 34 + 4 = 44 bytes.
            List<byte> message = new List<byte>(BitConverter.GetBytes(1500u));
            message.AddRange(BitConverter.GetBytes((ushort)text.Length));
            message.AddRange(new byte[34]);
            message.AddRange(Encoding.ASCII.GetBytes(text));
            return message.ToArray();
        }

        /// <summary>
        /// A device frame as the wire carries it: header, start block, message, padding, CRC.
        /// </summary>
        static byte[] Frame(ushort identifier, byte[] message)
        {
            // The body is the identifier, then bytes 1 and 0, then the message. For "GOOD": 2 + 2
            // + 44 = 48 bytes, already even.
            List<byte> body = new List<byte>(BitConverter.GetBytes(identifier)) { 1, 0 };
            body.AddRange(message);
            // The body is padded to an even length before its CRC is computed, so the CRC covers
            // the padding too.
            if (body.Count % 2 != 0) body.Add(0);
            byte[] bodyBytes = body.ToArray();
            body.AddRange(BitConverter.GetBytes(Allevex_Ctb_LibCrc.Calc_Crc16(ref bodyBytes, (uint)bodyBytes.Length)));
            // The header holds the sync bytes, 20 and 1 as ushorts, the body length and eight zero
            // bytes: 4 + 2 + 2 + 2 + 8 = 18 bytes, which the header CRC covers.
            List<byte> frame = new List<byte> { 0x5A, 0xA5, 0x5A, 0xA5, 20, 0, 1, 0 };
            // The length counts the body CRC too. For "GOOD": 48 + 2 = 50, giving a whole frame of
            // 18 + 2 + 50 = 70 bytes.
            frame.AddRange(BitConverter.GetBytes((ushort)body.Count));
            frame.AddRange(new byte[8]);
            byte[] header = frame.ToArray();
            frame.AddRange(BitConverter.GetBytes(Allevex_Ctb_LibCrc.Calc_Crc16(ref header, 18)));
            frame.AddRange(body);
            return frame.ToArray();
        }
    }
}
