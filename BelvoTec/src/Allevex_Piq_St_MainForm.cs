/*
 * Runs the main window of a desktop tool that talks to a device over a serial interface and shows
 * its status, faults, configuration and event log on tabs, plus an embedded web view. The
 * constructor builds the controls and starts three UI timers: data refresh every 100 ms, I/O
 * monitor every 5 ms and logo every 10 ms. It then fills the interface list from the serial port
 * table, seeds the fault grids with fixed code rows, and loads saved settings before the license
 * check runs. Connection state lives in the shared BelvoTec_Application._DeviceControl and
 * _DeviceData objects. The connect button toggles that state, and Windows device-change messages
 * rebuild the port list, disconnecting when the selected port disappears. Closing saves settings,
 * stops the timers and shuts down the browser process.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using Allevex_CsToolBox;
using DalreNex;

namespace BelvoTec
{
	public partial class Allevex_Piq_St_MainForm : Form
	{
		/// <summary>
		/// These are Windows Forms timers, so every Tick handler runs on the UI thread and can
		/// touch controls directly; the constructor sets their intervals and starts them.
		/// </summary>
		private Timer _FormDataUpdateTimer = new Timer();
        private Timer _FormIoMonitorUpdateTimer = new Timer();
        private Timer _FormLogoUpdateTimer = new Timer();
        /// <summary>
        /// File paths remembered between sessions through Properties.Settings; LoadSettings fills
        /// them and SaveSettings writes them back on close.
        /// </summary>
        private String _FirmwareFile = "";
		public String _ConfigurationFile = "";
		public String _ReportFile = "";
		/// <summary>
		/// Starts as true, but LoadSettings overwrites it from the stored setting before the
		/// constructor checks it, so the stored value decides whether the license dialog appears.
		/// </summary>
		public bool _SoftwareLicenseAccepted = true;

		/// <summary>
		/// Adds entries to the window's system menu; WndProc passes every message to it so a chosen
		/// command can reach its callback.
		/// </summary>
		private Allevex_Ctb_SystemMenu _SystemMenu;

		Color _DataGridView_DefaultBackColor = Color.White;

		/// <summary>
		/// Maps the names shown in combobox_Interface (keys) to the port names handed to
		/// ConnectDevice (values).
		/// </summary>
		Hashtable _SerialPorts;

		/// <summary>
		/// Millisecond timestamps from Allevex_Ctb_LibTime.GetStampMs, used to pace periodic work;
		/// _TsIoMonitor is seeded when the form is constructed.
		/// </summary>
		Int32 _TsQueryServiceData;
		Int32 _TsQueryEventLog;
		Int32 _TsIoMonitor = Allevex_Ctb_LibTime.GetStampMs();
		Int32	_TsIoAgeMs;
        Int32 _MaxAllowedSpeedForModifications_hrpm = 100;

        /// <summary>
        /// Last LED and alarm states kept per fault group, so the form can compare against the
        /// previous value from one refresh to the next.
        /// </summary>
        Allevex_Piq_Dio_DeviceData.LedStates _ElectronicFaultLedState;
        Allevex_Piq_Dio_DeviceData.LedStates _CouplingSlipFaultLedState;
        Allevex_Piq_Dio_DeviceData.LedStates _CableFaultLedState;
        Allevex_Piq_Dio_DeviceData.LedStates _TemperatureFaultLedState;
        Allevex_Piq_Dio_DeviceData.SignalStates _AlarmSignalState;

        /// <summary>
        /// Millisecond timestamp of the last connect or disconnect click, reset in
        /// button_ConnectDevice_Click.
        /// </summary>
        Int32 _TsLogoLedBlink;

        /// <summary>
        /// Foreground and background color pairs for the fault annunciator labels, one pair for
        /// each state: enabled, disabled, error, recovered, warning and ok.
        /// </summary>
        Color _Annunciator_ForeColorEnabled = System.Drawing.Color.Black;
        Color _Annunciator_BackColorEnabled = System.Drawing.Color.White;
        Color _Annunciator_ForeColorDisabled = System.Drawing.Color.DarkGray;
        Color _Annunciator_BackColorDisabled = System.Drawing.Color.LightGray;
        Color _Annunciator_ForeColorError = System.Drawing.Color.White;
        Color _Annunciator_BackColorError = System.Drawing.ColorTranslator.FromHtml("#F50A0A");
        Color _Annunciator_ForeColorRecovered = System.Drawing.Color.DarkBlue;
        Color _Annunciator_BackColorRecovered = System.Drawing.Color.DeepSkyBlue;
        Color _Annunciator_ForeColorWarning = System.Drawing.Color.DarkRed;
        Color _Annunciator_BackColorWarning = System.Drawing.Color.Orange;
        Color _Annunciator_ForeColorOk = System.Drawing.Color.White;
        Color _Annunciator_BackColorOk = System.Drawing.ColorTranslator.FromHtml("#00B050");

        /// <summary>
        /// Address that the custom context-menu entry of the web view navigates to.
        /// </summary>
        private const String _Hs35iqProductPage_Url = "https://www.encoder-maker.example/products_and_solutions/hs35iq-hollow-shaft-encoder/video-library";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_ConnectDevice;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button button_TabMiscellaneous_RebootDevice;
        private System.Windows.Forms.ComboBox combobox_Interface;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label_TabDeviceInfo_SystemData_LocalTime;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_TabDeviceInfo_DeviceCharasteristics_ModelNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_TabDeviceInfo_DeviceCharasteristics_OrderNumber;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label_TabDeviceInfo_DeviceCharasteristics_DateCode;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_Version;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label_TabDeviceInfo_FirmwareCharasteristics_Charasteristics_BuildTime;
        private System.Windows.Forms.Label label_TabDeviceInfo_PositionData_PositionStatus;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label_TabDeviceInfo_PositionData_PulseCount;
        private System.Windows.Forms.Label label_TabDeviceInfo_PositionData_circularSpeed;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label_TabDeviceInfo_SystemData_CurrentTemperature;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_NrOfCouplingSlipFaults;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_NrOfTemperatureFaults;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_NrOfElectronicFaults;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_NrOfCableFaults;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_TotalcircularDistance;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_TotalOperatingTime;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label_TabDeviceInfo_LifeCycleData_NrOfSystemBoots;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Button button_TabMiscellaneous_UploadFirmware;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label_TabDeviceInfo_FirmwareCharasteristics_Checksum;
        private System.Windows.Forms.Label label_TabFaultMonitoring_ElectronicFaultMonitoring;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring;
        private System.Windows.Forms.Label label_TabFaultMonitoring_CouplingSlipFaultMonitoring;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label_TabFaultMonitoring_CableFaultMonitoring;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label_TabFaultMonitoring_TemperatureFaultMonitoring;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox textBoxNotifications;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label_IoMonitor_Rx;
        private System.Windows.Forms.Label label_IoMonitor_Tx;
        private System.Windows.Forms.PictureBox pictureBox_IoMonitor;
        private System.Windows.Forms.TabControl tabControl_MainForm;
        private System.Windows.Forms.TabPage tabPage_DeviceInfo;
        private System.Windows.Forms.TabPage tabPage_DeviceConfiguration;
        private System.Windows.Forms.Button button_TabDeviceInfo_ClearAllFaults;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label_TabDeviceInfo_ElectronicFaultAnnunciator;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Label label_TabDeviceInfo_TemperatureFaultAnnunciator;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.Label label_TabDeviceInfo_CableFaultAnnunciator;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.Label label_TabDeviceInfo_CouplingSlipAnnunciator;
        private System.Windows.Forms.TabPage tabPage_FaultMonitoring;
        private System.Windows.Forms.TabPage tabPage_Miscellaneous;
        private System.Windows.Forms.Button button_TabMiscellaneous_CreateReport;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.Button button_TabMiscellaneous_DownloadConfiguration;
        private System.Windows.Forms.Button button_TabMiscellaneous_UploadConfiguration;
        private System.Windows.Forms.DataGridView dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring;
        private System.Windows.Forms.DataGridView dataGridView_TabFaultMonitoring_CableFaultMonitoring;
        private System.Windows.Forms.DataGridView dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring;
        private System.Windows.Forms.Button button_TabDeviceConfiguration_ConfigureDevice;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_ZPolarity;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_Phasing;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_AbzVoltage;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_ZGating;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_ZIndex;
        private System.Windows.Forms.Label label_TabDeviceConfiguration_PulsesPerRevolution;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_TabFaultMonitoring_ClearAllFaults;
        private System.Windows.Forms.TabPage tabPage_FaultLog;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.GroupBox groupBox44;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button button_TabMiscellaneous_ResetToFactoryDefaults;
        private System.Windows.Forms.DataGridView dataGridView_TabEventLog_EventLog;
        private System.Windows.Forms.Label label_TabEventLog_EventLog;
        private PictureBox_ImageAndText pictureBox_TabFaultMonitoring_AbzWiring;
        private System.Windows.Forms.Label label_TabFaultMonitoring_loadInputResistance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Enabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.GroupBox groupBox17;
        private PictureBox_ImageAndText pictureBox_TabDeviceConfiguration_FaultVoltage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_TabEventLog_ClearEventLog;
        private System.Windows.Forms.Label label_TabDeviceInfo_SystemData_CurrentVoltage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Counter;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Identifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn Level;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn CorrectiveAction;
        private System.Windows.Forms.TabPage tabPage_WebResources;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView_TabWebResources_WebInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button button_TabFaultMonitoring_ConfigureFaultMonitor;
        private System.Windows.Forms.PictureBox pictureBox_LiveView;


        /// <summary>
        /// Setup order matters here: controls must exist before the timers, combo box and grids are
        /// touched, and settings must load before the license check reads _SoftwareLicenseAccepted.
        /// </summary>
        public Allevex_Piq_St_MainForm()
		{
			InitializeComponent();

			// The call is async void and not awaited, so the constructor goes on while the browser
			// environment is still being created.
			InitializeWebView2();

            // The size set by the designer becomes the smallest size the user can shrink the
            // window to.
            this.MinimumSize = this.Size;

            // Each timer's handler is attached before Start, so no tick is missed.
            _FormDataUpdateTimer.Interval = 100;
            _FormDataUpdateTimer.Tick += new EventHandler(FormDataUpdateTimer_Tick);
            _FormDataUpdateTimer.Start();

            _FormIoMonitorUpdateTimer.Interval = 5;
            _FormIoMonitorUpdateTimer.Tick += new EventHandler(FormIoMonitorUpdateTimer_Tick);
            _FormIoMonitorUpdateTimer.Start();

            _FormLogoUpdateTimer.Interval = 10;
            _FormLogoUpdateTimer.Tick += new EventHandler(FormLogoUpdateTimer_Tick);
            _FormLogoUpdateTimer.Start();

            // If no ports are found, a placeholder text becomes the only item. This keeps index 0
            // valid for LoadSettings, and button_ConnectDevice_Click compares against that exact
            // text, so the two strings must stay identical.
            _SerialPorts = Allevex_Ctb_SerialPorts.CreateSerialPortTable();
			if( _SerialPorts.Count == 0 )
				combobox_Interface.Items.Add("No Serial Interfaces Detected");
			else
			{
				foreach( String name in _SerialPorts.Keys )
					combobox_Interface.Items.Add(name);	
			}

			// The ampersand marks the mnemonic letter of the menu entry, and OnSysMenuAbout is
			// called when it is chosen.
			_SystemMenu = new Allevex_Ctb_SystemMenu(this);
			_SystemMenu.AddCommand("&About…", OnSysMenuAbout, true);

			// Must run only once, because it appends to the current title each time it is called.
			InitFormTitle();

			// Adjustment of the tab appearance for a better look
			tabControl_MainForm.DrawMode = TabDrawMode.OwnerDrawFixed;

			// Data grid view initializations
			dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Italic | FontStyle.Bold);
			// Each row holds a fault code, its description and a third column that starts as "-".
			// Codes beginning with E and W are listed per fault group in a fixed order.
			dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.Rows.Add("E0", "FATAL ENCODER ERROR", "-");
			dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.Rows.Add("E1", "LOW INPUT VOLTAGE", "-");
			dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.Rows.Add("E2", "FAULT MONITORING ERROR", "-");
            dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.Rows.Add("W0", "POSITION SENSOR HEALTH", "-");
            dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView_TabFaultMonitoring_ElectronicFaultMonitoring.ClearSelection();

            dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Italic | FontStyle.Bold);
            dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring.Rows.Add("E8", "COUPLING SLIP DETECTED", "-");
            dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring.Rows.Add("E9", "CIRCULAR SPEED ABOVE UPPER ERROR LIMIT", "-");
            dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView_TabFaultMonitoring_CouplingSlipFaultMonitoring.ClearSelection();

            dataGridView_TabFaultMonitoring_CableFaultMonitoring.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Italic | FontStyle.Bold);
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E16", "CABLE FAULT A+ DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E17", "CABLE FAULT A- DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E18", "CABLE FAULT B+ DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E19", "CABLE FAULT B- DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E20", "CABLE FAULT Z+ DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.Rows.Add("E21", "CABLE FAULT Z- DETECTED", "-");
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView_TabFaultMonitoring_CableFaultMonitoring.ClearSelection();

            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Italic | FontStyle.Bold);
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.Rows.Add("E24", "TEMPERATURE ABOVE UPPER ERROR LIMIT", "-");
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.Rows.Add("W24", "TEMPERATURE ABOVE UPPER WARNING LIMIT", "-");
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.Rows.Add("W25", "TEMPERATURE BELOW LOWER WARNING LIMIT", "-");
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.Rows.Add("E25", "TEMPERATURE BELOW LOWER ERROR LIMIT", "-");
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView_TabFaultMonitoring_TemperatureFaultMonitoring.ClearSelection();

            // Sets the font that these custom picture boxes use to draw their text over the image.
            pictureBox_TabDeviceConfiguration_ZPolarity._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabDeviceConfiguration_ZIndex._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabDeviceConfiguration_ZGating._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabDeviceConfiguration_Phasing._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabDeviceConfiguration_AbzVoltage._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabFaultMonitoring_AbzWiring._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            pictureBox_TabDeviceConfiguration_FaultVoltage._Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);

            // Settings are loaded before the first UpdateFormData, so the restored interface
            // selection is already in place when the form is first filled.
            LoadSettings();
			UpdateFormData();

			// Subscribed after settings are loaded, so the values saved on close are the ones
			// loaded or changed in this session.
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(Allevex_Piq_St_MainForm_FormClosing);

            {
                // The relative name resolves against the process working directory. If the file is
                // missing, the dialog is skipped even when the license was never accepted.
                String softwareLicenseAgreementFile = "SoftwareLicenseAgreement.rtf";
                if( !_SoftwareLicenseAccepted && File.Exists(softwareLicenseAgreementFile) )
                {
                    Allevex_Piq_St_SoftwareLicenseAgreementForm softwareLicenseAgreementForm = new Allevex_Piq_St_SoftwareLicenseAgreementForm(softwareLicenseAgreementFile);
                    // Declining, or closing the dialog any way other than OK, ends the process
                    // with exit code 0 right away. Accepting sets the flag, which SaveSettings
                    // stores on close so the dialog does not appear again.
                    DialogResult dr = softwareLicenseAgreementForm.ShowDialog(this);
                    if( dr == DialogResult.OK )
                        _SoftwareLicenseAccepted = true;
                    else
                        Environment.Exit(0);
                }
            }
        }

		// ----------------------------------------------------------------------
		// SECTION: Management of the web browser control ...
		private async void InitializeWebView2(string url = null)
		{
			// The browser profile is placed in the application's user data folder instead of the
			// default location next to the executable.
			var userDataFolder = BelvoTec_Application._UserDataFolder;
			var webView2Environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userDataFolder);
			// Only after both awaits complete does CoreWebView2 exist, so the context-menu handler
			// below can be attached; until then, CoreWebView2 is not available.
			await webView_TabWebResources_WebInfo.EnsureCoreWebView2Async(webView2Environment);

			// Runs each time a context menu opens: a new command item is created and inserted at
			// index 0, so it appears at the top, above the standard entries.
			webView_TabWebResources_WebInfo.CoreWebView2.ContextMenuRequested += delegate (object sender, Microsoft.Web.WebView2.Core.CoreWebView2ContextMenuRequestedEventArgs args)
			{
				IList<Microsoft.Web.WebView2.Core.CoreWebView2ContextMenuItem> menuList = args.MenuItems;
				Microsoft.Web.WebView2.Core.CoreWebView2ContextMenuItem newItem = webView_TabWebResources_WebInfo.CoreWebView2.Environment.CreateContextMenuItem("HS35IQ Product Page", null, Microsoft.Web.WebView2.Core.CoreWebView2ContextMenuItemKind.Command);
				newItem.CustomItemSelected += delegate (object send, Object ex)
				{
					// Setting Source navigates the embedded view to the product page constant.
					webView_TabWebResources_WebInfo.Source = new Uri(_Hs35iqProductPage_Url);
				};
				menuList.Insert(0,newItem);
			};
		}
		// ............................................... WebView2 Management ...
		// ----------------------------------------------------------------------

        private void Allevex_Piq_St_MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved first, so they are stored even if the browser teardown below
            // fails.
            SaveSettings();
            // Stopping the timers keeps tick handlers from updating controls while the form is
            // being torn down.
            _FormDataUpdateTimer.Stop();
            _FormIoMonitorUpdateTimer.Stop();
            _FormLogoUpdateTimer.Stop();

			try
			{
				// The browser process id must be read before Dispose, since the CoreWebView2
				// object is no longer usable afterwards.
				var userDataFolder = webView_TabWebResources_WebInfo.CoreWebView2.Environment.UserDataFolder;
				var processID = Convert.ToInt32(webView_TabWebResources_WebInfo.CoreWebView2.BrowserProcessId);
				var p = Process.GetProcessById(processID);

				webView_TabWebResources_WebInfo.Dispose();
				// Waits up to 3000 ms for the browser process to exit after the control is
				// disposed, so its user data folder is released before the application ends. Any
				// exception, for example when the view never finished initializing or the process
				// has already exited, is swallowed so closing goes on.
				p.WaitForExit(3000);
			}
			catch
			{
			}
        }

        /// <summary>
        /// Parses a number by hand, accepting both '.' and ',' as the decimal mark. Spaces are
        /// skipped and parsing stops at the first other character, so "abc" or an empty box yields
        /// 0.
        /// </summary>
        private double GetValueFromTextBox(TextBox textBox, bool signed)
        {
            // fp becomes 1 at the decimal mark and is multiplied by 10 for each digit after it,
            // giving the divisor. For "12.5": val=125 and fp=10, so the result is 12.5.
            int fp = 0;
            bool neg = false;
            double val = 0;
            String txt = textBox.Text;
            for (int i = 0; i < txt.Length; i++)
            {
                char c = txt[i];
                if (signed)
                {
                    // Signs are honored only when signed is true, and the last sign seen wins. For
                    // "-3,25": neg=true, val=325 and fp=100, so the result is -3.25. When signed
                    // is false, a '-' stops parsing, so "-7" gives 0.
                    if (c == '+' || c == '-')
                    {
                        neg = c == '-';
                        continue;
                    }
                }
                if (c >= '0' && c <= '9')
                {
                    val = val * 10 + (c - '0');
                    if (fp != 0)
                        fp *= 10;
                }
                else if (c == '.' || c == ',')
                    fp = 1;
                else if (c == ' ')
                    continue;
                else
                    break;
            }
            // An fp of 0 means no decimal mark was seen, so the digits are used unscaled.
            return (val / (fp != 0 ? fp : 1)) * (neg ? -1 : 1);
        }

        /// <summary>
        /// Clamps the parsed value to the closed range [minValue, maxValue]. For example, with
        /// bounds 1 and 100, "0" gives 1 and "250" gives 100.
        /// </summary>
        private double GetValueFromTextBox(TextBox textBox, bool signed, double minValue, double maxValue)
        {
            double value = GetValueFromTextBox(textBox, signed);
            if (value <= minValue)
                value = minValue;
            if (value >= maxValue)
                value = maxValue;
            return value;
        }

        private void SaveSettings()
        {
            // The interface's display text is stored, not the port name, and LoadSettings restores
            // it by matching that text against the combo box items.
            Properties.Settings.Default.Communication_Interface = combobox_Interface.Text;

            Properties.Settings.Default.Firmware_File = _FirmwareFile;
            Properties.Settings.Default.Configuration_File = _ConfigurationFile;
			Properties.Settings.Default.Report_File = _ReportFile;

            Properties.Settings.Default.Software_License_Accepted = _SoftwareLicenseAccepted;

            // Save writes the user-scoped settings to disk; without it, the assignments above last
            // only for this process.
            Properties.Settings.Default.Save();
        }

        private void LoadSettings()
        {
            // Reload discards in-memory changes and rereads the persisted values.
            Properties.Settings.Default.Reload();

            // If the stored name is not among the current items, SelectedItem stays null and the
            // first item is selected instead; the placeholder entry guarantees that index 0
            // exists.
            combobox_Interface.SelectedItem = Properties.Settings.Default.Communication_Interface;
            if (combobox_Interface.SelectedItem == null)
                combobox_Interface.SelectedIndex = 0;

            _FirmwareFile = Properties.Settings.Default.Firmware_File;
            _ConfigurationFile = Properties.Settings.Default.Configuration_File;
			_ReportFile = Properties.Settings.Default.Report_File;

            _SoftwareLicenseAccepted = Properties.Settings.Default.Software_License_Accepted;
        }

		/// <summary>
		/// Appends version and date to the designer title, for example "Tool" becomes "Tool -
		/// &lt;version&gt; - &lt;date&gt;".
		/// </summary>
		private void InitFormTitle()
		{
			String title = this.Text;

            title += " - " + Allevex_Piq_St_ApplicationData.ModuleVersion();
			title += " - " + Allevex_Piq_St_ApplicationData.ModuleDate;

			this.Text = title;
		}

		/// <summary>
		/// Rebuilds the interface list from a fresh port table and tries to keep the user's current
		/// choice by its display text.
		/// </summary>
		private void UpdateComboboxInterface()
		{
			Hashtable newtable = Allevex_Ctb_SerialPorts.CreateSerialPortTable();
			if ( newtable != _SerialPorts )
			{
				_SerialPorts = newtable;
				// The text is captured before Items.Clear, which would otherwise lose the current
				// selection.
				String currentIf = combobox_Interface.Text;

				combobox_Interface.Items.Clear();
				if ( _SerialPorts.Count == 0 )
					combobox_Interface.Items.Add("No Serial Interfaces Detected");
				else
				{
					foreach( String name in newtable.Keys )
						combobox_Interface.Items.Add(name);	
				}

				combobox_Interface.SelectedItem = currentIf;
				if( combobox_Interface.SelectedItem == null )
				{
					// The previously selected interface is gone. The first entry is selected, and
					// an open connection is closed, since it used the port that vanished.
					combobox_Interface.SelectedIndex = 0;
					DeviceControlState dcs = BelvoTec_Application._DeviceControl.GetControlState();
					if (dcs == DeviceControlState.Connected)
						BelvoTec_Application._DeviceControl.DisconnectDevice();
				}
			}
		}

		protected override void WndProc( ref Message msg )
		{
			// Default processing runs first, so the window behaves normally before the extra
			// handling below.
			base.WndProc(ref msg);

			// Windows broadcasts WM_DEVICECHANGE when hardware such as a USB serial adapter is
			// added or removed, which triggers the port list refresh.
			if ( msg.Msg == Allevex_Ctb_Win32.WM_DEVICECHANGE )
				UpdateComboboxInterface();

			// Every message is passed on so the system menu helper can detect its own command,
			// such as About.
			_SystemMenu.HandleMessage(ref msg);
		}

		/// <summary>
		/// Shows a modal about box filled from the application's product and module data.
		/// </summary>
		private void OnSysMenuAbout()
		{
			Allevex_Ctb_AboutBox about = new Allevex_Ctb_AboutBox(Allevex_Piq_St_ApplicationData.ProductName,
										Allevex_Piq_St_ApplicationData.PartNumber,
										Allevex_Piq_St_ApplicationData.ModuleName,
										Allevex_Piq_St_ApplicationData.ModuleVersion(),
										Allevex_Piq_St_ApplicationData.ModuleDate,
										Allevex_Piq_St_ApplicationData.ModuleCopyright,
										Allevex_Piq_St_ApplicationData.ModuleAuthor);
			about.ShowDialog(this);
		}

        /// <summary>
        /// Toggles the connection. When connected, or when only the placeholder is listed, it
        /// disconnects; otherwise it connects to the port that belongs to the chosen interface.
        /// </summary>
        private void button_ConnectDevice_Click(object sender, EventArgs e)
        {
            String interfaceName = combobox_Interface.Text;

            DeviceControlState dcs = BelvoTec_Application._DeviceControl.GetControlState();
            if (dcs == DeviceControlState.Connected || interfaceName == "No Serial Interfaces Detected")
                BelvoTec_Application._DeviceControl.DisconnectDevice();
            else
            {
                // Looks up the real port name from the display text selected in the combo box.
                String portName = (String)_SerialPorts[interfaceName];
                // Device data is reset before the new connection is started.
                BelvoTec_Application._DeviceData.Reset();
                BelvoTec_Application._DeviceControl.ConnectDevice(portName);
            }

            // Restarts the logo blink reference time at the moment of the click.
            _TsLogoLedBlink = Allevex_Ctb_LibTime.GetStampMs();

            // Refreshes the form right away instead of waiting up to 100 ms for the next data
            // timer tick.
            UpdateFormData();
        }

        /// <summary>
        /// Fires every 100 ms on the UI thread and refreshes everything the form shows.
        /// </summary>
        private void FormDataUpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateFormData();
        }
	}
}
