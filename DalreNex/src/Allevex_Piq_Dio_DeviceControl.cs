/*
 * Runs all control of one serial device on a dedicated worker thread. Each public method packs its
 * arguments into a Hashtable. SetDeviceControlRequest appends that request to a shared FIFO list
 * unless an identical request is already pending. DeviceControlThread takes at most one request
 * every 25 ms pass and handles it according to the connection state, which moves from Start to
 * Disconnected, on ConnectDevice to Connecting, to Connected once _DeviceIo.Open succeeds, and
 * back through Disconnecting to Disconnected. While Connected, each request becomes byte arrays or
 * typed arguments for _DeviceIo, whose returned string (null on success) is reported through
 * _DeviceNotifications. One Mutex guards the list and the exclusive-thread owner, and Close must
 * be called last to queue StopThread and wait for the worker to end.
 */
using System;
using System.Windows;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Text;

namespace DalreNex
{
    //================================================================================================
    // Device IO CONTROL PART
    //================================================================================================
    

    //****************************************************************************
    public class Allevex_Piq_Dio_DeviceControl
    {
        /// <summary>
        /// The field is static, so every instance shares it. The constructor stores the newly
        /// started worker here, and Close polls this field until IsAlive turns false.
        /// </summary>
        static Thread _DeviceControlThread { get; set; } = null;
        /// <summary>
        /// Static Mutex that guards _DeviceControlRequestList, _ThreadLock and the state read in
        /// GetControlState. A Mutex belongs to the thread that acquired it. For that reason every
        /// WaitOne in this class is paired with a ReleaseMutex in the same method, on the same
        /// thread, before the method returns.
        /// </summary>
        static Mutex _DataAccessMutex = new Mutex();

        /// <summary>
        /// One queued request: the command, its named arguments and an optional readable tag. All
        /// three are compared when SetDeviceControlRequest looks for an identical pending request.
        /// Many Connected cases also show info in parentheses in their progress message.
        /// </summary>
        internal struct DeviceControlRequestElement
        {
            /// <summary>
            /// The command the worker dispatches on. It is compared with == during duplicate
            /// detection.
            /// </summary>
            internal DeviceControlRequest request { get; set; }
            /// <summary>
            /// Named arguments, or null for commands without any. The worker unboxes each value
            /// with a cast that must match the boxed type exactly. The public method that fills the
            /// table and the dispatch case that reads it must therefore agree on both the key
            /// string and the value type, or the cast throws and the request is lost.
            /// </summary>
            internal Hashtable parameter;
            /// <summary>
            /// Readable summary built by some public methods, such as "zGating=..." or
            /// "errorCode=[...]". It is null when the method passes none.
            /// </summary>
            internal string info;
        }

        /// <summary>
        /// Commands the worker understands. None is what GetDeviceControlRequest returns when the
        /// queue is empty, and it matches no dispatch case. StopThread ends the worker in any
        /// state. ConnectDevice is acted on only in the Disconnected state. Every other command is
        /// acted on only in the Connected state.
        /// </summary>
        internal enum DeviceControlRequest
        {
            /// <summary>
            /// Returned for an empty queue. An idle pass carries this value through the state
            /// switch without matching any command case.
            /// </summary>
            None,
            /// <summary>
            /// Checked before the state switch, so it works in every state. SetDeviceControlRequest
            /// also accepts it from any thread, even while another thread holds exclusive access.
            /// </summary>
            StopThread,

            // Device Control
            ConnectDevice,
            /// <summary>
            /// Moves Connected to Disconnecting. The port itself is closed on the following pass.
            /// </summary>
            DisconnectDevice,
            QueryDeviceInformation,
            QuerySystemData,
            QuerySelfDiagnostics,
            QueryEncoderData,
            QueryFaultHandling,
            QueryPcbTemperature,
            QueryRecordedData,
            QuerySlipDetectionData,
            QueryMotionData,
            QueryMonitorSettings,
            QueryServiceData,
            QueryFactoryTestData,
            QueryHistogram,
            QueryDiagram,
            SetMonitorSettings,
            QueryCableMonitorData,
            RebootDevice,
            ResetRecordedData,
            /// <summary>
            /// The only command that passes a file path. The upload runs on the worker, so later
            /// requests wait until it returns.
            /// </summary>
            UploadFirmware,
            ResetConfigurationToFactoryDefaults,
            SetPhasing,
            SetZGating,
            SetZPolarity,
            SetPulsesPerRevolution,
            SetLoadInputResistance,
            SetLowerPcbTemperatureErrorLimit,
            SetUpperPcbTemperatureErrorLimit,
            SetLowerPcbTemperatureWarningLimit,
            SetUpperPcbTemperatureWarningLimit,
            SetUpperCircularSpeedErrorLimit,
            SetDeviceAttributes,
            /// <summary>
            /// SetModelNumber, SetOrderNumber, SetDateCode and SetModelAttributes are queued only
            /// for the factory or development originator code.
            /// </summary>
            SetModelNumber,
            SetOrderNumber,
            SetDateCode,
            SetModelAttributes,
            PresetZIndexLocation,
            ClearError,
            AlterDisabledErrorMask,
            AlterDisabledWarningMask,
            SetDeviceConfiguration,
            QueryDeviceConfiguration,
            QueryFactoryDefaults,
            QueryEventLog,
            QueryTotalEventLog,
            ClearEventLog,
            ClearSelfDiagnostics,
            ClearHistograms,
            StartFactoryTest,
            StopFactoryTest,
            ControlLedTest,
            ControlFaultSignalTest,
            ControlAbzSignalTest,
            SetHostTag,
        }

        /// <summary>
        /// Position of the connection state machine. Only the worker thread assigns it.
        /// GetControlState reads it under the mutex. It starts at Start so the worker's first pass
        /// announces a disconnected device.
        /// </summary>
        DeviceControlState _DeviceControlState { get; set; } = DeviceControlState.Start;
        /// <summary>
        /// Pending requests, oldest at index 0. SetDeviceControlRequest appends at the end and
        /// GetDeviceControlRequest removes from the front, both while holding _DataAccessMutex.
        /// </summary>
        List<DeviceControlRequestElement> _DeviceControlRequestList = new List<DeviceControlRequestElement>();

        // Device Controls
        private Allevex_Piq_Dio_DeviceNotifications _DeviceNotifications = null;
        /// <summary>
        /// Transport used by the worker to open and close the port and to carry out each command.
        /// The calls whose result is checked here return an error string, or null on success.
        /// </summary>
        private Allevex_Piq_Dio_DeviceIo _DeviceIo = null;

        /// <summary>
        /// ManagedThreadId of the thread that holds exclusive access, or 0 when no thread does.
        /// Only SetUniqueThreadAccess changes it, and SetDeviceControlRequest checks it before
        /// queuing.
        /// </summary>
        int _ThreadLock = 0;

        /// <summary>
        /// SetModelNumber, SetOrderNumber, SetDateCode and SetModelAttributes compare the caller's
        /// originator code against this constant and _OriginatorCodeDevelopment. A request passes
        /// those gates only with one of the two.
        /// </summary>
        private const UInt32 _OriginatorCodeFactory = 1178817625; // 0x46435459
        private const UInt32 _OriginatorCodeUser = 1431520594;    // 0x55534552
        private const UInt32 _OriginatorCodeDevelopment = 1146510416; // 0x44565C50


        //------------------------------------------------------------------------------
        // PRIVATE AreHashTablesEqual
        //------------------------------------------------------------------------------
        private bool AreHashTablesEqual(Hashtable table1, Hashtable table2)
        {
            // Two null tables count as equal. A null table paired with a non-null one, or two
            // tables of different size, leaves result false.
            bool result = false;
            try
            {
                if ((table1 == null) && (table2 == null)) result = true;
                else if ((table1 != null) && (table2 != null))
                {
                    // Equal counts plus every key of table1 being found in table2 means the two
                    // key sets are identical, so checking in one direction is enough.
                    if (table1.Count == table2.Count)
                    {
                        result = true;
                        // The loop does not stop at the first mismatch. Inside it, result can only
                        // go from true to false.
                        foreach (DictionaryEntry entry in table1)
                        {
                            // A key of table1 missing from table2 is enough to make the tables
                            // differ.
                            if (!table2.Contains(entry.Key)) result = false;
                            else
                            {
                                // Values are compared by their ToString text, not by type or
                                // identity. A boxed ushort 5 and a boxed int 5 both give "5" and
                                // count as equal, and enum values compare by member name. A null
                                // value makes ToString throw here, so a table holding a null entry
                                // never compares equal to another table.
                                if (table2[entry.Key].ToString() != entry.Value.ToString()) result = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including the null-value case, makes the tables count as
                // different. The caller then queues the new request instead of dropping it as a
                // duplicate.
                result = false;
            }
            return result;
        }
        //------------------------------------------------------------------------------
        // END of AreHashTablesEqual
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PRIVATE SetDeviceControlRequest
        //------------------------------------------------------------------------------
        private void SetDeviceControlRequest(DeviceControlRequest request, Hashtable parameter = null, string info = null)
        {
            //Lock list of requests
            _DataAccessMutex.WaitOne();

            // Requests from threads other than the lock owner are discarded, not deferred. Only
            // StopThread is always taken, so Close ends the worker from any thread.
            if (_ThreadLock == 0 || _ThreadLock == Thread.CurrentThread.ManagedThreadId || request == DeviceControlRequest.StopThread)
            {
                //Create new element
                DeviceControlRequestElement newElement = new DeviceControlRequestElement();
                // Built before the duplicate search but only added to the list when no identical
                // pending request is found.
                newElement.request = request;
                newElement.parameter = parameter;
                newElement.info = info;

                //Check if request is already in the list (search from last to first!)
                //otherwise add request to list
                int index = _DeviceControlRequestList.Count();

                // The pre-decrement walks index from Count-1 down to 0. With an empty list, the
                // first test already sees -1 and the body never runs. Only pending requests are
                // searched, so a request that the worker has already taken does not block a new
                // identical one.
                while (!((--index) < 0))
                {
                    // A match needs the same command, parameter tables that AreHashTablesEqual
                    // accepts, and the same info string (string == compares content, and two nulls
                    // are equal). Example: QueryHistogram for the same type called twice before
                    // the worker takes the first leaves one entry. Two different types leave two
                    // entries.
                    if ((_DeviceControlRequestList[index].request == request)
                        && (AreHashTablesEqual(_DeviceControlRequestList[index].parameter, parameter))
                        && (_DeviceControlRequestList[index].info == info)
                        )
                    {
                        // Leaves index at the matching position, which is 0 or more. The Add below
                        // is then skipped and the new request is dropped rather than queued twice.
                        break;
                    }
                }

                // index reaches -1 only when the whole list was searched without a match.
                if (index < 0)
                {
                    // Appended at the end, so it runs after every request already waiting, one per
                    // worker pass.
                    _DeviceControlRequestList.Add(newElement);
                }
            }

            //Unlock
            _DataAccessMutex.ReleaseMutex();
        }
        //------------------------------------------------------------------------------
        // END of SetDeviceControlRequest
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PRIVATE GetDeviceControlRequest
        //------------------------------------------------------------------------------
        private DeviceControlRequest GetDeviceControlRequest(out Hashtable parameter, out string info)
        {
            // For an empty list, None is returned with null parameter and info. The worker treats
            // this as nothing to do on this pass.
            DeviceControlRequest result = DeviceControlRequest.None;
            parameter = null;
            info = null;
            
            //Lock list of requests
            _DataAccessMutex.WaitOne();

            //Remove request
            if (_DeviceControlRequestList.Count() > 0)
            {
                // The oldest element comes first, so requests run in the order they were accepted.
                DeviceControlRequestElement currentRequest = _DeviceControlRequestList[0];
                // Removing the element inside the lock guarantees each request is handed to the
                // worker once.
                _DeviceControlRequestList.RemoveAt(0);
                result = currentRequest.request;
                parameter = currentRequest.parameter;
                info = currentRequest.info;
            }

            //Unlock
            _DataAccessMutex.ReleaseMutex();

            return result;
        }
        //------------------------------------------------------------------------------
        // END of GetDeviceControlRequest
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC DeviceControl Ctor
        //------------------------------------------------------------------------------
        public Allevex_Piq_Dio_DeviceControl(Allevex_Piq_Dio_DeviceIo _deviceIo, Allevex_Piq_Dio_DeviceNotifications _deviceNotifications)
        {
            // Both collaborators are stored before the thread starts, because the worker uses
            // _DeviceNotifications on its very first pass.
            _DeviceNotifications = _deviceNotifications;
            _DeviceIo = _deviceIo;

            // The worker begins running as soon as Start is called. There is no separate start
            // method, so every constructed instance needs a matching Close to end its worker.
            _DeviceControlThread = new Thread(DeviceControlThread);
            // The thread name identifies the worker in a debugger's thread list.
            _DeviceControlThread.Name = "DeviceControl";
            // A thread created this way is a foreground thread by default, so it keeps the process
            // alive until Close stops it.
            _DeviceControlThread.Start();
        }
        //------------------------------------------------------------------------------
        // END of DeviceControl Ctor
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC Close
        //------------------------------------------------------------------------------
        public void Close()
        {
            // StopThread goes to the end of the queue like any other request. Requests already
            // waiting ahead of it are still taken first, one per pass. The worker leaves its loop
            // as soon as it dequeues StopThread, before the state switch, so Close does not run
            // the Disconnecting step.
            SetDeviceControlRequest(DeviceControlRequest.StopThread);

            //Wait for device control thread to terminate
            while ((_DeviceControlThread != null) && (_DeviceControlThread.IsAlive))
            {
                // Exceptions from the short sleep are ignored so the wait keeps polling.
                try { Thread.Sleep(10); }
                catch (Exception) { }
            }
        }
        //------------------------------------------------------------------------------
        // END of Close
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC DeviceControlThread
        //------------------------------------------------------------------------------
        public void DeviceControlThread()
        {
            // Declared outside the loop so the port name read in the Disconnected pass is still
            // available to the Connecting pass that follows.
            string serialPort = "";

            // Resets the state so a freshly started worker always begins by announcing a
            // disconnected device.
            _DeviceControlState = DeviceControlState.Start;

            try
            {
                // One request at most per iteration: take it, run the current state's step, then
                // sleep 25 ms. A request taken in a state that does not handle it is consumed
                // without effect. For example, a query dequeued while Disconnected, or on the
                // Start, Connecting or Disconnecting pass, is dropped.
                while (true)
                {
                    // Exceptions from a single pass are swallowed so the worker keeps running.
                    // Examples are a cast of a missing or differently typed parameter, or an
                    // exception thrown by _DeviceIo. The request that caused the exception is lost
                    // and nothing is reported.
                    try
                    {
                        Hashtable parameter = null;
                        string info = null;

                        // Blocks only briefly on the mutex. It returns None when the queue is
                        // empty.
                        DeviceControlRequest deviceControlRequest = GetDeviceControlRequest(out parameter, out info);

                        // Tested before the state switch, so StopThread ends the worker from every
                        // state, including Connected with the port open.
                        if (deviceControlRequest == DeviceControlRequest.StopThread)
                        {
                            break;
                        }

                        // Only one state step runs per pass, so each transition takes effect on
                        // the following pass. Example: ConnectDevice taken at pass n leads to the
                        // Open attempt at pass n+1.
                        switch (_DeviceControlState)
                        {
                            // Runs only on the worker's first pass. Any request dequeued on that
                            // pass is not handled.
                            case DeviceControlState.Start:
                                _DeviceNotifications.SetNotification("Device disconnected");
                                _DeviceControlState = DeviceControlState.Disconnected;
                                break;
                            // Only ConnectDevice leaves this state. Any other request dequeued
                            // here is discarded.
                            case DeviceControlState.Disconnected:
                                if (deviceControlRequest == DeviceControlRequest.ConnectDevice)
                                {
                                    // ConnectDevice stores the port name under this key. If the
                                    // caller passed null, serialPort becomes null and the Open
                                    // attempt reports its own error.
                                    serialPort = (string)parameter["serialPort"];

                                    // The actual open happens on the next pass, at least 25 ms
                                    // after ConnectDevice was taken.
                                    _DeviceControlState = DeviceControlState.Connecting;
                                }
                                break;

                            // Entered on the pass after ConnectDevice. The request dequeued on
                            // this pass is not handled.
                            case DeviceControlState.Connecting:
                                _DeviceNotifications.ClearNotifications();
                                _DeviceNotifications.SetNotification("Connecting device ....");

                                // Declared in this switch section, but its scope is the whole
                                // switch block, so the Connected cases below assign and reuse it.
                                String error = null;
                                // Two attempts at most: trialsLeft takes 2, then 1. Example: the
                                // first Open returns an error string and the second returns null,
                                // so the loop ends with error null and the device counts as
                                // connected.
                                for (int trialsLeft = 2; trialsLeft > 0; trialsLeft--)
                                {
                                    // Open reports failure as a non-null message. Null means the
                                    // port is open.
                                    error = _DeviceIo.Open(serialPort);
                                    if (error == null) break;
                                }

                                // Completes the "Connecting device ...." line with the outcome
                                // before the state messages that follow.
                                if (error == null) _DeviceNotifications.AppendNotification(" succeeded");
                                else _DeviceNotifications.AppendNotification(" failed");

                                if (error == null)
                                {
                                    _DeviceNotifications.SetNotification("Device connected");

                                    // From the next pass on, requests are dispatched in the
                                    // Connected block.
                                    _DeviceControlState = DeviceControlState.Connected;
                                }

                                // On failure, the error text from the last attempt is shown,
                                // _DeviceIo.Close is called, and the state returns to
                                // Disconnected. A new ConnectDevice is needed to try again.
                                if (error != null)
                                {
                                    _DeviceNotifications.SetNotification(error);

                                    _DeviceIo.Close();
                                    _DeviceNotifications.SetNotification("Device disconnected");

                                    _DeviceControlState = DeviceControlState.Disconnected;
                                }
                                break;

                            // While connected, every pass checks the port, even a pass without a
                            // request. A port lost underneath is therefore noticed within one
                            // pass.
                            case DeviceControlState.Connected:
                                //Check if Pulse IQ Dio is still open, otherwise go back to disconnected
                                if (!_DeviceIo.IsOpen())
                                {
                                     // The request dequeued on this pass is not executed. The
                                     // Disconnecting step runs on the next pass and closes the
                                     // port.
                                     _DeviceControlState = DeviceControlState.Disconnecting;;
                                     break;
                                }

                                // Each command case turns its Hashtable entries into the bytes or
                                // typed arguments that _DeviceIo expects, calls it, and reports
                                // through _DeviceNotifications. Multi-byte values come from
                                // BitConverter, so they are in the machine's byte order, which is
                                // little-endian on x86 and x64. None matches no case, so an idle
                                // pass only performs the IsOpen check.
                                switch (deviceControlRequest)
                                {
                                    case DeviceControlRequest.DisconnectDevice:
                                        // The port is closed on the next pass, in the
                                        // Disconnecting state.
                                        _DeviceControlState = DeviceControlState.Disconnecting;
                                        break;
                                    case DeviceControlRequest.QueryDeviceInformation:
                                        // Plain queries post no progress message and report only
                                        // failures. A successful result is not announced here.
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryDeviceInformation);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting device information failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QuerySystemData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QuerySystemData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting system data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QuerySelfDiagnostics:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QuerySelfDiagnostics);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting self diagnostics failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryEncoderData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryEncoderData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting encoder data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryFaultHandling:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryFaultHandling);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting fault handling failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryPcbTemperature:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryPcbTemperature);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting PCB temperature data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryHistogram:
                                    {
                                        // Unboxed back to the HistogramType value stored by
                                        // QueryHistogram. Its member name appears in the failure
                                        // message.
                                        Allevex_Piq_Dio_DeviceData.HistogramType histogramType = (Allevex_Piq_Dio_DeviceData.HistogramType)parameter["histogramType"];
                                        error = _DeviceIo.RequestHistogram(histogramType);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting histogram " + histogramType.ToString() + " failed (" + error + ")");
                                        break;
                                    }
                                    case DeviceControlRequest.QueryDiagram:
                                    {
                                        // Unboxed back to the DiagramType value stored by
                                        // QueryDiagram. Its member name appears in the failure
                                        // message.
                                        Allevex_Piq_Dio_DeviceData.DiagramType diagramType = (Allevex_Piq_Dio_DeviceData.DiagramType)parameter["diagramType"];
                                        error = _DeviceIo.RequestDiagram(diagramType);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting diagram " + diagramType.ToString() + " failed (" + error + ")");
                                        break;
                                    }
                                    case DeviceControlRequest.QuerySlipDetectionData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QuerySlipDetectionData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting slip detection data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryMotionData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryMotionData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting motion data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryRecordedData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryRecordedData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting recorded data failed (" + error + ")");
                                        break;

                                    case DeviceControlRequest.RebootDevice:
                                        // Starts a progress line that the outcome is appended to.
                                        // The state stays Connected. If the port goes away, a
                                        // later pass's IsOpen check moves the state to
                                        // Disconnecting.
                                        _DeviceNotifications.SetNotification("Rebooting Device ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.RebootDevice);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    case DeviceControlRequest.QueryMonitorSettings:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryMonitorSettings);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting configuration data failed (" + error + ")");
                                        break;

                                    case DeviceControlRequest.QueryServiceData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryServiceData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting service data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryFactoryTestData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryFactoryTestData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting factory test data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.SetMonitorSettings:
                                    {
                                        // All 24 values are unboxed with the exact types
                                        // SetMonitorSettings stored: uint for the two masks, Int16
                                        // for the four temperature limits and ushort for the other
                                        // eighteen. Changing a type or key name on only one side
                                        // makes a cast throw, and the whole request is lost.
                                        uint errorDisabledMask = (uint)parameter["errorDisabledMask"];
                                        ushort durationFaultRecoveredState_min = (ushort)parameter["durationFaultRecoveredState_min"];

                                        ushort durationCouplingSlipFault_sec = (ushort)parameter["durationCouplingSlipFault_sec"];
                                        ushort durationCableFault_sec = (ushort)parameter["durationCableFault_sec"];
                                        Int16 lowerPcbTemperatureErrorLimit_degC = (Int16)parameter["lowerPcbTemperatureErrorLimit_degC"];
                                        Int16 upperPcbTemperatureErrorLimit_degC = (Int16)parameter["upperPcbTemperatureErrorLimit_degC"];
                                        Int16 lowerPcbTemperatureWarningLimit_degC = (Int16)parameter["lowerPcbTemperatureWarningLimit_degC"];
                                        Int16 upperPcbTemperatureWarningLimit_degC = (Int16)parameter["upperPcbTemperatureWarningLimit_degC"];
                                        ushort hysteresisPcbTemperatureRecovery_degC = (ushort)parameter["hysteresisPcbTemperatureRecovery_degC"];
                                        ushort durationEncoderFault_sec = (ushort)parameter["durationEncoderFault_sec"];

                                        ushort slipDetectionCycleMonitorLength = (ushort)parameter["slipDetectionCycleMonitorLength"];
                                        ushort slipDetectionCycleMonitorThreshold = (ushort)parameter["slipDetectionCycleMonitorThreshold"];
                                        ushort slipDetectionSpeedChangeFactor_prcnt = (ushort)parameter["slipDetectionSpeedChangeFactor_prcnt"];
                                        ushort slipDetectionSpeedChangePeriod_ms = (ushort)parameter["slipDetectionSpeedChangePeriod_ms"];
                                        ushort slipDetectionPeakDeterminationPeriod_ms = (ushort)parameter["slipDetectionPeakDeterminationPeriod_ms"];
                                        ushort slipDetectionLowerSpeedLimit_rpm = (ushort)parameter["slipDetectionLowerSpeedLimit_rpm"];

                                        ushort cableFaultDetectionCycleMonitorLength = (ushort)parameter["cableFaultDetectionCycleMonitorLength"];
                                        ushort cableFaultDetectionCycleMonitorThreshold = (ushort)parameter["cableFaultDetectionCycleMonitorThreshold"];
                                        ushort cableFaultDetectionLineDriverMaxCurrent_hmA = (ushort)parameter["cableFaultDetectionLineDriverMaxCurrent_hmA"];
                                        ushort cableFaultDetectionFaultSensitivityFactor_prcnt = (ushort)parameter["cableFaultDetectionFaultSensitivityFactor_prcnt"];

                                        uint warningDisabledMask = (uint)parameter["warningDisabledMask"];
                                        ushort upperCircularSpeedErrorLimit_rpm = (ushort)parameter["upperCircularSpeedErrorLimit_rpm"];

                                        ushort lowCurrentSensingResistor_mOhm = (ushort)parameter["lowCurrentSensingResistor_mOhm"];
                                        ushort highCurrentSensingResistor_mOhm = (ushort)parameter["highCurrentSensingResistor_mOhm"];

                                        _DeviceNotifications.SetNotification("Setting monitor settings ... ");
                                        // Arguments are passed positionally, in the same order as
                                        // the public SetMonitorSettings parameters.
                                        // _DeviceIo.SetMonitorSettings does the encoding, so no
                                        // byte array is built here.
                                        error = _DeviceIo.SetMonitorSettings(errorDisabledMask, durationFaultRecoveredState_min, durationCouplingSlipFault_sec, durationCableFault_sec, lowerPcbTemperatureErrorLimit_degC, upperPcbTemperatureErrorLimit_degC, lowerPcbTemperatureWarningLimit_degC, upperPcbTemperatureWarningLimit_degC, hysteresisPcbTemperatureRecovery_degC, durationEncoderFault_sec, slipDetectionCycleMonitorLength, slipDetectionCycleMonitorThreshold, slipDetectionSpeedChangeFactor_prcnt, slipDetectionSpeedChangePeriod_ms, slipDetectionPeakDeterminationPeriod_ms, slipDetectionLowerSpeedLimit_rpm, cableFaultDetectionCycleMonitorLength, cableFaultDetectionCycleMonitorThreshold, cableFaultDetectionLineDriverMaxCurrent_hmA, cableFaultDetectionFaultSensitivityFactor_prcnt, warningDisabledMask, upperCircularSpeedErrorLimit_rpm, lowCurrentSensingResistor_mOhm, highCurrentSensingResistor_mOhm);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.UploadFirmware:
                                    {
                                        // Only the path is passed on. _DeviceIo.UploadFirmware
                                        // runs on this worker, and every later request waits until
                                        // it returns.
                                        string firmwareFile = (string)parameter["firmwareFile"];

                                        // info holds "firmwareFile=" plus the path, as built by
                                        // UploadFirmware, so the progress message names the file.
                                        _DeviceNotifications.SetNotification("Uploading Firmware File " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.UploadFirmware(firmwareFile);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.QueryCableMonitorData:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryCableMonitorData);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting cable monitor data failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.ResetRecordedData:
                                    {
                                        // The uint code becomes 4 bytes. No originator gate is
                                        // applied on this path; the code is sent to the device as
                                        // given.
                                        byte[] originatorCodeBytes = BitConverter.GetBytes((uint)parameter["originatorCode"]);

                                        _DeviceNotifications.SetNotification("Resetting recorded data ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ResetRecordedData, originatorCodeBytes);
                                        // On success, nothing is appended to the "Resetting
                                        // recorded data ... " line.
                                        if (error != null) _DeviceNotifications.AppendNotification("Resetting recorded data failed (" + error + ")");
                                        break;
                                    }
                                    case DeviceControlRequest.ResetConfigurationToFactoryDefaults:
                                        _DeviceNotifications.SetNotification("Resetting configuration to factory defaults ... ");
                                        // The DeviceIoCommonRequest member name starts with a
                                        // lower-case r and must be referenced exactly as written.
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.resetConfigurationToFactoryDefaults);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    case DeviceControlRequest.SetPhasing:
                                    {
                                        // The Phasing value stored by SetPhasing is unboxed as
                                        // int, giving a 4-byte payload. info carries its member
                                        // name for the message.
                                        byte[] phasingBytes = BitConverter.GetBytes((int)parameter["phasing"]);

                                        _DeviceNotifications.SetNotification("Setting Phasing " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetPhasing, phasingBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetZGating:
                                    {
                                        // Same pattern as SetPhasing: the ZGating value is unboxed
                                        // as int and sent as 4 bytes.
                                        byte[] zGatingBytes = BitConverter.GetBytes((int)parameter["zGating"]);

                                        _DeviceNotifications.SetNotification("Setting Z-Gating " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetZGating, zGatingBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetZPolarity:
                                    {
                                        // Same pattern again: the ZPolarity value is unboxed as
                                        // int and sent as 4 bytes.
                                        byte[] zPolarityBytes = BitConverter.GetBytes((int)parameter["zPolarity"]);

                                        _DeviceNotifications.SetNotification("Setting Z-Polarity " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetZPolarity, zPolarityBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetPulsesPerRevolution:
                                    {
                                        // Unboxed as uint, matching SetPulsesPerRevolution's
                                        // UInt32 argument. Example: 1024 becomes the bytes 00 04
                                        // 00 00 on a little-endian machine.
                                        byte[] pulsesPerRevolutionBytes = BitConverter.GetBytes((uint)parameter["pulsesPerRevolution"]);

                                        _DeviceNotifications.SetNotification("Setting Pulses-Per-Revolution " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetPulsesPerRevolution, pulsesPerRevolutionBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetDeviceAttributes:
                                    {
                                        // Attribute: Abz Voltage
                                        List<byte> deviceAttributes1ByteList = new List<byte>();
                                        // A null attribute is sent as 0 (Undefined) and leaves it as it is.
                                        deviceAttributes1ByteList.AddRange(BitConverter.GetBytes((int)(parameter["abzVoltage"] ?? 0)));
                                        // Each attribute adds 4 bytes, in the order abzVoltage,
                                        // abzWiring, faultVoltage, then loadInputCalibration.
                                        deviceAttributes1ByteList.AddRange(BitConverter.GetBytes((int)(parameter["abzWiring"] ?? 0)));
                                        deviceAttributes1ByteList.AddRange(BitConverter.GetBytes((int)(parameter["faultVoltage"] ?? 0)));
                                        // This copy is taken now, so it holds only the first three
                                        // attributes (12 bytes). The first list then grows to 16
                                        // bytes with the fourth.
                                        List<byte> deviceAttributes2ByteList = new List<byte>(deviceAttributes1ByteList);
                                        deviceAttributes1ByteList.AddRange(BitConverter.GetBytes((int)(parameter["loadInputCalibration"] ?? 0)));

                                        _DeviceNotifications.SetNotification("Setting Device Attributes " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        // The 16-byte form is sent first. The 12-byte form follows
                                        // only when the first returned no error. The reported
                                        // outcome is that of the last call made.
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetDeviceAttributes, deviceAttributes1ByteList.ToArray());
                                        if (error == null) error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetDeviceAttributes, deviceAttributes2ByteList.ToArray());
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetLoadInputResistance:
                                    {
                                        // Unboxed as ushort, giving 2 bytes. Example: 500 becomes
                                        // F4 01 on a little-endian machine.
                                        byte[] loadInputResistanceBytes = BitConverter.GetBytes((ushort)parameter["loadInputResistance"]);

                                        _DeviceNotifications.SetNotification("Setting Load Input Resistance " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetLoadInputResistance, loadInputResistanceBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetLowerPcbTemperatureErrorLimit:
                                    {
                                        // Int16 gives 2 bytes in two's complement. Example: -20
                                        // becomes EC FF on a little-endian machine.
                                        byte[] lowerPcbTemperatureLimitBytes = BitConverter.GetBytes((Int16)parameter["lowerPcbTemperatureErrorLimit"]);

                                        _DeviceNotifications.SetNotification("Setting Lower PCB Temperature Error Limit " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetLowerPcbTemperatureErrorLimit, lowerPcbTemperatureLimitBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetUpperPcbTemperatureErrorLimit:
                                    {
                                        // The key has no _degC suffix, unlike the
                                        // SetMonitorSettings keys. It must match the key that
                                        // SetUpperPcbTemperatureErrorLimit stores.
                                        byte[] upperPcbTemperatureLimitBytes = BitConverter.GetBytes((Int16)parameter["upperPcbTemperatureErrorLimit"]);

                                        _DeviceNotifications.SetNotification("Setting Upper PCB Temperature Error Limit " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetUpperPcbTemperatureErrorLimit, upperPcbTemperatureLimitBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetLowerPcbTemperatureWarningLimit:
                                    {
                                        // Same 2-byte Int16 encoding as the error limits. The key
                                        // must match SetLowerPcbTemperatureWarningLimit's key.
                                        byte[] lowerPcbTemperatureLimitBytes = BitConverter.GetBytes((Int16)parameter["lowerPcbTemperatureWarningLimit"]);

                                        _DeviceNotifications.SetNotification("Setting Lower PCB Temperature Warning Limit " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetLowerPcbTemperatureWarningLimit, lowerPcbTemperatureLimitBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetUpperPcbTemperatureWarningLimit:
                                    {
                                        // Same 2-byte Int16 encoding. The key must match
                                        // SetUpperPcbTemperatureWarningLimit's key.
                                        byte[] upperPcbTemperatureLimitBytes = BitConverter.GetBytes((Int16)parameter["upperPcbTemperatureWarningLimit"]);

                                        _DeviceNotifications.SetNotification("Setting Upper PCB Temperature Warning Limit " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetUpperPcbTemperatureWarningLimit, upperPcbTemperatureLimitBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetUpperCircularSpeedErrorLimit:
                                    {
                                        // Unboxed as ushort, giving 2 bytes. Example: 3000 rpm
                                        // becomes B8 0B on a little-endian machine.
                                        byte[] upperCircularSpeedLimitBytes = BitConverter.GetBytes((ushort)parameter["upperCircularSpeedErrorLimit"]);

                                        _DeviceNotifications.SetNotification("Setting Upper Circular Speed Error Limit " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetUpperCircularSpeedErrorLimit, upperCircularSpeedLimitBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetModelNumber:
                                    {
                                        // Encoding.ASCII gives one byte per character and replaces
                                        // characters outside ASCII with '?'. A null string makes
                                        // GetBytes throw, and the catch drops the request. No
                                        // terminator or length prefix is added here.
                                        byte[] modelNumberBytes = Encoding.ASCII.GetBytes((string)parameter["modelNumber"]);

                                        _DeviceNotifications.SetNotification("Setting Model Number  ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetModelNumber, modelNumberBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.ClearEventLog:
                                    {
                                        // The clearing commands all follow the same pattern: a
                                        // progress line, then "failed (...)" or "succeeded"
                                        // appended.
                                        _DeviceNotifications.SetNotification("Clearing Event Log ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ClearEventLog);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.ClearSelfDiagnostics:
                                    {
                                        _DeviceNotifications.SetNotification("Clearing Self Diagnostics ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ClearSelfDiagnostics);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.ClearHistograms:
                                    {
                                        _DeviceNotifications.SetNotification("Clearing Histograms ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ClearHistograms);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetOrderNumber:
                                    {
                                        // Same ASCII conversion as the model number, with the same
                                        // handling of non-ASCII characters and null.
                                        byte[] orderNumberBytes = Encoding.ASCII.GetBytes((string)parameter["orderNumber"]);

                                        _DeviceNotifications.SetNotification("Setting Order Number ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetOrderNumber, orderNumberBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetDateCode:
                                    {
                                        // Same ASCII conversion again, for the date code text.
                                        byte[] dateCodeBytes = Encoding.ASCII.GetBytes((string)parameter["dateCode"]);

                                        _DeviceNotifications.SetNotification("Setting Date Code ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetDateCode, dateCodeBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetModelAttributes:
                                    {
                                        List<byte> modelAttributeByteList = new List<byte>();
                                        // The UInt16 stored by SetModelAttributes is unboxed as
                                        // UInt16, then widened to int, so the payload is 4 bytes
                                        // with the upper two set to zero. Example: 0x0102 gives 02
                                        // 01 00 00.
                                        modelAttributeByteList.AddRange(BitConverter.GetBytes((int)(UInt16)parameter["modelAttributes"]));

                                        _DeviceNotifications.SetNotification("Setting Model Attributes " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.SetModelAttributes, modelAttributeByteList.ToArray());
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.PresetZIndexLocation:
                                        _DeviceNotifications.SetNotification("Presetting Z-Index Location ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.PresetZIndexLocation);
                                        // The failure text is appended to the "Presetting Z-Index
                                        // Location ... " line. On success, nothing is appended.
                                        if (error != null) _DeviceNotifications.AppendNotification("Presetting encoder failed (" + error + ")");
                                        break;

                                    case DeviceControlRequest.ClearError:
                                    {
                                        // A 4-byte error code. info shows the same code as eight
                                        // hex digits.
                                        byte[] errorCodeBytes = BitConverter.GetBytes((uint)parameter["errorCode"]);

                                        _DeviceNotifications.SetNotification("Clearing errors " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ClearError, errorCodeBytes);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.AlterDisabledErrorMask:
                                    {
                                        List<byte> errorMaskByteList = new List<byte>();
                                        // The payload is 6 bytes: the 4-byte mask, then the 2-byte
                                        // mode. Example: mask 0x00000010 with mode 1 gives 10 00
                                        // 00 00 01 00.
                                        errorMaskByteList.AddRange(BitConverter.GetBytes((uint)parameter["errorMask"]));
                                        errorMaskByteList.AddRange(BitConverter.GetBytes((ushort)parameter["mode"]));

                                        _DeviceNotifications.SetNotification("Altering error disabled mask " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.AlterDisabledErrorMask, errorMaskByteList.ToArray());
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.AlterDisabledWarningMask:
                                    {
                                        List<byte> warningMaskByteList = new List<byte>();
                                        // Same 6-byte layout as the error-mask case, with the
                                        // warning mask in the first 4 bytes.
                                        warningMaskByteList.AddRange(BitConverter.GetBytes((uint)parameter["warningMask"]));
                                        warningMaskByteList.AddRange(BitConverter.GetBytes((ushort)parameter["mode"]));

                                        _DeviceNotifications.SetNotification("Altering warning disabled mask " + (info != null ? "(" + info + ")" : "") + " ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.AlterDisabledWarningMask, warningMaskByteList.ToArray());
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.SetDeviceConfiguration:
                                    {
                                        // The originator code is handed on as a number together
                                        // with the text. SendDeviceConfiguration does the
                                        // encoding, and no originator gate is applied on this
                                        // path.
                                        UInt32 originatorCode = (uint)parameter["originatorCode"];
                                        string configurationText = (string)parameter["configuration"];

                                        _DeviceNotifications.SetNotification("Setting device configuration ... ");
                                        error = _DeviceIo.SendDeviceConfiguration(originatorCode, configurationText);
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    }
                                    case DeviceControlRequest.QueryDeviceConfiguration:
                                        _DeviceNotifications.SetNotification("Inquiring device configuration ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryDeviceConfiguration);
                                        // "succeeded" reflects only the error result of
                                        // IssueCommonRequest.
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    case DeviceControlRequest.QueryFactoryDefaults:
                                        _DeviceNotifications.SetNotification("Inquiring factory defaults ... ");
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryFactoryDefaults);
                                        // As with the configuration query, "succeeded" reflects
                                        // only the error result of IssueCommonRequest.
                                        if (error != null) _DeviceNotifications.AppendNotification("failed (" + error + ")");
                                        else _DeviceNotifications.AppendNotification("succeeded");
                                        break;
                                    case DeviceControlRequest.QueryEventLog:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryEventLog);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting event log failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.QueryTotalEventLog:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.QueryTotalEventLog);
                                        if (error != null) _DeviceNotifications.AppendNotification("Requesting total event log failed (" + error + ")");
                                        break;
                                    case DeviceControlRequest.StartFactoryTest:
                                    {
                                        // Unboxed as UInt16, giving a 2-byte duration. The
                                        // factory-test and signal-test cases below post no
                                        // messages and ignore the returned error.
                                        byte[] durationSecBytes = BitConverter.GetBytes((UInt16)parameter["durationSec"]);

                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.StartFactoryTest, durationSecBytes);
                                        break;
                                    }
                                    case DeviceControlRequest.StopFactoryTest:
                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.StopFactoryTest);
                                        break;
                                    case DeviceControlRequest.ControlLedTest:
                                    {
                                        List<byte> param = new List<byte>();
                                        // Five UInt16 values give a 10-byte payload: testActive,
                                        // then led1 to led4.
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["testActive"]));
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["led1State"]));
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["led2State"]));
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["led3State"]));
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["led4State"]));

                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ControlLedTest, param.ToArray());
                                        break;
                                    }
                                    case DeviceControlRequest.ControlFaultSignalTest:
                                    {
                                        List<byte> param = new List<byte>();
                                        // Two UInt16 values give 4 bytes: signalOn first, then
                                        // signalVoltage.
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["signalOn"]));
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["signalVoltage"]));

                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ControlFaultSignalTest, param.ToArray());
                                        break;
                                    }
                                    case DeviceControlRequest.ControlAbzSignalTest:
                                    {
                                        List<byte> param = new List<byte>();
                                        // A single UInt16 gives a 2-byte payload.
                                        param.AddRange(BitConverter.GetBytes((UInt16)parameter["signalVoltage"]));

                                        error = _DeviceIo.IssueCommonRequest(DeviceIoCommonRequest.ControlAbzSignalTest, param.ToArray());
                                        break;
                                    }
                                    case DeviceControlRequest.SetHostTag:
                                    {
                                        UInt16 tag = (UInt16)parameter["tag"];
                                        // Handed straight to _DeviceIo. Nothing is reported for
                                        // this command.
                                        _DeviceIo.SetHostTag(tag);
                                        break;
                                    }
                                }
                                break;
                            case DeviceControlState.Disconnecting:
                                // Reached from DisconnectDevice or from the IsOpen check. The
                                // request dequeued on this pass is not handled.
                                _DeviceNotifications.SetNotification("Disconnecting device ... ");
                                _DeviceIo.Close();
                                // The result of Close is not checked, so "succeeded" is always
                                // appended.
                                _DeviceNotifications.AppendNotification("succeeded");

                                _DeviceControlState = DeviceControlState.Disconnected;

                                // From here on, only ConnectDevice or StopThread have an effect.
                                _DeviceNotifications.SetNotification("Device disconnected");
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The 25 ms pause limits the worker to at most about 40 passes per second when
                    // the queue is full, and stops an idle loop from spinning.
                    try { Thread.Sleep(25); }
                    catch (Exception) { }

                }
            }
            catch (Exception)
            {
            }

        }
        //------------------------------------------------------------------------------
        // END of DeviceControlThread
        //------------------------------------------------------------------------------






        //**************************************************************************
        // PUBLIC INTERFACE
        //**************************************************************************

        //------------------------------------------------------------------------------
        // PUBLIC - ConnectDevice
        //------------------------------------------------------------------------------
        public void ConnectDevice(string serialPort)
        {
            // Builds the only parameter the Disconnected state reads.
            Hashtable parameter = new Hashtable();
            parameter.Add("serialPort", serialPort);
 
            // This has an effect only if the worker is Disconnected when it takes the request.
            // Taken in any other state, the request is discarded.
            SetDeviceControlRequest(DeviceControlRequest.ConnectDevice, parameter);
        }
        //------------------------------------------------------------------------------
        // END of ConnectDevice
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - DisconnectDevice
        //------------------------------------------------------------------------------
        public void DisconnectDevice()
        {
            // Honoured only while Connected. The port is closed one pass after the request is
            // taken.
            SetDeviceControlRequest(DeviceControlRequest.DisconnectDevice);
        }
        //------------------------------------------------------------------------------
        // END of DisconnectDevice
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Device Information
        //------------------------------------------------------------------------------
        public void QueryDeviceInformation()
        {
            // No parameters and no info, so a second call before the worker takes the first is
            // merged into it.
            SetDeviceControlRequest(DeviceControlRequest.QueryDeviceInformation);
        }
        //------------------------------------------------------------------------------
        // END of Query Device Information
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query System Data
        //------------------------------------------------------------------------------
        public void QuerySystemData()
        {
            // Like every parameterless query, honoured only while Connected and merged with an
            // identical pending request.
            SetDeviceControlRequest(DeviceControlRequest.QuerySystemData);
        }
        //------------------------------------------------------------------------------
        // END of Query System Data
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Self Diagnostics
        //------------------------------------------------------------------------------
        public void QuerySelfDiagnostics()
        {
            // Failures show up as an appended notification. Success is silent.
            SetDeviceControlRequest(DeviceControlRequest.QuerySelfDiagnostics);
        }
        //------------------------------------------------------------------------------
        // END of Query Self Diagnostics
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Encoder Data
        //------------------------------------------------------------------------------
        public void QueryEncoderData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryEncoderData);
        }
        //------------------------------------------------------------------------------
        // END of Query Encoder Data
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Fault Handling
        //------------------------------------------------------------------------------
        public void QueryFaultHandling()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryFaultHandling);
        }
        //------------------------------------------------------------------------------
        // END of Query Fault Handling
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query PCB Temperature Data
        //------------------------------------------------------------------------------
        public void QueryPcbTemperature()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryPcbTemperature);
        }
        //------------------------------------------------------------------------------
        // END of Query PCB Temperature Data
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Recorded Data
        //------------------------------------------------------------------------------
        public void QueryRecordedData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryRecordedData);
        }
        //------------------------------------------------------------------------------
        // END of Query Recorded Data
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Slip Detection Data
        //------------------------------------------------------------------------------
        public void QuerySlipDetectionData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QuerySlipDetectionData);
        }
        //------------------------------------------------------------------------------
        // END of Query Slip Detection Data
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Motion Data
        //------------------------------------------------------------------------------
        public void QueryMotionData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryMotionData);
        }
        //------------------------------------------------------------------------------
        // END of Query Motion Data
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Histogram
        //------------------------------------------------------------------------------
        public void QueryHistogram(Allevex_Piq_Dio_DeviceData.HistogramType histogramType)
        {
            // The enum value is boxed. Duplicate detection compares it by member name, so repeated
            // requests for the same type are merged while different types queue separately.
            Hashtable parameter = new Hashtable();
            parameter.Add("histogramType", histogramType);

            SetDeviceControlRequest(DeviceControlRequest.QueryHistogram, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Query Histogram
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Diagram
        //------------------------------------------------------------------------------
        public void QueryDiagram(Allevex_Piq_Dio_DeviceData.DiagramType diagramType)
        {
            // Same pattern as QueryHistogram, with the DiagramType stored under "diagramType".
            Hashtable parameter = new Hashtable();
            parameter.Add("diagramType", diagramType);

            SetDeviceControlRequest(DeviceControlRequest.QueryDiagram, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Query Diagram
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Monitor Settings
        //------------------------------------------------------------------------------
        public void QueryMonitorSettings()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryMonitorSettings);
        }
        //------------------------------------------------------------------------------
        // END of Query Monitor Settings
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Query Service Data
        //------------------------------------------------------------------------------
        public void QueryServiceData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryServiceData);
        }
        //------------------------------------------------------------------------------
        // END of Query Service Data
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Factory Test Data
        //------------------------------------------------------------------------------
        public void QueryFactoryTestData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryFactoryTestData);
        }
        //------------------------------------------------------------------------------
        // END of Query Factory Test Data
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Start Factory Test
        //------------------------------------------------------------------------------
        public void StartFactoryTest(UInt16 durationSec)
        {
            // Stored as UInt16, the type the worker unboxes.
            Hashtable parameter = new Hashtable();
            parameter.Add("durationSec", durationSec);

            SetDeviceControlRequest(DeviceControlRequest.StartFactoryTest, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Start Factory Test
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Stop Factory Test
        //------------------------------------------------------------------------------
        public void StopFactoryTest()
        {
            SetDeviceControlRequest(DeviceControlRequest.StopFactoryTest);
        }
        //------------------------------------------------------------------------------
        // END of Stop Factory Test
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Control Led Test
        //------------------------------------------------------------------------------
        public void ControlLedTest(UInt16 testActive, UInt16 ledState)
        {
            // This overload gives all four LEDs the same state. The worker sends the same 10-byte
            // payload as the five-argument overload.
            Hashtable parameter = new Hashtable();
            parameter.Add("testActive", testActive);
            parameter.Add("led1State", ledState);
            parameter.Add("led2State", ledState);
            parameter.Add("led3State", ledState);
            parameter.Add("led4State", ledState);
            SetDeviceControlRequest(DeviceControlRequest.ControlLedTest, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Control Led Test
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Control Led Test
        //------------------------------------------------------------------------------
        public void ControlLedTest(UInt16 testActive, UInt16 led1State, UInt16 led2State, UInt16 led3State, UInt16 led4State)
        {
            // Keys and UInt16 types must match the ControlLedTest case in the worker.
            Hashtable parameter = new Hashtable();
            parameter.Add("testActive", testActive);
            parameter.Add("led1State", led1State);
            parameter.Add("led2State", led2State);
            parameter.Add("led3State", led3State);
            parameter.Add("led4State", led4State);
            SetDeviceControlRequest(DeviceControlRequest.ControlLedTest, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Control Led Test
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - ControlFaultSignalTest
        //------------------------------------------------------------------------------
        public void ControlFaultSignalTest(UInt16 signalOn, UInt16 signalVoltage)
        {
            // Both values are stored as UInt16 for the 4-byte payload.
            Hashtable parameter = new Hashtable();
            parameter.Add("signalOn", signalOn);
            parameter.Add("signalVoltage", signalVoltage);
            SetDeviceControlRequest(DeviceControlRequest.ControlFaultSignalTest, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Set ControlFaultSignalTest
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - ControlAbzSignalTest
        //------------------------------------------------------------------------------
        public void ControlAbzSignalTest(UInt16 signalVoltage)
        {
            // The key "signalVoltage" is also used by ControlFaultSignalTest. The two requests are
            // still kept apart because the command differs.
            Hashtable parameter = new Hashtable();
            parameter.Add("signalVoltage", signalVoltage);
            SetDeviceControlRequest(DeviceControlRequest.ControlAbzSignalTest, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Set ControlAbzSignalTest
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC - Set Monitor Settings
        //------------------------------------------------------------------------------
        public void SetMonitorSettings(
            uint errorDisabledMask,
            ushort durationFaultRecoveredState_min,
            ushort durationCouplingSlipFault_sec,
            ushort durationCableFault_sec,

            Int16 lowerPcbTemperatureErrorLimit_degC,
            Int16 upperPcbTemperatureErrorLimit_degC,
            Int16 lowerPcbTemperatureWarningLimit_degC,
            Int16 upperPcbTemperatureWarningLimit_degC,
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

            UInt16 lowCurrentSensingResistor_mOhm,
            UInt16 highCurrentSensingResistor_mOhm
        )
        {
            // Every key and type here must match the unboxing in the SetMonitorSettings case of
            // DeviceControlThread. No info is passed, so two calls with the same 24 values before
            // the worker runs are merged.
            Hashtable parameter = new Hashtable();

            parameter.Add("errorDisabledMask", errorDisabledMask);
            parameter.Add("durationFaultRecoveredState_min", durationFaultRecoveredState_min);
            parameter.Add("durationCouplingSlipFault_sec", durationCouplingSlipFault_sec);
            parameter.Add("durationCableFault_sec", durationCableFault_sec);

            parameter.Add("lowerPcbTemperatureErrorLimit_degC", lowerPcbTemperatureErrorLimit_degC);
            parameter.Add("upperPcbTemperatureErrorLimit_degC", upperPcbTemperatureErrorLimit_degC);
            parameter.Add("lowerPcbTemperatureWarningLimit_degC", lowerPcbTemperatureWarningLimit_degC);
            parameter.Add("upperPcbTemperatureWarningLimit_degC", upperPcbTemperatureWarningLimit_degC);
            parameter.Add("hysteresisPcbTemperatureRecovery_degC", hysteresisPcbTemperatureRecovery_degC);
            parameter.Add("durationEncoderFault_sec", durationEncoderFault_sec);

            parameter.Add("slipDetectionCycleMonitorLength", slipDetectionCycleMonitorLength);
            parameter.Add("slipDetectionCycleMonitorThreshold", slipDetectionCycleMonitorThreshold);
            parameter.Add("slipDetectionSpeedChangeFactor_prcnt", slipDetectionSpeedChangeFactor_prcnt);
            parameter.Add("slipDetectionSpeedChangePeriod_ms", slipDetectionSpeedChangePeriod_ms);
            parameter.Add("slipDetectionPeakDeterminationPeriod_ms", slipDetectionPeakDeterminationPeriod_ms);
            parameter.Add("slipDetectionLowerSpeedLimit_rpm", slipDetectionLowerSpeedLimit_rpm);

            parameter.Add("cableFaultDetectionCycleMonitorLength", cableFaultDetectionCycleMonitorLength);
            parameter.Add("cableFaultDetectionCycleMonitorThreshold", cableFaultDetectionCycleMonitorThreshold);
            parameter.Add("cableFaultDetectionLineDriverMaxCurrent_hmA", cableFaultDetectionLineDriverMaxCurrent_hmA);
            parameter.Add("cableFaultDetectionFaultSensitivityFactor_prcnt", cableFaultDetectionFaultSensitivityFactor_prcnt);

            parameter.Add("warningDisabledMask", warningDisabledMask);
            parameter.Add("upperCircularSpeedErrorLimit_rpm", upperCircularSpeedErrorLimit_rpm);

            parameter.Add("lowCurrentSensingResistor_mOhm", lowCurrentSensingResistor_mOhm);
            parameter.Add("highCurrentSensingResistor_mOhm", highCurrentSensingResistor_mOhm);

            SetDeviceControlRequest(DeviceControlRequest.SetMonitorSettings, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Set Monitor Settings
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Upload Firmware
        //------------------------------------------------------------------------------
        public void UploadFirmware(string firmwareFile)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("firmwareFile", firmwareFile);

            // info puts the path into the progress message. Because info also takes part in
            // duplicate detection, the same path requested twice while the first is still queued
            // is queued once.
            string subInfo = "firmwareFile=" + firmwareFile;

            SetDeviceControlRequest(DeviceControlRequest.UploadFirmware, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Upload Firmware
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Cable Monitor Data
        //------------------------------------------------------------------------------
        public void QueryCableMonitorData()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryCableMonitorData);
        }
        //------------------------------------------------------------------------------
        // END of Query Cable Monitor Data
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Event Log
        //------------------------------------------------------------------------------
        public void QueryEventLog()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryEventLog);
        }
        //------------------------------------------------------------------------------
        // END of Query Event Log
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Total Event Log
        //------------------------------------------------------------------------------
        public void QueryTotalEventLog()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryTotalEventLog);
        }
        //------------------------------------------------------------------------------
        // END of Query Total Event Log
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Reset Configuration To Factory Defaults
        //------------------------------------------------------------------------------
        public void ResetConfigurationToFactoryDefaults()
        {
            SetDeviceControlRequest(DeviceControlRequest.ResetConfigurationToFactoryDefaults);
        }
        //------------------------------------------------------------------------------
        // END of Reset Configuration To Factory Defaults
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC - Reboot device
        //------------------------------------------------------------------------------
        public void RebootDevice()
        {
            SetDeviceControlRequest(DeviceControlRequest.RebootDevice);
        }
        //------------------------------------------------------------------------------
        // END of Reboot device
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Reset Recorded Data
        //------------------------------------------------------------------------------
        public void ResetRecordedData(uint originatorCode)
        {
            Hashtable parameter = new Hashtable();
            // No originator check is made here; the worker sends the code as 4 bytes.
            parameter.Add("originatorCode", originatorCode);

            SetDeviceControlRequest(DeviceControlRequest.ResetRecordedData, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Reset Recorded Data
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Set Phasing
        //------------------------------------------------------------------------------
        public void SetPhasing(Allevex_Piq_Dio_DeviceData.Phasing phasing)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("phasing", phasing);

            // ToString gives the enum member name, which appears in the progress message and in
            // duplicate detection.
            string subInfo = "phasing=" + phasing.ToString();

            SetDeviceControlRequest(DeviceControlRequest.SetPhasing, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Phasing
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Z-Gating
        //------------------------------------------------------------------------------
        public void SetZGating(Allevex_Piq_Dio_DeviceData.ZGating zGating)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("zGating", zGating);

            // As with phasing, the member name goes into info.
            string subInfo = "zGating=" + zGating.ToString();

            SetDeviceControlRequest(DeviceControlRequest.SetZGating, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Z-Gating
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Z-Polarity
        //------------------------------------------------------------------------------
        public void SetZPolarity(Allevex_Piq_Dio_DeviceData.ZPolarity zPolarity)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("zPolarity", zPolarity);

            // As with phasing, the member name goes into info.
            string subInfo = "zPolarity=" + zPolarity.ToString();

            SetDeviceControlRequest(DeviceControlRequest.SetZPolarity, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Z-Polarity
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC - Set Pulses Per Revolution
        //------------------------------------------------------------------------------
        public void SetPulsesPerRevolution(UInt32 pulsesPerRevolution)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("pulsesPerRevolution", pulsesPerRevolution);

            // Example: 2048 gives info "pulsesPerRevolution=2048".
            string subInfo = "pulsesPerRevolution=" + pulsesPerRevolution.ToString();

            SetDeviceControlRequest(DeviceControlRequest.SetPulsesPerRevolution, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Pulses Per Revolution
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Device Attributes
        //------------------------------------------------------------------------------
        public void SetDeviceAttributes(
                                        Allevex_Piq_Dio_DeviceData.AbzVoltage? abzVoltage,
                                        Allevex_Piq_Dio_DeviceData.AbzWiring? abzWiring,
                                        Allevex_Piq_Dio_DeviceData.FaultVoltage? faultVoltage,
                                        Allevex_Piq_Dio_DeviceData.LoadInputCalibration? loadInputCalibration
                                        )
        {
            // Unset attributes become null entries. AreHashTablesEqual never finds such tables
            // equal, so these requests are not merged.
            Hashtable parameter = new Hashtable();
            parameter.Add("abzVoltage", abzVoltage);
            parameter.Add("abzWiring", abzWiring);
            parameter.Add("faultVoltage", faultVoltage);
            parameter.Add("loadInputCalibration", loadInputCalibration);

            // Builds info as name=value pairs joined by '/', skipping attributes equal to
            // Undefined. Example: with abzWiring Undefined and the other three set, info reads
            // "abzVoltage=.../faultVoltage=.../loadInputCalibration=...".
            string subInfo = "";
            if (abzVoltage != Allevex_Piq_Dio_DeviceData.AbzVoltage.Undefined) subInfo += (subInfo.Length > 0 ? "/" : "") + "abzVoltage=" + abzVoltage.ToString();
            if (abzWiring != Allevex_Piq_Dio_DeviceData.AbzWiring.Undefined) subInfo += (subInfo.Length > 0 ? "/" : "") + "abzWiring=" + abzWiring.ToString();
            if (faultVoltage != Allevex_Piq_Dio_DeviceData.FaultVoltage.Undefined) subInfo += (subInfo.Length > 0 ? "/" : "") + "faultVoltage=" + faultVoltage.ToString();
            if (loadInputCalibration != Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Undefined) subInfo += (subInfo.Length > 0 ? "/" : "") + "loadInputCalibration=" + loadInputCalibration.ToString();

            SetDeviceControlRequest(DeviceControlRequest.SetDeviceAttributes, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Device Attributes
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set LoadInputResistance
        //------------------------------------------------------------------------------
        public void SetLoadInputResistance(UInt16 loadInputResistance)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("loadInputResistance", loadInputResistance);

            // Example: 500 gives info "loadInputResistance=500 Ohm".
            string subInfo = "loadInputResistance=" + loadInputResistance.ToString() + " Ohm";

            SetDeviceControlRequest(DeviceControlRequest.SetLoadInputResistance, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set LoadInputResistance
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Lower PCB Temperature Error Limit
        //------------------------------------------------------------------------------
        public void SetLowerPcbTemperatureErrorLimit(Int16 lowerPcbTemperatureErrorLimit_degC)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("lowerPcbTemperatureErrorLimit", lowerPcbTemperatureErrorLimit_degC);

            // Example: -5 gives info "lowerPcbTemperatureErrorLimit=-5°C".
            string subInfo = "lowerPcbTemperatureErrorLimit=" + lowerPcbTemperatureErrorLimit_degC.ToString() + "°C";

            SetDeviceControlRequest(DeviceControlRequest.SetLowerPcbTemperatureErrorLimit, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Set Lower PCB Temperature Error Limit
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Set Upper PCB Temperature Limit
        //------------------------------------------------------------------------------
        public void SetUpperPcbTemperatureErrorLimit(Int16 upperPcbTemperatureErrorLimit_degC)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("upperPcbTemperatureErrorLimit", upperPcbTemperatureErrorLimit_degC);

            // The key and the Int16 type must match the worker's SetUpperPcbTemperatureErrorLimit
            // case.
            string subInfo = "upperPcbTemperatureErrorLimit=" + upperPcbTemperatureErrorLimit_degC.ToString() + "°C";

            SetDeviceControlRequest(DeviceControlRequest.SetUpperPcbTemperatureErrorLimit, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Upper PCB Temperature Error Limit
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Lower PCB Temperature Warning Limit
        //------------------------------------------------------------------------------
        public void SetLowerPcbTemperatureWarningLimit(Int16 lowerPcbTemperatureWarningLimit_degC)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("lowerPcbTemperatureWarningLimit", lowerPcbTemperatureWarningLimit_degC);

            // The key and the Int16 type must match the worker's
            // SetLowerPcbTemperatureWarningLimit case.
            string subInfo = "lowerPcbTemperatureWarningLimit=" + lowerPcbTemperatureWarningLimit_degC.ToString() + "°C";

            SetDeviceControlRequest(DeviceControlRequest.SetLowerPcbTemperatureWarningLimit, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Set Lower PCB Temperature Warning Limit
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Set Upper PCB Temperature Warning Limit
        //------------------------------------------------------------------------------
        public void SetUpperPcbTemperatureWarningLimit(Int16 upperPcbTemperatureWarningLimit_degC)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("upperPcbTemperatureWarningLimit", upperPcbTemperatureWarningLimit_degC);

            // The key and the Int16 type must match the worker's
            // SetUpperPcbTemperatureWarningLimit case.
            string subInfo = "upperPcbTemperatureWarningLimit=" + upperPcbTemperatureWarningLimit_degC.ToString() + "°C";

            SetDeviceControlRequest(DeviceControlRequest.SetUpperPcbTemperatureWarningLimit, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Upper PCB Temperature Warning Limit
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Upper Circular Speed Error Limit
        //------------------------------------------------------------------------------
        public void SetUpperCircularSpeedErrorLimit(UInt16 upperCircularSpeedErrorLimit_rpm)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("upperCircularSpeedErrorLimit", upperCircularSpeedErrorLimit_rpm);

            // Example: 3000 gives info "upperCircularSpeedErrorLimit=3000 RPM".
            string subInfo = "upperCircularSpeedErrorLimit=" + upperCircularSpeedErrorLimit_rpm.ToString() + " RPM";
            SetDeviceControlRequest(DeviceControlRequest.SetUpperCircularSpeedErrorLimit, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Set Upper Circular Speed Limit
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Model Number
        //------------------------------------------------------------------------------
        public void SetModelNumber(uint originatorCode, string modelNumber)
        {
            // Only the factory and development originator codes queue the request. Any other code
            // returns silently, and the code itself is never sent to the device.
            if ((originatorCode == _OriginatorCodeDevelopment) || (originatorCode == _OriginatorCodeFactory))
            {
                Hashtable parameter = new Hashtable();
                parameter.Add("modelNumber", modelNumber);

                SetDeviceControlRequest(DeviceControlRequest.SetModelNumber, parameter);
            }
        }
        //------------------------------------------------------------------------------
        // END of Set Model Number
        //------------------------------------------------------------------------------




        //------------------------------------------------------------------------------
        // PUBLIC - Set Order Number
        //------------------------------------------------------------------------------
        public void SetOrderNumber(uint originatorCode, string orderNumber)
        {
            // Same originator gate as SetModelNumber. A rejected call queues nothing and gives no
            // sign.
            if ((originatorCode == _OriginatorCodeDevelopment) || (originatorCode == _OriginatorCodeFactory))
            {
                Hashtable parameter = new Hashtable();
                parameter.Add("orderNumber", orderNumber);

                SetDeviceControlRequest(DeviceControlRequest.SetOrderNumber, parameter);
            }
        }
        //------------------------------------------------------------------------------
        // END of Set Order Number
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Date Code
        //------------------------------------------------------------------------------
        public void SetDateCode(uint originatorCode, string dateCode)
        {
            // Same originator gate as SetModelNumber.
            if ((originatorCode == _OriginatorCodeDevelopment) || (originatorCode == _OriginatorCodeFactory))
            {
                Hashtable parameter = new Hashtable();
                parameter.Add("dateCode", dateCode);

                SetDeviceControlRequest(DeviceControlRequest.SetDateCode, parameter);
            }
        }
        //------------------------------------------------------------------------------
        // END of Set Date Code
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Set Model Attributes
        //------------------------------------------------------------------------------
        public void SetModelAttributes(uint originatorCode, UInt16 modelAttributes)
        {
            // Same originator gate. The UInt16 is widened to 4 bytes by the worker.
            if ((originatorCode == _OriginatorCodeDevelopment) || (originatorCode == _OriginatorCodeFactory))
            {
                Hashtable parameter = new Hashtable();
                parameter.Add("modelAttributes", modelAttributes);
                SetDeviceControlRequest(DeviceControlRequest.SetModelAttributes, parameter);
            }
        }
        //------------------------------------------------------------------------------
        // END of Set Model Attributes
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Preset Z Index Location
        //------------------------------------------------------------------------------
        public void PresetZIndexLocation()
        {
            // Parameterless, so repeated calls before the worker runs are merged.
            SetDeviceControlRequest(DeviceControlRequest.PresetZIndexLocation);
        }
        //------------------------------------------------------------------------------
        // END of Preset Z Index Location
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Clear Event Log
        //------------------------------------------------------------------------------
        public void ClearEventLog()
        {
            SetDeviceControlRequest(DeviceControlRequest.ClearEventLog);
        }
        //------------------------------------------------------------------------------
        // END of Clear Event Log
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Clear Self Diagnostics
        //------------------------------------------------------------------------------
        public void ClearSelfDiagnostics()
        {
            SetDeviceControlRequest(DeviceControlRequest.ClearSelfDiagnostics);
        }
        //------------------------------------------------------------------------------
        // END of Clear Self Diagnostics
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Clear Histograms
        //------------------------------------------------------------------------------

        public void ClearHistograms()
        {
            SetDeviceControlRequest(DeviceControlRequest.ClearHistograms);
        }
        //------------------------------------------------------------------------------
        // END of Clear Histograms
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC - Clear Error
        //------------------------------------------------------------------------------
        public void ClearError(uint errorCode)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("errorCode", errorCode);

            // Example: errorCode 26 gives "errorCode=[0000001A]".
            string subInfo = "errorCode=[" + errorCode.ToString("X8") + "]";

            SetDeviceControlRequest(DeviceControlRequest.ClearError, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Clear Error
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Alter Disabled Error Mask
        //------------------------------------------------------------------------------
        public void AlterDisabledErrorMask(uint errorMask, UInt16 mode)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("errorMask", errorMask);
            parameter.Add("mode", mode);

            // Modes 0, 1 and 2 are named in info. Any other value is still queued and sent
            // unchanged, labelled with the literal UNKDEFINED.
            string subInfo = "errorMask=[" + errorMask.ToString("X8") + "], mode=";
            switch (mode)
            {
                case 0: subInfo += "ENABLE"; break;
                case 1: subInfo += "DISABLE"; break;
                case 2: subInfo += "TOGGLE"; break;
                default: subInfo += "UNKDEFINED"; break;
            }

            SetDeviceControlRequest(DeviceControlRequest.AlterDisabledErrorMask, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Alter Disabled Error Mask
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        // PUBLIC - Alter Disabled Warning Mask
        //------------------------------------------------------------------------------
        public void AlterDisabledWarningMask(uint warningMask, UInt16 mode)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("warningMask", warningMask);
            parameter.Add("mode", mode);

            // Same labelling as AlterDisabledErrorMask, except the literal reads MODE= in upper
            // case.
            string subInfo = "warningMask=[" + warningMask.ToString("X8") + "], MODE=";
            switch (mode)
            {
                case 0: subInfo += "ENABLE"; break;
                case 1: subInfo += "DISABLE"; break;
                case 2: subInfo += "TOGGLE"; break;
                default: subInfo += "UNKDEFINED"; break;
            }

            SetDeviceControlRequest(DeviceControlRequest.AlterDisabledWarningMask, parameter, subInfo);
        }
        //------------------------------------------------------------------------------
        // END of Alter Disabled Warning Mask
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - Set Device Configuration
        //------------------------------------------------------------------------------
        public void SetDeviceConfiguration(uint originatorCode, string configuration)
        {
            // No originator gate here. The code and the text go to the worker together.
            Hashtable parameter = new Hashtable();
            parameter.Add("originatorCode", originatorCode);
            parameter.Add("configuration", configuration);

            SetDeviceControlRequest(DeviceControlRequest.SetDeviceConfiguration, parameter);
        }
        //------------------------------------------------------------------------------
        // END of Set Device Configuration
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Device Configuration
        //------------------------------------------------------------------------------
        public void QueryDeviceConfiguration()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryDeviceConfiguration);
        }
        //------------------------------------------------------------------------------
        // END of Query Device Configuration
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - Query Factory Defaults
        //------------------------------------------------------------------------------
        public void QueryFactoryDefaults()
        {
            SetDeviceControlRequest(DeviceControlRequest.QueryFactoryDefaults);
        }
        //------------------------------------------------------------------------------
        // END of Query Factory Defaults
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // PUBLIC - SetHostTag
        //------------------------------------------------------------------------------
        public void SetHostTag(UInt16 tag)
        {
            Hashtable parameter = new Hashtable();
            parameter.Add("tag", tag);
            // The worker passes the tag to _DeviceIo.SetHostTag while Connected and reports
            // nothing.
            SetDeviceControlRequest(DeviceControlRequest.SetHostTag, parameter);
        }
        //------------------------------------------------------------------------------
        // END of SetHostTag
        //------------------------------------------------------------------------------



        //------------------------------------------------------------------------------
        // PUBLIC - Get Control State
        //------------------------------------------------------------------------------
        public DeviceControlState GetControlState()
        {
            //Lock structure
            _DataAccessMutex.WaitOne();

            // A snapshot taken under the same mutex as the queue. The worker may change the state
            // on its next pass, right after this returns.
            DeviceControlState result = _DeviceControlState;

            //Unlock
            _DataAccessMutex.ReleaseMutex();

            return result;
        }
        //------------------------------------------------------------------------------
        // END of Get Control State
        //------------------------------------------------------------------------------


        //------------------------------------------------------------------------------
        // PUBLIC - SetUniqueThreadAccess
        //------------------------------------------------------------------------------
        public void SetUniqueThreadAccess(bool enable)
        {
            //Lock structure
            _DataAccessMutex.WaitOne();

            // Claims exclusive access only if no thread holds it. A second thread's enable is
            // ignored, and the caller gets no sign of that.
            if (enable)
            {
                // Example: thread 5 enables and becomes owner. Thread 7 enabling changes nothing,
                // and its requests other than StopThread are discarded until thread 5 calls
                // SetUniqueThreadAccess(false).
                if (_ThreadLock == 0) _ThreadLock = Thread.CurrentThread.ManagedThreadId;
            }
            else
            {
                // Only the owner can release. Calls are not counted, so one disable ends exclusive
                // access however many enables the owner made.
                if (_ThreadLock == Thread.CurrentThread.ManagedThreadId) _ThreadLock = 0;
            }

            //Unlock
            _DataAccessMutex.ReleaseMutex();
        }
        //------------------------------------------------------------------------------
        // END of SetUniqueThreadAccess
        //------------------------------------------------------------------------------

    }
    //------------------------------------------------------------------------------
    // END of Allevex_Piq_Dio_DeviceControl
    //------------------------------------------------------------------------------

}
