/*
 * Shows the fault monitor settings in a modal dialog, together with six cable resistances that are
 * only displayed and never sent back. The constructor stores the starting values, fills the
 * controls and picks the combo entries; setting the calibration index there also fires the handler
 * that enables the resistance box only for manual calibration. The OK handler parses all six text
 * boxes, refuses the form if any of them fails, and then calls one device setter for each value
 * that differs from its starting copy. Wiring and calibration go together in a single
 * SetDeviceAttributes call, and the resistance is sent only for a manual calibration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalreNex;

namespace BelvoTec
{
    /// <summary>
    /// Edits the fault monitor settings and shows the cable resistances measured from the line
    /// currents. OK sends only what was changed and closes; a value that is not a number in its
    /// range is refused and the dialog stays open.
    /// </summary>
    public class Allevex_Piq_St_FaultMonitorConfigurationForm : Form
    {
        /// <summary>
        /// These are the starting values; the OK handler sends a setting only when the entered
        /// value differs from its copy here.
        /// </summary>
        private Allevex_Piq_Dio_DeviceData.LoadInputCalibration _LoadInputCalibration;
        private ushort _LoadInputResistance_ohm;
        private Allevex_Piq_Dio_DeviceData.AbzWiring _AbzWiring;
        /// <summary>
        /// The order is lower error, upper error, lower warning, upper warning, matching the
        /// indices the OK handler parses into.
        /// </summary>
        private short[] _TemperatureLimits_degC;
        private ushort _UpperCircularSpeedErrorLimit_rpm;

        /// <summary>
        /// Owns the tooltip and is disposed with the form.
        /// </summary>
        private IContainer components;
        private Button button_ok;
        private Button button_cancel;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        /// <summary>
        /// A plain combo whose index carries the meaning: 0 is MANUAL and 1 is AUTOMATIC, following
        /// the item order set in InitializeComponent.
        /// </summary>
        private ComboBox comboBox_LoadInputCalibration;
        private TextBox textBox_LoadInputResistance;
        private Label label1;
        private ComboBox_ImageAndText comboBox_AbzWiring;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox textBox_LowerPcbTemperatureErrorLimit;
        private TextBox textBox_UpperPcbTemperatureErrorLimit;
        private TextBox textBox_LowerPcbTemperatureWarningLimit;
        private TextBox textBox_UpperPcbTemperatureWarningLimit;
        private TextBox textBox_UpperCircularSpeedErrorLimit;
        private Label label_CableResistances;
        private ToolTip toolTip1;

        public Allevex_Piq_St_FaultMonitorConfigurationForm(Allevex_Piq_Dio_DeviceData.LoadInputCalibration loadInputCalibration,
                                                            ushort loadInputResistance_ohm,
                                                            bool abzWiringConfigurable,
                                                            Allevex_Piq_Dio_DeviceData.AbzWiring abzWiring,
                                                            short lowerPcbTemperatureErrorLimit_degC,
                                                            short upperPcbTemperatureErrorLimit_degC,
                                                            short lowerPcbTemperatureWarningLimit_degC,
                                                            short upperPcbTemperatureWarningLimit_degC,
                                                            ushort upperCircularSpeedErrorLimit_rpm,
                                                            ushort cableResistorANot_Ohm,
                                                            ushort cableResistorA_Ohm,
                                                            ushort cableResistorBNot_Ohm,
                                                            ushort cableResistorB_Ohm,
                                                            ushort cableResistorZNot_Ohm,
                                                            ushort cableResistorZ_Ohm)
        {
            // Must run first, because it creates the controls and wires up SelectedIndexChanged,
            // which the index set below relies on.
            InitializeComponent();

            _LoadInputCalibration = loadInputCalibration;
            _LoadInputResistance_ohm = loadInputResistance_ohm;
            _AbzWiring = abzWiring;
            _TemperatureLimits_degC = new short[] { lowerPcbTemperatureErrorLimit_degC, upperPcbTemperatureErrorLimit_degC, lowerPcbTemperatureWarningLimit_degC, upperPcbTemperatureWarningLimit_degC };
            _UpperCircularSpeedErrorLimit_rpm = upperCircularSpeedErrorLimit_rpm;

            // Any value other than Automatic, Undefined included, shows as Manual. Moving the
            // index away from -1 raises SelectedIndexChanged, so the resistance box starts out
            // enabled or disabled to match.
            comboBox_LoadInputCalibration.SelectedIndex = (loadInputCalibration == Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Automatic) ? 1 : 0;
            textBox_LoadInputResistance.Text = loadInputResistance_ohm.ToString();

            comboBox_AbzWiring.AddItem(Properties.Resources.Allevex_Piq_St_AbzWiring_Differential, "Differential", (uint)Allevex_Piq_Dio_DeviceData.AbzWiring.Differential);
            comboBox_AbzWiring.AddItem(Properties.Resources.Allevex_Piq_St_AbzWiring_SingleEnded, "Single Ended", (uint)Allevex_Piq_Dio_DeviceData.AbzWiring.SingleEnded);
            // Index 1 is Single Ended and 0 is Differential, matching the AddItem order above; any
            // other wiring value leaves nothing selected.
            comboBox_AbzWiring.SelectedIndex = (abzWiring == Allevex_Piq_Dio_DeviceData.AbzWiring.SingleEnded) ? 1 : (abzWiring == Allevex_Piq_Dio_DeviceData.AbzWiring.Differential) ? 0 : -1;
            // When wiring is not configurable the combo is disabled, and the OK handler then uses
            // the stored wiring, so no wiring change can be sent.
            comboBox_AbzWiring.Enabled = abzWiringConfigurable;

            textBox_LowerPcbTemperatureErrorLimit.Text = lowerPcbTemperatureErrorLimit_degC.ToString();
            textBox_UpperPcbTemperatureErrorLimit.Text = upperPcbTemperatureErrorLimit_degC.ToString();
            textBox_LowerPcbTemperatureWarningLimit.Text = lowerPcbTemperatureWarningLimit_degC.ToString();
            textBox_UpperPcbTemperatureWarningLimit.Text = upperPcbTemperatureWarningLimit_degC.ToString();
            textBox_UpperCircularSpeedErrorLimit.Text = upperCircularSpeedErrorLimit_rpm.ToString();

            // Each pair lists the plus line first, so cableResistorA_Ohm goes beside A+ and
            // cableResistorANot_Ohm beside A-, even though the parameters come in the other order.
            // For example, A=12 and ANot=13 show as "A+ : 12 Ω" followed by "A- : 13 Ω".
            label_CableResistances.Text = "A+ : " + cableResistorA_Ohm + " Ω\r\nA- : " + cableResistorANot_Ohm + " Ω\r\n" +
                                          "B+ : " + cableResistorB_Ohm + " Ω\r\nB- : " + cableResistorBNot_Ohm + " Ω\r\n" +
                                          "Z+ : " + cableResistorZ_Ohm + " Ω\r\nZ- : " + cableResistorZNot_Ohm + " Ω";

            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Raised both by the user and by the constructor's initial selection.
        /// </summary>
        void comboBox_LoadInputCalibration_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The resistance is entered only for a manual calibration.
            textBox_LoadInputResistance.Enabled = comboBox_LoadInputCalibration.SelectedIndex == 0;
        }

        /// <summary>
        /// Parses everything before sending anything, so one bad entry leaves the device untouched.
        /// </summary>
        void button_ok_Click(object sender, EventArgs e)
        {
            ushort loadInputResistance_ohm;
            short[] temperatureLimits_degC = new short[4];
            ushort upperCircularSpeedErrorLimit_rpm;
            // The || chain stops at the first text that fails, and a single message covers all
            // six. After trimming, the resistance and speed limit must lie in 0 to 65535 and the
            // temperatures in -32768 to 32767, so "70000" for the speed limit fails. The
            // resistance is parsed even when its box is disabled for automatic calibration, so any
            // text left in it must still be a valid number.
            if (!UInt16.TryParse(textBox_LoadInputResistance.Text.Trim(), out loadInputResistance_ohm)
                || !Int16.TryParse(textBox_LowerPcbTemperatureErrorLimit.Text.Trim(), out temperatureLimits_degC[0])
                || !Int16.TryParse(textBox_UpperPcbTemperatureErrorLimit.Text.Trim(), out temperatureLimits_degC[1])
                || !Int16.TryParse(textBox_LowerPcbTemperatureWarningLimit.Text.Trim(), out temperatureLimits_degC[2])
                || !Int16.TryParse(textBox_UpperPcbTemperatureWarningLimit.Text.Trim(), out temperatureLimits_degC[3])
                || !UInt16.TryParse(textBox_UpperCircularSpeedErrorLimit.Text.Trim(), out upperCircularSpeedErrorLimit_rpm))
            {
                MessageBox.Show(this, "Please enter every value as a whole number!", Text);
                return;
            }

            // Index 1 gives Automatic and every other index gives Manual, so this value is never
            // Undefined.
            Allevex_Piq_Dio_DeviceData.LoadInputCalibration loadInputCalibration = comboBox_LoadInputCalibration.SelectedIndex == 1 ? Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Automatic : Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Manual;
            Allevex_Piq_Dio_DeviceData.AbzWiring abzWiring = (Allevex_Piq_Dio_DeviceData.AbzWiring)comboBox_AbzWiring.GetReferenceValue(comboBox_AbzWiring.SelectedIndex);
            // A disabled combo is overridden with the stored wiring, so abzWiring equals
            // _AbzWiring and the check below sees no wiring change.
            if (!comboBox_AbzWiring.Enabled) abzWiring = _AbzWiring;

            // Only changed settings are sent; Undefined leaves an attribute as it is.
            if (loadInputCalibration != _LoadInputCalibration || (abzWiring != Allevex_Piq_Dio_DeviceData.AbzWiring.Undefined && abzWiring != _AbzWiring))
                BelvoTec_Application._DeviceControl.SetDeviceAttributes(Allevex_Piq_Dio_DeviceData.AbzVoltage.Undefined,
                                                                        abzWiring != _AbzWiring ? abzWiring : Allevex_Piq_Dio_DeviceData.AbzWiring.Undefined,
                                                                        Allevex_Piq_Dio_DeviceData.FaultVoltage.Undefined,
                                                                        loadInputCalibration != _LoadInputCalibration ? loadInputCalibration : Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Undefined);
            // Sent after the attribute call above, and only while Manual is chosen; with
            // Automatic, any typed resistance is ignored.
            if (loadInputCalibration == Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Manual && loadInputResistance_ohm != _LoadInputResistance_ohm)
                BelvoTec_Application._DeviceControl.SetLoadInputResistance(loadInputResistance_ohm);
            // Each limit is compared and sent on its own, in array order, so changing one
            // temperature limit sends only that one.
            if (temperatureLimits_degC[0] != _TemperatureLimits_degC[0])
                BelvoTec_Application._DeviceControl.SetLowerPcbTemperatureErrorLimit(temperatureLimits_degC[0]);
            if (temperatureLimits_degC[1] != _TemperatureLimits_degC[1])
                BelvoTec_Application._DeviceControl.SetUpperPcbTemperatureErrorLimit(temperatureLimits_degC[1]);
            if (temperatureLimits_degC[2] != _TemperatureLimits_degC[2])
                BelvoTec_Application._DeviceControl.SetLowerPcbTemperatureWarningLimit(temperatureLimits_degC[2]);
            if (temperatureLimits_degC[3] != _TemperatureLimits_degC[3])
                BelvoTec_Application._DeviceControl.SetUpperPcbTemperatureWarningLimit(temperatureLimits_degC[3]);
            if (upperCircularSpeedErrorLimit_rpm != _UpperCircularSpeedErrorLimit_rpm)
                BelvoTec_Application._DeviceControl.SetUpperCircularSpeedErrorLimit(upperCircularSpeedErrorLimit_rpm);

            // Closes the dialog with OK only after every changed value has been passed to its
            // setter.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposing the container frees the tooltip; base.Dispose then frees the form and its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: five group boxes stacked down the form, then Cancel and OK at the
        /// bottom. The MANUAL/AUTOMATIC item order here defines what each index means to the
        /// constructor and the OK handler. The SelectedIndexChanged hookup made here must exist
        /// before the constructor sets that index.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            button_ok = new Button();
            button_cancel = new Button();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            groupBox3 = new GroupBox();
            groupBox4 = new GroupBox();
            groupBox5 = new GroupBox();
            comboBox_LoadInputCalibration = new ComboBox();
            textBox_LoadInputResistance = new TextBox();
            label1 = new Label();
            comboBox_AbzWiring = new ComboBox_ImageAndText();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            textBox_LowerPcbTemperatureErrorLimit = new TextBox();
            textBox_UpperPcbTemperatureErrorLimit = new TextBox();
            textBox_LowerPcbTemperatureWarningLimit = new TextBox();
            textBox_UpperPcbTemperatureWarningLimit = new TextBox();
            textBox_UpperCircularSpeedErrorLimit = new TextBox();
            label_CableResistances = new Label();
            toolTip1 = new ToolTip(components);
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            SuspendLayout();
            //
            // groupBox1: load input
            //
            comboBox_LoadInputCalibration.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_LoadInputCalibration.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            comboBox_LoadInputCalibration.Items.AddRange(new object[] { "MANUAL", "AUTOMATIC" });
            comboBox_LoadInputCalibration.Location = new Point(11, 24);
            comboBox_LoadInputCalibration.Name = "comboBox_LoadInputCalibration";
            comboBox_LoadInputCalibration.Size = new Size(150, 24);
            comboBox_LoadInputCalibration.TabIndex = 0;
            comboBox_LoadInputCalibration.SelectedIndexChanged += new EventHandler(comboBox_LoadInputCalibration_SelectedIndexChanged);
            textBox_LoadInputResistance.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            textBox_LoadInputResistance.Location = new Point(180, 24);
            textBox_LoadInputResistance.Name = "textBox_LoadInputResistance";
            textBox_LoadInputResistance.Size = new Size(100, 22);
            textBox_LoadInputResistance.TabIndex = 1;
            toolTip1.SetToolTip(textBox_LoadInputResistance, "Load input resistance in Ohm, used with a manual calibration.");
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            label1.Location = new Point(286, 27);
            label1.Name = "label1";
            label1.Text = "Ohm (Ω)";
            groupBox1.Controls.Add(comboBox_LoadInputCalibration);
            groupBox1.Controls.Add(textBox_LoadInputResistance);
            groupBox1.Controls.Add(label1);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(14, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(422, 60);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "LOAD INPUT CALIBRATION / RESISTANCE";
            //
            // groupBox2: ABZ wiring
            //
            comboBox_AbzWiring.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_AbzWiring.ItemHeight = 70;
            comboBox_AbzWiring.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_AbzWiring.Location = new Point(11, 24);
            comboBox_AbzWiring.Name = "comboBox_AbzWiring";
            comboBox_AbzWiring.Size = new Size(400, 74);
            comboBox_AbzWiring.TabIndex = 0;
            groupBox2.Controls.Add(comboBox_AbzWiring);
            groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(14, 78);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(422, 100);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "ABZ WIRING";
            //
            // groupBox3: PCB temperature limits
            //
            label2.AutoSize = true;
            label2.Location = new Point(11, 27);
            label2.Name = "label2";
            label2.Text = "LOWER ERROR LIMIT (°C)";
            textBox_LowerPcbTemperatureErrorLimit.Location = new Point(250, 24);
            textBox_LowerPcbTemperatureErrorLimit.Name = "textBox_LowerPcbTemperatureErrorLimit";
            textBox_LowerPcbTemperatureErrorLimit.Size = new Size(100, 20);
            textBox_LowerPcbTemperatureErrorLimit.TabIndex = 0;
            label3.AutoSize = true;
            label3.Location = new Point(11, 53);
            label3.Name = "label3";
            label3.Text = "UPPER ERROR LIMIT (°C)";
            textBox_UpperPcbTemperatureErrorLimit.Location = new Point(250, 50);
            textBox_UpperPcbTemperatureErrorLimit.Name = "textBox_UpperPcbTemperatureErrorLimit";
            textBox_UpperPcbTemperatureErrorLimit.Size = new Size(100, 20);
            textBox_UpperPcbTemperatureErrorLimit.TabIndex = 1;
            label4.AutoSize = true;
            label4.Location = new Point(11, 79);
            label4.Name = "label4";
            label4.Text = "LOWER WARNING LIMIT (°C)";
            textBox_LowerPcbTemperatureWarningLimit.Location = new Point(250, 76);
            textBox_LowerPcbTemperatureWarningLimit.Name = "textBox_LowerPcbTemperatureWarningLimit";
            textBox_LowerPcbTemperatureWarningLimit.Size = new Size(100, 20);
            textBox_LowerPcbTemperatureWarningLimit.TabIndex = 2;
            label5.AutoSize = true;
            label5.Location = new Point(11, 105);
            label5.Name = "label5";
            label5.Text = "UPPER WARNING LIMIT (°C)";
            textBox_UpperPcbTemperatureWarningLimit.Location = new Point(250, 102);
            textBox_UpperPcbTemperatureWarningLimit.Name = "textBox_UpperPcbTemperatureWarningLimit";
            textBox_UpperPcbTemperatureWarningLimit.Size = new Size(100, 20);
            textBox_UpperPcbTemperatureWarningLimit.TabIndex = 3;
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(textBox_LowerPcbTemperatureErrorLimit);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(textBox_UpperPcbTemperatureErrorLimit);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(textBox_LowerPcbTemperatureWarningLimit);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(textBox_UpperPcbTemperatureWarningLimit);
            groupBox3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox3.Location = new Point(14, 184);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(422, 134);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "PCB TEMPERATURE LIMITS";
            //
            // groupBox4: upper circular speed error limit
            //
            textBox_UpperCircularSpeedErrorLimit.Location = new Point(11, 24);
            textBox_UpperCircularSpeedErrorLimit.Name = "textBox_UpperCircularSpeedErrorLimit";
            textBox_UpperCircularSpeedErrorLimit.Size = new Size(100, 20);
            textBox_UpperCircularSpeedErrorLimit.TabIndex = 0;
            groupBox4.Controls.Add(textBox_UpperCircularSpeedErrorLimit);
            groupBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox4.Location = new Point(14, 324);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(422, 56);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "UPPER CIRCULAR SPEED ERROR LIMIT (RPM)";
            //
            // groupBox5: measured cable resistances
            //
            label_CableResistances.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            label_CableResistances.Location = new Point(11, 20);
            label_CableResistances.Name = "label_CableResistances";
            label_CableResistances.Size = new Size(400, 110);
            label_CableResistances.Text = "-";
            groupBox5.Controls.Add(label_CableResistances);
            groupBox5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox5.Location = new Point(14, 386);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(422, 136);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "MEASURED CABLE RESISTANCES";
            //
            // button_ok
            //
            button_ok.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_ok.Location = new Point(229, 534);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(207, 45);
            button_ok.TabIndex = 5;
            button_ok.Text = "OK";
            toolTip1.SetToolTip(button_ok, "Sends the changed settings to the device.");
            button_ok.UseVisualStyleBackColor = true;
            button_ok.Click += new EventHandler(button_ok_Click);
            //
            // button_cancel
            //
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_cancel.Location = new Point(14, 534);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(207, 45);
            button_cancel.TabIndex = 6;
            button_cancel.Text = "CANCEL";
            button_cancel.UseVisualStyleBackColor = true;
            //
            // Allevex_Piq_St_FaultMonitorConfigurationForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_cancel;
            ClientSize = new Size(450, 592);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Controls.Add(groupBox3);
            Controls.Add(groupBox4);
            Controls.Add(groupBox5);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.BelvoTec;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Allevex_Piq_St_FaultMonitorConfigurationForm";
            Text = Allevex_Piq_St_ApplicationData.ModuleName + " - Fault Monitor Configuration";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox5.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
