/*
 * Starts EncoderDevice.exe under mono behind a socat pseudo terminal whose link sits in a fresh
 * temp folder, then builds the device library's data, io, notification and control objects on it
 * and connects the control to that link. The constructor keeps a fixed order: folder, device
 * process, io over the data, control over io and notifications, then a wait for Disconnected
 * before ConnectDevice. Read pairs a query with a getter and waits for the group's timestamp field
 * to change; Service and TotalEventLog use it. Dispose undoes the steps: disconnect if connected,
 * close control and io, kill socat, delete the folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using DalreNex;

namespace ServiceTool.Tests
{
    /// <summary>
    /// One device stand-in joined to a pseudo terminal by socat, and the device library built as
    /// the tool builds it (data, io, notifications, control), connected to it.
    /// </summary>
    public sealed class DeviceLink : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives 32 hex digits with no hyphens, so each instance gets its own
        /// folder and its own port link inside it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "encoder-" + Guid.NewGuid().ToString("N"));
        public readonly string Port;
        public Process Socat;
        /// <summary>
        /// A NumberFormatInfo made with new is culture-independent, so the data layer formats
        /// numbers the same whatever the machine's culture.
        /// </summary>
        public Allevex_Piq_Dio_DeviceData Data = new Allevex_Piq_Dio_DeviceData(new NumberFormatInfo());
        public Allevex_Piq_Dio_DeviceIo Io;
        public Allevex_Piq_Dio_DeviceNotifications Notifications = new Allevex_Piq_Dio_DeviceNotifications();
        public Allevex_Piq_Dio_DeviceControl Control;

        public DeviceLink(string deviceArguments = "")
        {
            Directory.CreateDirectory(Folder);
            Port = Path.Combine(Folder, "ttyENC");
            Socat = StartDevice(Port, deviceArguments);
            Io = new Allevex_Piq_Dio_DeviceIo(Data);
            Control = new Allevex_Piq_Dio_DeviceControl(Io, Notifications);
            // The control thread's first pass only reports the disconnected state.
            Until(() => Control.GetControlState() == DeviceControlState.Disconnected);
            Control.ConnectDevice(Port);
            // On timeout the notifications are joined with " / " into the new exception's message,
            // so a failed connect shows what the control thread reported.
            try { Until(() => Control.GetControlState() == DeviceControlState.Connected); }
            catch (TimeoutException) { throw new TimeoutException(string.Join(" / ", Notifications.GetNotifications())); }
        }

        public static Process StartDevice(string port, string deviceArguments)
        {
            string device = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EncoderDevice.exe");
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " EXEC:\"mono " + device + " " + deviceArguments + "\"") { UseShellExecute = false });
            Until(() => File.Exists(port));
            return socat;
        }

        public static void Until(Func<bool> condition, int timeoutMs = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) throw new TimeoutException("condition not reached");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Sends the query and waits until the group it fills has a new time stamp.
        /// </summary>
        public T Read<T>(Action query, Func<T> get)
        {
            // The stamp is taken before the query, so a reply that lands at once still counts; a
            // reply that leaves the stamp unchanged ends in a timeout after 8 s.
            int before = Stamp(get());
            query();
            Until(() => Stamp(get()) != before);
            return get();
        }

        static int Stamp(object group)
        {
            return (int)group.GetType().GetField("timestamp").GetValue(group);
        }

        public Allevex_Piq_Dio_DeviceData.ServiceData Service()
        {
            Allevex_Piq_Dio_DeviceData.ServiceData serviceData = null;
            return Read(Control.QueryServiceData, () => { Data.GetServiceData(ref serviceData); return serviceData; });
        }

        public Allevex_Piq_Dio_DeviceData.TotalEventLog TotalEventLog()
        {
            Allevex_Piq_Dio_DeviceData.TotalEventLog eventLog = null;
            return Read(Control.QueryTotalEventLog, () => { Data.GetTotalEventLog(ref eventLog); return eventLog; });
        }

        public void Dispose()
        {
            if (Control.GetControlState() == DeviceControlState.Connected)
            {
                Control.DisconnectDevice();
                Until(() => Control.GetControlState() == DeviceControlState.Disconnected);
            }
            Control.Close();
            Io.Close();
            try { Socat.Kill(); Socat.WaitForExit(2000); } catch { }
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}
