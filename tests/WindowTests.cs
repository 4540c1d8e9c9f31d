/*
 * xUnit tests that drive the tool's main window end to end: each test hands Window.Run a list of
 * steps, which starts the device program at the class fixture's port, opens the form on an STA
 * thread and afterwards closes both. Most steps connect through the window, act on a tab, dialog
 * or control, then poll a label or the service data that the tool's own control thread keeps in
 * BelvoTec_Application. That control and data are static, so all tests share them, while each test
 * instance has its own temp folder for files. The helpers at the end read grid states and pixel
 * colours and build configuration hex.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Allevex_CsToolBox;
using BelvoTec;
using DalreNex;
using Xunit;
using static DalreNex.Allevex_Piq_Dio_DeviceData;

namespace ServiceTool.Tests
{
    /// <summary>
    /// The tool's window, as BelvoTec_Application joins it, against the device stand-in.
    /// </summary>
    public class WindowTests : IClassFixture<WindowFixture>, IDisposable
    {
        /// <summary>
        /// xUnit makes one WindowFixture for the whole class and passes the same instance to every
        /// test, so all tests use one port path.
        /// </summary>
        readonly WindowFixture _Fixture;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test writes its files to its
        /// own folder.
        /// </summary>
        readonly string _Folder = Path.Combine(Path.GetTempPath(), "window-" + Guid.NewGuid().ToString("N"));

        public WindowTests(WindowFixture fixture)
        {
            _Fixture = fixture;
            Directory.CreateDirectory(_Folder);
        }

        public void Dispose()
        {
            // The recursive delete swallows errors, so a file still held open cannot fail a test
            // that has already passed.
            try { Directory.Delete(_Folder, true); } catch { }
        }

        // ---------------------------------------------------------------- start and dialogs

        [Fact]
        public void Opens_WithItsSixTabs_AndListsTheDevicePort()
        {
            // Runs without connecting: the port shows in the interface list only because Run links
            // the device there before the window opens.
            Window.Run(_Fixture, window =>
            {
                TabControl tabs = window.Get<TabControl>("tabControl_MainForm");
                Assert.Equal(new[] { "Device Info", "Fault Monitoring", "Event Log", "Device Configuration", "Miscellaneous", "Web Resources" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.Contains(window.Port, window.Get<ComboBox>("combobox_Interface").Items.Cast<string>());
                Assert.Equal("CONNECT DEVICE", window.Text("button_ConnectDevice"));
            });
        }

        [Fact]
        public void Connect_FillsDeviceInfoFromTheDevice()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                // Connect has already waited for this label to leave "-", so the device-info
                // values below can be checked at once.
                Assert.Equal("SE-1024-HTL", window.Text("label_TabDeviceInfo_DeviceCharasteristics_ModelNumber"));
                Assert.Equal("2.1.0.0 (r1042)", window.Text("label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version"));
                Assert.Equal("[5A3C]", window.Text("label_TabDeviceInfo_FirmwareCharasteristics_Checksum"));
                // The Fahrenheit value follows from the Celsius one: 25.3 × 9 / 5 + 32 = 77.54,
                // shown with one decimal as +77.5.
                Assert.Equal("+25.3 °C / +77.5 °F", window.Text("label_TabDeviceInfo_SystemData_CurrentTemperature"));
                Assert.Equal("12", window.Text("label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots"));
                Assert.Equal("ERROR", window.Text("label_TabDeviceInfo_CableFaultAnnunciator"));
                Assert.Equal("RECOVERED", window.Text("label_TabDeviceInfo_TemperatureFaultAnnunciator"));
                Assert.True(window.Get<Label>("label_TabDeviceInfo_DeviceCharasteristics_ModelNumber").Enabled);
            });
        }

        [Fact]
        public void DeviceConfigurationDialog_SendsTheChanges()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Device Configuration");
                // The handler is registered before the click because the dialog opens modally
                // inside Click; the timer only ticks inside that modal loop, and a handler
                // registered after the click would run only once the dialog had closed.
                Window.WhenShown<Allevex_Piq_St_DeviceConfigurationForm>(dialog =>
                {
                    Window.Find<TextBox>(dialog, "textBox_PulsesPerRevolution").Text = "2048";
                    // SelectedIndex 1 here and index 0 for the voltage below are the entries that
                    // the later check reads back as InvertedActiveLow and Ttl.
                    Window.Find<ComboBox>(dialog, "comboBox_ZPolarity").SelectedIndex = 1;
                    Window.Find<ComboBox>(dialog, "comboBox_AbzVoltage").SelectedIndex = 0;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                window.Click("button_TabDeviceConfiguration_ConfigureDevice");
                // UntilDevice reads the service data the tool itself queries, so the wait also
                // proves that the window sent the change and read it back.
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 2048 && service.encoder_zPolarity == ZPolarity.InvertedActiveLow && service.encoder_abzVoltage == AbzVoltage.Ttl);
                // Phasing was not touched in the dialog and must keep its starting value, so
                // fields the user left alone are sent unchanged.
                Assert.Equal(Phasing.AleadingB, Window.ServiceData().encoder_phasing);
                Window.Until(() => window.Text("label_TabDeviceConfiguration_PulsesPerRevolution") == "2048");
            });
        }

        [Fact]
        public void DeviceConfigurationDialog_RefusesABadCount()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Device Configuration");
                string message = null;
                bool openAfterRefusal = false;
                Window.WhenShown<Allevex_Piq_St_DeviceConfigurationForm>(dialog =>
                {
                    // The message box handler is set up inside the dialog handler, before OK is
                    // clicked, because the box opens modally from that click.
                    Window.AnswerMessage("OK", text => message = text);
                    Window.Find<TextBox>(dialog, "textBox_PulsesPerRevolution").Text = "12x";
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                    // PerformClick returns only after the message box has been answered, so a
                    // still visible dialog here means the refusal kept it open.
                    openAfterRefusal = dialog.Visible;
                    Window.Find<Button>(dialog, "button_cancel").PerformClick();
                });
                window.Click("button_TabDeviceConfiguration_ConfigureDevice");
                Assert.Contains("whole number", message);
                Assert.True(openAfterRefusal);
                // 600 ms gives any wrongly sent change time to reach the device before the count
                // is checked against its starting 1024.
                Window.Pump(600);
                Assert.Equal(1024u, Window.ServiceData().encoder_pulsesPerRevolution);
            });
        }

        [Fact]
        public void FaultMonitorDialog_ShowsTheCableAndSendsTheChanges()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Fault Monitoring");
                string resistances = null;
                Window.WhenShown<Allevex_Piq_St_FaultMonitorConfigurationForm>(dialog =>
                {
                    // Read before any field is changed, so the label shows the cable resistances
                    // as the dialog first loaded them.
                    resistances = Window.Find<Label>(dialog, "label_CableResistances").Text;
                    Window.Find<TextBox>(dialog, "textBox_LoadInputResistance").Text = "470";
                    Window.Find<TextBox>(dialog, "textBox_UpperPcbTemperatureWarningLimit").Text = "20";
                    Window.Find<TextBox>(dialog, "textBox_UpperCircularSpeedErrorLimit").Text = "3000";
                    Window.Find<ComboBox>(dialog, "comboBox_AbzWiring").SelectedIndex = 1;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                window.Click("button_TabFaultMonitoring_ConfigureFaultMonitor");
                // The label separates wire lines with \r\n; only the start is checked, so more
                // lines may follow.
                Assert.StartsWith("A+ : 0 Ω\r\nA- : 1200 Ω", resistances);
                Window.UntilDevice(service => service.encoder_loadInputResistance_ohm == 470 && service.system_upperPcbTemperatureWarningLimit_degC == 20
                                              && service.system_upperCircularSpeedErrorLimit_rpm == 3000 && service.encoder_abzWiring == AbzWiring.SingleEnded);
                // Only the warning limit was changed; the error limit must keep 100 while the
                // warning limit becomes 20.
                Assert.Equal(100, Window.ServiceData().system_upperPcbTemperatureErrorLimit_degC);
            });
        }

        [Fact]
        public void UploadConfiguration_SendsTheFilesConfiguration()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Miscellaneous");
                string broken = Path.Combine(_Folder, "broken.xml");
                File.WriteAllText(broken, "not a configuration");
                string message = null;
                // Both answers are registered before the click; one matches only DialogForm and
                // the other only MessageBoxForm, so each timer waits for its own window.
                Window.AnswerFileDialog(broken);
                Window.AnswerMessage("OK", text => message = text);
                window.Click("button_TabMiscellaneous_UploadConfiguration");
                Assert.Equal("Could not read or send device configuration!", message);

                string file = Path.Combine(_Folder, "configuration.xml");
                // The file wraps the current configuration hex, changed to 360 pulses with a new
                // checksum, in brackets inside a Device-Configuration element.
                File.WriteAllText(file, "<?xml version=\"1.0\"?><Root><Device-Configuration>[" + Configuration(pulsesPerRevolution: 360) + "]</Device-Configuration></Root>");
                Window.AnswerFileDialog(file);
                window.Click("button_TabMiscellaneous_UploadConfiguration");
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 360);
                // Only a successful upload is expected to leave the chosen path in
                // _ConfigurationFile.
                Assert.Equal(file, window.Get<string>("_ConfigurationFile"));
            });
        }

        // ---------------------------------------------------------------- the window's jobs

        [Fact]
        public void DeviceInfo_DashesWhenDisconnected_ClearAllFaultsClears()
        {
            Window.Run(_Fixture, window =>
            {
                // Before any connect, the labels show a dash and the fault annunciators and the
                // clear button are disabled.
                Assert.Equal("-", window.Text("label_TabDeviceInfo_SystemData_LocalTime"));
                Assert.False(window.Get<Label>("label_TabDeviceInfo_CableFaultAnnunciator").Enabled);
                Assert.False(window.Get<Button>("button_TabDeviceInfo_ClearAllFaults").Enabled);
                window.Connect();
                Assert.Equal("OK", window.Text("label_TabDeviceInfo_PositionData_PositionStatus"));
                Assert.Equal("+24.000 V", window.Text("label_TabDeviceInfo_SystemData_CurrentVoltage"));
                Assert.Equal("OK", window.Text("label_TabDeviceInfo_ElectronicFaultAnnunciator"));
                window.Click("button_TabDeviceInfo_ClearAllFaults");
                // Both annunciators must reach OK; the cable one showed ERROR and the temperature
                // one RECOVERED on connect.
                Window.Until(() => window.Text("label_TabDeviceInfo_CableFaultAnnunciator") == "OK" && window.Text("label_TabDeviceInfo_TemperatureFaultAnnunciator") == "OK");
                Assert.Equal(0u, Window.ServiceData().system_errorCode);
            });
        }

        [Fact]
        public void LiveView_LampsFollowTheDevice_WithTheLampTest_AndTheIoMonitorDrawsTraffic()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                // The wait covers the first live-view refresh; the other states are checked right
                // after it.
                Window.Until(() => window.Get<LedStates>("_CableFaultLedState") == LedStates.Failure);
                Assert.Equal(LedStates.Recovered, window.Get<LedStates>("_TemperatureFaultLedState"));
                Assert.Equal(SignalStates.Failure, window.Get<SignalStates>("_AlarmSignalState"));
                // The exact ARGB value 245,10,10 must be among the drawn pixels of the live view.
                Assert.Contains(System.Drawing.Color.FromArgb(245, 10, 10).ToArgb(), Pixels(window.Get<PictureBox>("pictureBox_LiveView")));
                // This wait uses 2.5 s instead of the 8 s default.
                Window.Until(() => window.Get<LedStates>("_ElectronicFaultLedState") == LedStates.On, 2500);
                Assert.Contains(System.Drawing.Color.LightGreen.ToArgb(), Pixels(window.Get<PictureBox>("pictureBox_IoMonitor")));
            });
        }

        [Fact]
        public void FaultMonitoring_RowsAndGroupsFollowTheMasks()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                // Both changes go straight through the tool's static control, not through a
                // dialog: a 20 °C warning limit lies below the 25.3 °C reading, and the mask call
                // sets bit 1 (value 2).
                BelvoTec_Application._DeviceControl.SetUpperPcbTemperatureWarningLimit(20);
                BelvoTec_Application._DeviceControl.AlterDisabledErrorMask(1u << 1, 1);
                window.SelectTab("Fault Monitoring");
                // The wait covers the refresh after both changes, since the grids update only once
                // the tool has read them back from the device.
                Window.Until(() => State(window, "dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring", "W24") == "WARNING" && State(window, "dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring", "E1") == "DISABLED");
                Assert.Equal(new[] { "OK", "DISABLED", "N/A", "OK" }, States(window, "dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring"));
                Assert.Equal(new[] { "INACTIVE", "OK" }, States(window, "dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring"));
                Assert.Equal(new[] { "ERROR", "OK", "OK", "OK", "OK", "OK" }, States(window, "dataGridView_TabFaultMonitoring_CableFaultMonitoring"));
                Assert.Equal(new[] { "RECOVERED", "WARNING", "OK", "OK" }, States(window, "dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring"));
                Assert.Equal(new[] { "OK", "OK", "ERROR", "RECOVERED" }, new[] { "Electronic", "CouplingSlip", "Cable", "Temperature" }.Select(group => window.Text("label_TabFaultMonitoring_" + group + "FaultMonitoring")));
                // Assert.Equal compares as object here, so the cell must hold a boxed int 0; a
                // long or bool 0 would not match.
                Assert.Equal(0, window.Get<DataGridView>("dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring")[3, 1].Value);
                Assert.Equal("Differential", window.Get<PictureBox_ImageAndText>("pictureBox_TabFaultMonitoring_AbzWiring")._Text);
                // The label shows the device's starting 1200 Ω, the same value as the A- wire
                // resistance read in the fault monitor dialog.
                Assert.Equal("1200 Ohm (Ω)", window.Text("label_TabFaultMonitoring_loadInputResistance"));
            });
        }

        [Fact]
        public void FaultMonitoring_RowClickClearsTheFault_BoxClickMasksIt()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Fault Monitoring");
                // Column 1 of row 0 is the cell whose click clears the fault; the wait for error
                // code 0 shows the clear reached the device.
                window.ClickCell("dataGridView_TabFaultMonitoring_CableFaultMonitoring", 1, 0);
                Window.UntilDevice(service => service.system_errorCode == 0);
                window.ClickCell("dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring", 3, 0);
                Window.UntilDevice(service => service.system_errorDisabledMask == 1u);
                // The grid must also show the masked row before the second click, so that click
                // toggles from the masked state.
                Window.Until(() => State(window, "dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring", "E0") == "DISABLED");
                window.ClickCell("dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring", 3, 0);
                Window.UntilDevice(service => service.system_errorDisabledMask == 0u);
                // The recovery code must still hold only bit 24 (16777216), so neither the clear
                // nor the mask toggles touched it.
                Assert.Equal(1u << 24, Window.ServiceData().system_recoveryCode);
            });
        }

        [Fact]
        public void FaultMonitoring_GroupLabelClearsItsGroup_ClearAllFaultsClearsAll()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Fault Monitoring");
                // MouseClick calls the label's protected OnMouseClick at point 5,5, as a click of
                // the group label would.
                Window.MouseClick(window.Get<Label>("label_TabFaultMonitoring_TemperatureFaultMonitoring"), 5, 5);
                Window.UntilDevice(service => service.system_recoveryCode == 0);
                // The error code must still equal bit 16 (65536), so clearing the temperature
                // group left the other fault alone.
                Assert.Equal(1u << 16, Window.ServiceData().system_errorCode);
                window.Click("button_TabFaultMonitoring_ClearAllFaults");
                Window.UntilDevice(service => service.system_errorCode == 0);
                // The cable group label must follow the device and read OK after the clear-all.
                Window.Until(() => window.Text("label_TabFaultMonitoring_CableFaultMonitoring") == "OK");
            });
        }

        [Fact]
        public void ConfigureButtons_DisabledWhileTheShaftTurns()
        {
            // The "--speed 120" argument reaches the device program through socat's EXEC command
            // line.
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Fault Monitoring");
                // Waiting for a device-driven label ensures the tab has been refreshed before the
                // buttons' Enabled state is checked.
                Window.Until(() => window.Text("label_TabFaultMonitoring_CableFaultMonitoring") == "ERROR");
                Assert.False(window.Get<Button>("button_TabFaultMonitoring_ConfigureFaultMonitor").Enabled);
                window.SelectTab("Device Configuration");
                Assert.False(window.Get<Button>("button_TabDeviceConfiguration_ConfigureDevice").Enabled);
                // The speed argument 120 appears as 12000 in the service data, a factor of 100.
                Assert.Equal(12000, Window.ServiceData().encoder_circularSpeed_hrpm);
            }, "--speed 120");
        }

        [Fact]
        public void DeviceConfiguration_FollowsTheDevice_AndTheModelGate()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Device Configuration");
                // Waiting for the count makes sure the tab shows device values before the
                // pictures' texts are read.
                Window.Until(() => window.Text("label_TabDeviceConfiguration_PulsesPerRevolution") == "1024");
                // The two spaces in "90  Electrical Degrees" are part of the expected text.
                Assert.Equal(new[] { "A leading B", "Z at AB is High/High", "90  Electrical Degrees", "Standard High", "HTL", "TTL" },
                             new[] { "Phasing", "ZGating", "ZIndex", "ZPolarity", "AbzVoltage", "FaultVoltage" }.Select(picture => window.Get<PictureBox_ImageAndText>("pictureBox_TabDeviceConfiguration_" + picture)._Text));
                Assert.True(window.Get<Button>("button_TabDeviceConfiguration_ConfigureDevice").Enabled);
                // The configuration is rewritten through the static control with the user
                // originator code and modelAttributes 0; the configure button must then turn off.
                BelvoTec_Application._DeviceControl.SetDeviceConfiguration(BelvoTec_Application._OriginatorCodeUser, Configuration(modelAttributes: 0));
                Window.Until(() => !window.Get<Button>("button_TabDeviceConfiguration_ConfigureDevice").Enabled);
            });
        }

        [Fact]
        public void EventLog_NewestFirst_ClearEventLogAfterYes()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Event Log");
                DataGridView grid = window.Get<DataGridView>("dataGridView_TabEventLog_EventLog");
                // Waiting for exactly three rows ensures the log has been read fully before the
                // cells are checked.
                Window.Until(() => grid.RowCount == 3);
                // Row 0 must hold event 3, so the grid lists the newest event first.
                Assert.Equal(new object[] { "3", "03:02:00:00", "101", "ERROR", "HIGH TEMPERATURE FAULT => +101.5 °C", "Check encoder & ambient temperature." }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
                Assert.Equal("NOTICE", grid[3, 2].Value);
                Window.AnswerMessage("Yes");
                window.Click("button_TabEventLog_ClearEventLog");
                // After the clear, the grid must be empty and the label that stands in for it
                // visible.
                Window.Until(() => grid.RowCount == 0 && window.Get<Label>("label_TabEventLog_EventLog").Visible);
                Assert.Equal("NO EVENTS LOGGED", window.Text("label_TabEventLog_EventLog"));
            });
        }

        [Fact]
        public void UploadFirmware_TheDeviceTakesTheImage()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Miscellaneous");
                // Byte values wrap: i * 7 is cast to byte, so i = 37 gives 259, stored as 3.
                byte[] image = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
                string file = Path.Combine(_Folder, "firmware.bin");
                File.WriteAllBytes(file, image);
                bool okForMissingFile = true;
                Window.WhenShown<Allevex_Piq_St_FirmwareDataUploadForm>(dialog =>
                {
                    TextBox box = Window.Find<TextBox>(dialog, "textBox_FirmwareFile");
                    box.Text = file + ".missing";
                    // OK is read while the text names a missing file and must be disabled; the
                    // real path is typed in before clicking.
                    okForMissingFile = Window.Find<Button>(dialog, "button_ok").Enabled;
                    box.Text = file;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                window.Click("button_TabMiscellaneous_UploadFirmware");
                Assert.False(okForMissingFile);
                // The CRC covers the whole image and is shown as four uppercase hex digits in
                // brackets, like the starting [5A3C].
                ushort crc = Allevex_Ctb_LibCrc.Calc_Crc16(ref image, (uint)image.Length);
                window.SelectTab("Device Info");
                // The Device Info tab is selected first so its checksum label is the one the
                // window refreshes.
                Window.Until(() => window.Text("label_TabDeviceInfo_FirmwareCharasteristics_Checksum") == "[" + crc.ToString("X4") + "]");
            });
        }

        [Fact]
        public void DownloadConfiguration_WritesTheXmlFile()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Miscellaneous");
                string file = Path.Combine(_Folder, "download.xml");
                Window.AnswerFileDialog(file);
                window.Click("button_TabMiscellaneous_DownloadConfiguration");
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                // Configuration() with no arguments changes no field but recomputes the checksum
                // over all bytes but the last two, so the file must match what the device holds.
                Assert.Equal("[" + Configuration() + "]", xml.SelectSingleNode("//Device-Configuration").InnerText);
                // A successful download also remembers its path in _ConfigurationFile, as the
                // upload does.
                Assert.Equal(file, window.Get<string>("_ConfigurationFile"));
            });
        }

        [Fact]
        public void RebootDevice_CountsABoot()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Miscellaneous");
                window.Click("button_TabMiscellaneous_RebootDevice");
                window.SelectTab("Device Info");
                // The boot count starts at 12, so one reboot must show 13.
                Window.Until(() => window.Text("label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots") == "13");
            });
        }

        [Fact]
        public void ResetToFactoryDefaults_AfterYes()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                // The count is first moved off 1024 so the later reset has something to undo.
                BelvoTec_Application._DeviceControl.SetPulsesPerRevolution(4096);
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 4096);
                window.SelectTab("Miscellaneous");
                Window.AnswerMessage("No");
                window.Click("button_TabMiscellaneous_ResetToFactoryDefaults");
                // After No, 600 ms gives any wrongly sent reset time to land before the count is
                // checked.
                Window.Pump(600);
                Assert.Equal(4096u, Window.ServiceData().encoder_pulsesPerRevolution);
                Window.AnswerMessage("Yes");
                window.Click("button_TabMiscellaneous_ResetToFactoryDefaults");
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 1024);
            });
        }

        [Fact]
        public void CreateReport_WritesTheSpreadsheet_OrSaysItCouldNot()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                window.SelectTab("Miscellaneous");
                string file = Path.Combine(_Folder, "report.xml");
                Window.AnswerFileDialog(file);
                window.Click("button_TabMiscellaneous_CreateReport");
                string report = File.ReadAllText(file);
                XmlDocument xml = new XmlDocument();
                xml.Load(file);
                // The report is an XML spreadsheet; six Worksheet elements are expected.
                Assert.Equal(6, xml.GetElementsByTagName("Worksheet").Count);
                Assert.Contains("+25.3 °C", xml.DocumentElement.InnerText);
                Assert.Contains("SE-1024-HTL", report);
                // The raw file text keeps the XML escape, so the ">" of the event text shows as
                // &gt;.
                Assert.Contains("CABLE FAULT A+ =&gt; +12.00 kHz", report);
                Assert.Contains("[" + Configuration() + "]", report);
                // The trailing "<" checks that the voltage text ends right where its element's
                // closing tag starts.
                Assert.Contains("+24.000 V<", report);
                Assert.Contains("W24 TEMPERATURE ABOVE UPPER WARNING-LIMIT", report);

                string message = null;
                // A 300-character file name exceeds the 255-byte name limit of common Linux file
                // systems, so writing must fail and show the error box.
                Window.AnswerFileDialog(Path.Combine(_Folder, new string('r', 300) + ".xml"));
                Window.AnswerMessage("OK", text => message = text);
                window.Click("button_TabMiscellaneous_CreateReport");
                Assert.Equal("Could not create report file!", message);
            });
        }

        [Fact]
        public void WebResources_ShowsTheProductPage_ContextMenuNavigatesThere()
        {
            Window.Run(_Fixture, window =>
            {
                // The product page URL is a private static field of the form and is read by
                // reflection.
                string productPage = (string)typeof(Allevex_Piq_St_MainForm).GetField("_Hs35iqProductPage_Url", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                Microsoft.Web.WebView2.WinForms.WebView2 webView = window.Get<Microsoft.Web.WebView2.WinForms.WebView2>("webView_TabWebResources_WebInfo");
                // The view stays at about:blank until its tab is first selected.
                Assert.Equal("about:blank", webView.Source.AbsoluteUri);
                window.SelectTab("Web Resources");
                Assert.Equal(productPage, webView.Source.AbsoluteUri);
                // Moving the view elsewhere first makes the context menu's first item prove that
                // it navigates back.
                webView.Source = new Uri("https://elsewhere.example/");
                webView.ContextMenuStrip.Show(webView, 10, 10);
                webView.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal(productPage, webView.Source.AbsoluteUri);
            });
        }

        [Fact]
        public void SystemMenuAbout_OpensTheAboutBox()
        {
            Window.Run(_Fixture, window =>
            {
                string[] lines = null;
                Window.WhenShown<Allevex_Ctb_AboutBox>(about =>
                {
                    lines = about.Controls.OfType<Label>().Select(label => label.Text).ToArray();
                    about.Controls.OfType<Button>().First().PerformClick();
                });
                // WM_SYSCOMMAND with the id of the first command in the system menu
                Message message = Message.Create(window.Form.Handle, 0x0112, (IntPtr)0x1000, IntPtr.Zero);
                // WndProc is protected, so the message is passed in by reflection rather than sent
                // through the window.
                typeof(Allevex_Piq_St_MainForm).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window.Form, new object[] { message });
                Assert.Contains(Allevex_Piq_St_ApplicationData.ProductName, lines);
                Assert.Contains(Allevex_Piq_St_ApplicationData.ModuleName, lines);
                // The module date only has to appear within some label line, not fill one.
                Assert.Contains(lines, line => line.Contains(Allevex_Piq_St_ApplicationData.ModuleDate));
            });
        }

        [Fact]
        public void Settings_SavedOnClose_RestoredOnTheNextStart()
        {
            Window.Run(_Fixture, window =>
            {
                // Settings are set on the first window and read on a second one opened after the
                // first has closed.
                window.Get<ComboBox>("combobox_Interface").SelectedItem = window.Port;
                window.Set("_FirmwareFile", "/data/firmware.bin");
                window.Set("_ConfigurationFile", "/data/configuration.xml");
                window.Set("_ReportFile", "/data/report.xml");
                // Closing here saves the settings; Run's own Close afterwards returns early
                // because the form is already disposed.
                window.Close();
                Window next = new Window(window.Port);
                try
                {
                    Assert.Equal(window.Port, next.Get<ComboBox>("combobox_Interface").SelectedItem);
                    Assert.Equal("/data/firmware.bin", next.Get<string>("_FirmwareFile"));
                    Assert.Equal("/data/configuration.xml", next.Get<string>("_ConfigurationFile"));
                    Assert.Equal("/data/report.xml", next.Get<string>("_ReportFile"));
                }
                finally
                {
                    // The second window is closed in finally, so a failed assertion cannot leave
                    // its form open for later tests.
                    next.Close();
                }
            });
        }

        [Fact]
        public void LicenseAgreement_ShowsUntilAccepted_AcceptanceSavedOnClose()
        {
            Window.Run(_Fixture, window =>
            {
                // The first window was opened with the agreement answered, so closing it leaves
                // accepted settings before the flag is reset.
                window.Close();
                Assert.True(File.Exists("SoftwareLicenseAgreement.rtf"));
                // The flag is reset and saved so the next window starts as if the agreement had
                // never been accepted.
                BelvoTec.Properties.Settings.Default.Software_License_Accepted = false;
                BelvoTec.Properties.Settings.Default.Save();
                string agreement = null;
                Window accepted = new Window(window.Port, dialog =>
                {
                    agreement = Window.Find<RichTextBox>(dialog, "richTextBox_SoftwareLicenseAgreement").Text;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                // The agreement text comes from the SoftwareLicenseAgreement.rtf found in the
                // working directory.
                Assert.Contains("Placeholder: the text of the software license agreement", agreement);
                Assert.True(accepted.Form.Visible);
                accepted.Close();
                // Reload reads the stored settings, so the assertion checks what closing the
                // window saved, not a value kept in memory.
                BelvoTec.Properties.Settings.Default.Reload();
                Assert.True(BelvoTec.Properties.Settings.Default.Software_License_Accepted);
                bool shownAgain = false;
                Window next = new Window(window.Port, dialog =>
                {
                    shownAgain = true;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                next.Close();
                // The Window constructor disposes its answer timer once the form is built, so the
                // handler never runs when no agreement is shown.
                Assert.False(shownAgain);
            });
        }

        [Fact]
        public void ConnectButton_Toggles_NotificationsShowTheControlThread()
        {
            Window.Run(_Fixture, window =>
            {
                window.Connect();
                Assert.Equal("DISCONNECT DEVICE", window.Text("button_ConnectDevice"));
                // The notifications text ends each line with \r\n, so the expected text includes
                // it.
                Window.Until(() => window.Text("textBoxNotifications").Contains("Connecting device .... succeeded\r\n"));
                window.Click("button_ConnectDevice");
                Window.Until(() => window.Text("button_ConnectDevice") == "CONNECT DEVICE");
                Assert.Equal(DeviceControlState.Disconnected, BelvoTec_Application._DeviceControl.GetControlState());
                // EndsWith confirms the disconnect message is the latest notification.
                Window.Until(() => window.Text("textBoxNotifications").EndsWith("Device disconnected"));
                Assert.Contains("Disconnecting device ... succeeded", window.Text("textBoxNotifications"));
            });
        }

        // ---------------------------------------------------------------- helpers

        static string State(Window window, string grid, string code)
        {
            // Returns the third cell of the row whose first cell holds the code; First throws when
            // no row matches, and inside Until that ends the wait instead of retrying.
            DataGridView view = window.Get<DataGridView>(grid);
            return (string)view.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[0].Value == code).Cells[2].Value;
        }

        static string[] States(Window window, string grid)
        {
            // The third cell of each row, in grid order, which the tests compare as the row
            // states.
            return window.Get<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[2].Value).ToArray();
        }

        static int[] Pixels(Control control)
        {
            // Bitmap throws for a zero width or height, so the control must have been laid out.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, control.Width, control.Height));
                // Pixel index i maps to x = i % Width and y = i / Width; with width 100, i = 250
                // is the point 50,2. Only distinct ARGB values are kept.
                return Enumerable.Range(0, control.Width * control.Height).Select(i => bitmap.GetPixel(i % control.Width, i / control.Width).ToArgb()).Distinct().ToArray();
            }
        }

        /// <summary>
        /// The device's configuration block as hex, with the given changes and a new checksum.
        /// </summary>
        static unsafe string Configuration(uint pulsesPerRevolution = 0, ushort? modelAttributes = null)
        {
            // The current configuration object is filled and its stamp noted before the query; the
            // wait then watches that same object, so it relies on this object taking the new
            // reply.
            DeviceConfiguration current = null;
            BelvoTec_Application._DeviceData.GetDeviceConfiguration(ref current);
            int stamp = current.timestamp;
            BelvoTec_Application._DeviceControl.QueryDeviceConfiguration();
            Window.Until(() => current.timestamp != stamp);
            string hex = current.deviceConfiguration;
            // Each pair of hex characters becomes one byte, so "5A3C" gives 90 and 60.
            byte[] block = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            fixed (byte* p = block)
            {
                // The pinned bytes are read in place as the configuration struct, so field writes
                // change the block directly.
                TS_PIQ_DEVICE_CONFIGURATION* configuration = (TS_PIQ_DEVICE_CONFIGURATION*)p;
                if (pulsesPerRevolution != 0) configuration->pulsesPerRevolution = pulsesPerRevolution;
                if (modelAttributes != null) configuration->modelAttributes = modelAttributes.Value;
                // The CRC covers every byte except the last two, which take the new checksum.
                configuration->checksum = Allevex_Ctb_LibCrc.Calc_Crc16(ref block, (uint)block.Length - 2);
            }
            // BitConverter writes "5A-3C"; dropping the hyphens gives the uppercase hex the device
            // uses.
            return BitConverter.ToString(block).Replace("-", "");
        }
    }
}
