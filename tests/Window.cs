using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BelvoTec;
using DalreNex;

namespace ServiceTool.Tests
{
    /// <summary>
    /// The tool's main window as BelvoTec_Application joins it, driven on its own UI thread against
    /// a device stand-in linked at a /dev/ttyUSB port, where the tool looks for interfaces.
    /// </summary>
    public sealed class Window
    {
        public readonly Allevex_Piq_St_MainForm Form;
        public readonly string Port;

        /// <summary>
        /// Starts a fresh device stand-in, opens the window, runs the steps and closes both.
        /// </summary>
        public static void Run(WindowFixture fixture, Action<Window> steps, string deviceArguments = "")
        {
            Process device = DeviceLink.StartDevice(fixture.Port, deviceArguments);
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                Window window = null;
                try
                {
                    window = new Window(fixture.Port);
                    steps(window);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    window?.Close();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            bool ended = ui.Join(120000);
            try { device.Kill(); device.WaitForExit(2000); } catch { }
            // a killed socat leaves its link behind
            File.Delete(fixture.Port);
            if (!ended) throw new TimeoutException("window steps did not end");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Where the license agreement shows, the agreement step answers it; else it gets ACCEPT,
        /// as a user gets past it.
        /// </summary>
        public Window(string port, Action<Allevex_Piq_St_SoftwareLicenseAgreementForm> agreement = null)
        {
            Port = port;
            System.Windows.Forms.Timer answer = WhenShown(agreement ?? (dialog => Find<Button>(dialog, "button_ok").PerformClick()));
            Form = new Allevex_Piq_St_MainForm();
            answer.Dispose();
            Form.Show();
            Pump(200);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Allevex_Piq_St_MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(Allevex_Piq_St_MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Form, value);
        }

        public string Text(string labelName)
        {
            return Get<Control>(labelName).Text;
        }

        public void Click(string buttonName)
        {
            Get<Button>(buttonName).PerformClick();
        }

        /// <summary>
        /// A mouse click as the control raises it, at a point of the control.
        /// </summary>
        public static void MouseClick(Control control, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Clicks the middle of a cell of a fault grid.
        /// </summary>
        public void ClickCell(string gridName, int column, int row)
        {
            DataGridView grid = Get<DataGridView>(gridName);
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseClick(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
        }

        public void SelectTab(string caption)
        {
            TabControl tabs = Get<TabControl>("tabControl_MainForm");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(page => page.Text == caption);
            Pump(200);
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Until(Func<bool> condition, int timeoutMs = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) throw new TimeoutException("window condition not reached");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static Allevex_Piq_Dio_DeviceData.ServiceData ServiceData()
        {
            Allevex_Piq_Dio_DeviceData.ServiceData serviceData = null;
            BelvoTec_Application._DeviceData.GetServiceData(ref serviceData);
            return serviceData;
        }

        /// <summary>
        /// Waits until the device's service data, asked for by the window itself, fulfils the
        /// condition.
        /// </summary>
        public static void UntilDevice(Func<Allevex_Piq_Dio_DeviceData.ServiceData, bool> condition)
        {
            Until(() => condition(ServiceData()));
        }

        public void Connect()
        {
            Get<ComboBox>("combobox_Interface").SelectedItem = Port;
            Click("button_ConnectDevice");
            Until(() => BelvoTec_Application._DeviceControl.GetControlState() == DeviceControlState.Connected && Text("label_TabDeviceInfo_DeviceCharasteristics_ModelNumber") != "-");
        }

        public void Close()
        {
            if (Form.IsDisposed) return;
            if (BelvoTec_Application._DeviceControl.GetControlState() != DeviceControlState.Disconnected)
            {
                Until(() => BelvoTec_Application._DeviceControl.GetControlState() != DeviceControlState.Connecting);
                BelvoTec_Application._DeviceControl.DisconnectDevice();
                Until(() => BelvoTec_Application._DeviceControl.GetControlState() == DeviceControlState.Disconnected);
            }
            Form.Close();
            Form.Dispose();
            Pump(50);
        }

        // ---------------------------------------------------------------- modal dialogs

        /// <summary>
        /// Answers the next window the match finds, from a timer that ticks inside its modal loop.
        /// </summary>
        public static System.Windows.Forms.Timer WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && match(form));
                if (shown == null) return;
                timer.Stop();
                timer.Dispose();
                answer(shown);
            };
            timer.Start();
            return timer;
        }

        public static System.Windows.Forms.Timer WhenShown<TForm>(Action<TForm> answer) where TForm : Form
        {
            return WhenShown(form => form is TForm, form => answer((TForm)form));
        }

        /// <summary>
        /// Answers the next message box with the button of that caption and hands on its text.
        /// </summary>
        public static void AnswerMessage(string button, Action<string> message = null)
        {
            WhenShown(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                message?.Invoke((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// Answers the next open or save dialog with the file, typed into its file name box.
        /// </summary>
        public static void AnswerFileDialog(string file)
        {
            WhenShown(form => form.GetType().Name == "DialogForm", form =>
            {
                form.Controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown && box.GetType() == typeof(ComboBox)).Text = file;
                form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }
    }

    /// <summary>
    /// The port the window tests link their device stand-ins at, and the end of the tool's
    /// control thread once they are done.
    /// </summary>
    public sealed class WindowFixture : IDisposable
    {
        public readonly string Port = Enumerable.Range(0, 10).Reverse().Select(n => "/dev/ttyUSB" + n).First(path => !File.Exists(path));

        public WindowFixture()
        {
            // Mono's file dialog falls back to the desktop folder when the folder it remembers (a
            // test's removed folder) is gone, and stops at a message box where there is none.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetTempPath());
        }

        public void Dispose()
        {
            BelvoTec_Application._DeviceControl.Close();
        }
    }
}
