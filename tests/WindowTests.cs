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
    public class WindowTests : IClassFixture<WindowFixture>
    {
        readonly WindowFixture _Fixture;
        readonly string _Folder = Path.Combine(Path.GetTempPath(), "window-" + Guid.NewGuid().ToString("N"));

        public WindowTests(WindowFixture fixture)
        {
            _Fixture = fixture;
            Directory.CreateDirectory(_Folder);
        }

        // ---------------------------------------------------------------- start and dialogs

        [Fact]
        public void Opens_WithItsSixTabs_AndListsTheDevicePort()
        {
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
                Assert.Equal("SE-1024-HTL", window.Text("label_TabDeviceInfo_DeviceCharasteristics_ModelNumber"));
                Assert.Equal("2.1.0.0 (r1042)", window.Text("label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version"));
                Assert.Equal("[5A3C]", window.Text("label_TabDeviceInfo_FirmwareCharasteristics_Checksum"));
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
                Window.WhenShown<Allevex_Piq_St_DeviceConfigurationForm>(dialog =>
                {
                    Window.Find<TextBox>(dialog, "textBox_PulsesPerRevolution").Text = "2048";
                    Window.Find<ComboBox>(dialog, "comboBox_ZPolarity").SelectedIndex = 1;
                    Window.Find<ComboBox>(dialog, "comboBox_AbzVoltage").SelectedIndex = 0;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                window.Click("button_TabDeviceConfiguration_ConfigureDevice");
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 2048 && service.encoder_zPolarity == ZPolarity.InvertedActiveLow && service.encoder_abzVoltage == AbzVoltage.Ttl);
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
                    Window.AnswerMessage("OK", text => message = text);
                    Window.Find<TextBox>(dialog, "textBox_PulsesPerRevolution").Text = "12x";
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                    openAfterRefusal = dialog.Visible;
                    Window.Find<Button>(dialog, "button_cancel").PerformClick();
                });
                window.Click("button_TabDeviceConfiguration_ConfigureDevice");
                Assert.Contains("whole number", message);
                Assert.True(openAfterRefusal);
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
                    resistances = Window.Find<Label>(dialog, "label_CableResistances").Text;
                    Window.Find<TextBox>(dialog, "textBox_LoadInputResistance").Text = "470";
                    Window.Find<TextBox>(dialog, "textBox_UpperPcbTemperatureWarningLimit").Text = "20";
                    Window.Find<TextBox>(dialog, "textBox_UpperCircularSpeedErrorLimit").Text = "3000";
                    Window.Find<ComboBox>(dialog, "comboBox_AbzWiring").SelectedIndex = 1;
                    Window.Find<Button>(dialog, "button_ok").PerformClick();
                });
                window.Click("button_TabFaultMonitoring_ConfigureFaultMonitor");
                Assert.StartsWith("A+ : 0 Ω\r\nA- : 1200 Ω", resistances);
                Window.UntilDevice(service => service.encoder_loadInputResistance_ohm == 470 && service.system_upperPcbTemperatureWarningLimit_degC == 20
                                              && service.system_upperCircularSpeedErrorLimit_rpm == 3000 && service.encoder_abzWiring == AbzWiring.SingleEnded);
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
                Window.AnswerFileDialog(broken);
                Window.AnswerMessage("OK", text => message = text);
                window.Click("button_TabMiscellaneous_UploadConfiguration");
                Assert.Equal("Could not read or send device configuration!", message);

                string file = Path.Combine(_Folder, "configuration.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\"?><Root><Device-Configuration>[" + Configuration(pulsesPerRevolution: 360) + "]</Device-Configuration></Root>");
                Window.AnswerFileDialog(file);
                window.Click("button_TabMiscellaneous_UploadConfiguration");
                Window.UntilDevice(service => service.encoder_pulsesPerRevolution == 360);
                Assert.Equal(file, window.Get<string>("_ConfigurationFile"));
            });
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>
        /// The device's configuration block as hex, with the given changes and a new checksum.
        /// </summary>
        static unsafe string Configuration(uint pulsesPerRevolution = 0, ushort? modelAttributes = null)
        {
            DeviceConfiguration current = null;
            BelvoTec_Application._DeviceData.GetDeviceConfiguration(ref current);
            int stamp = current.timestamp;
            BelvoTec_Application._DeviceControl.QueryDeviceConfiguration();
            Window.Until(() => current.timestamp != stamp);
            string hex = current.deviceConfiguration;
            byte[] block = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            fixed (byte* p = block)
            {
                TS_PIQ_DEVICE_CONFIGURATION* configuration = (TS_PIQ_DEVICE_CONFIGURATION*)p;
                if (pulsesPerRevolution != 0) configuration->pulsesPerRevolution = pulsesPerRevolution;
                if (modelAttributes != null) configuration->modelAttributes = modelAttributes.Value;
                configuration->checksum = Allevex_Ctb_LibCrc.Calc_Crc16(ref block, (uint)block.Length - 2);
            }
            return BitConverter.ToString(block).Replace("-", "");
        }
    }
}
