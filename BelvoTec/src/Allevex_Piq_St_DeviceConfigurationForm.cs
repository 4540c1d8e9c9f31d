/*
 * Shows the current encoder settings in a modal dialog, lets the user change them, and on OK
 * pushes only the differences to the device through BelvoTec_Application._DeviceControl. The
 * constructor keeps a copy of every value it was given and fills one text box and five image combo
 * boxes, where each item carries its enum value as a uint; Select then marks the item holding the
 * current value. The OK handler reads the controls back, casts the stored uints to the enums, and
 * compares each one with its copy to decide which setter to call. The form closes only when that
 * handler sets DialogResult, or through Cancel or Escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalreNex;

namespace BelvoTec
{
    /// <summary>
    /// Edits the encoder configuration. OK sends only what was changed and closes; a pulse count
    /// that is empty or not a number is refused and the dialog stays open.
    /// </summary>
    public class Allevex_Piq_St_DeviceConfigurationForm : Form
    {
        /// <summary>
        /// These are the values the dialog opened with, and the OK handler compares against them so
        /// that untouched settings are not sent again.
        /// </summary>
        private uint _PulsesPerRevolution;
        private Allevex_Piq_Dio_DeviceData.Phasing _Phasing;
        private Allevex_Piq_Dio_DeviceData.ZGating _ZGating;
        private Allevex_Piq_Dio_DeviceData.ZPolarity _ZPolarity;
        private Allevex_Piq_Dio_DeviceData.AbzVoltage _AbzVoltage;
        private Allevex_Piq_Dio_DeviceData.FaultVoltage _FaultVoltage;

        /// <summary>
        /// Owns the tooltip created in InitializeComponent and is disposed with the form.
        /// </summary>
        private IContainer components;
        private Button button_ok;
        private Button button_cancel;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private TextBox textBox_PulsesPerRevolution;
        /// <summary>
        /// Each item holds an image, a caption and a uint reference value, which is the enum value
        /// cast to uint.
        /// </summary>
        private ComboBox_ImageAndText comboBox_Phasing;
        private ComboBox_ImageAndText comboBox_ZGating;
        private ComboBox_ImageAndText comboBox_ZPolarity;
        private ComboBox_ImageAndText comboBox_AbzVoltage;
        private ComboBox_ImageAndText comboBox_FaultVoltage;
        private ToolTip toolTip1;

        public Allevex_Piq_St_DeviceConfigurationForm(uint pulsesPerRevolution,
                                                      Allevex_Piq_Dio_DeviceData.Phasing phasing,
                                                      Allevex_Piq_Dio_DeviceData.ZGating zGating,
                                                      Allevex_Piq_Dio_DeviceData.ZPolarity zPolarity,
                                                      Allevex_Piq_Dio_DeviceData.AbzVoltage abzVoltage,
                                                      Allevex_Piq_Dio_DeviceData.FaultVoltage faultVoltage)
        {
            // Runs first so that every control exists before the fields and items below are set.
            InitializeComponent();

            _PulsesPerRevolution = pulsesPerRevolution;
            _Phasing = phasing;
            _ZGating = zGating;
            _ZPolarity = zPolarity;
            _AbzVoltage = abzVoltage;
            _FaultVoltage = faultVoltage;

            // Shown as decimal digits; button_ok_Click parses the text back with UInt32.TryParse.
            textBox_PulsesPerRevolution.Text = pulsesPerRevolution.ToString();

            // Both selecting and reading go through the reference value, not the item position, so
            // reordering these AddItem calls changes only the display order.
            comboBox_Phasing.AddItem(Properties.Resources.Allevex_Piq_St_Phasing_AleadingB, "A leading B", (uint)Allevex_Piq_Dio_DeviceData.Phasing.AleadingB);
            comboBox_Phasing.AddItem(Properties.Resources.Allevex_Piq_St_Phasing_BleadingA, "B leading A", (uint)Allevex_Piq_Dio_DeviceData.Phasing.BleadingA);
            Select(comboBox_Phasing, (uint)phasing);

            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatABis00, "Z at AB is Low/Low", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_00);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatABis01, "Z at AB is Low/High", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_01);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatABis10, "Z at AB is High/low", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_10);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatABis11, "Z at AB is High/High", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_11);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatAis0, "Z at A is Low", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatA_0);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatAis1, "Z at A is High", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatA_1);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatBis0, "Z at B is Low", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatB_0);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatBis1, "Z at B is High", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatB_1);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatA, "Z at A", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatA);
            comboBox_ZGating.AddItem(Properties.Resources.Allevex_Piq_St_ZGating_ZatB, "Z at B", (uint)Allevex_Piq_Dio_DeviceData.ZGating.ZatB);
            Select(comboBox_ZGating, (uint)zGating);

            comboBox_ZPolarity.AddItem(Properties.Resources.Allevex_Piq_St_ZPolarity_StandardHigh, "Standard High", (uint)Allevex_Piq_Dio_DeviceData.ZPolarity.StandardActiveHigh);
            comboBox_ZPolarity.AddItem(Properties.Resources.Allevex_Piq_St_ZPolarity_InvertedLow, "Inverted Low", (uint)Allevex_Piq_Dio_DeviceData.ZPolarity.InvertedActiveLow);
            Select(comboBox_ZPolarity, (uint)zPolarity);

            comboBox_AbzVoltage.AddItem(Properties.Resources.Allevex_Piq_St_AbzVoltage_Ttl, "TTL", (uint)Allevex_Piq_Dio_DeviceData.AbzVoltage.Ttl);
            comboBox_AbzVoltage.AddItem(Properties.Resources.Allevex_Piq_St_AbzVoltage_Htl, "HTL", (uint)Allevex_Piq_Dio_DeviceData.AbzVoltage.Htl);
            Select(comboBox_AbzVoltage, (uint)abzVoltage);

            comboBox_FaultVoltage.AddItem(Properties.Resources.Allevex_Piq_St_FaultVoltage_Ttl, "TTL", (uint)Allevex_Piq_Dio_DeviceData.FaultVoltage.Ttl);
            comboBox_FaultVoltage.AddItem(Properties.Resources.Allevex_Piq_St_FaultVoltage_Htl, "HTL", (uint)Allevex_Piq_Dio_DeviceData.FaultVoltage.Htl);
            Select(comboBox_FaultVoltage, (uint)faultVoltage);

            // Centres the dialog over its owner and keeps it off the taskbar.
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Selects the entry that carries the value; an undefined value leaves nothing selected.
        /// </summary>
        private static void Select(ComboBox_ImageAndText comboBox, uint value)
        {
            // Checks every item without stopping at a match, so if two items carried the same
            // value the later one would end up selected. With no match, SelectedIndex is not
            // touched.
            for (int index = 0; index < comboBox.Items.Count; index++)
            {
                if (comboBox.GetReferenceValue(index) == value) comboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Validates the pulse count first; the combo values are read and any changes sent only
        /// after it parses.
        /// </summary>
        void button_ok_Click(object sender, EventArgs e)
        {
            uint pulsesPerRevolution;
            // Surrounding blanks are trimmed. A negative number, a fraction, empty text or
            // anything above UInt32.MaxValue fails, for example "-5", "1.5" or "4294967296", while
            // "0" parses and is accepted.
            if (!UInt32.TryParse(textBox_PulsesPerRevolution.Text.Trim(), out pulsesPerRevolution))
            {
                // Returning without setting DialogResult keeps the dialog open with the user's
                // text still in place.
                MessageBox.Show(this, "Please enter the pulses per revolution as a whole number!", Text);
                return;
            }

            // Each cast turns the stored uint straight back into its enum.
            Allevex_Piq_Dio_DeviceData.Phasing phasing = (Allevex_Piq_Dio_DeviceData.Phasing)comboBox_Phasing.GetReferenceValue(comboBox_Phasing.SelectedIndex);
            Allevex_Piq_Dio_DeviceData.ZGating zGating = (Allevex_Piq_Dio_DeviceData.ZGating)comboBox_ZGating.GetReferenceValue(comboBox_ZGating.SelectedIndex);
            Allevex_Piq_Dio_DeviceData.ZPolarity zPolarity = (Allevex_Piq_Dio_DeviceData.ZPolarity)comboBox_ZPolarity.GetReferenceValue(comboBox_ZPolarity.SelectedIndex);
            Allevex_Piq_Dio_DeviceData.AbzVoltage abzVoltage = (Allevex_Piq_Dio_DeviceData.AbzVoltage)comboBox_AbzVoltage.GetReferenceValue(comboBox_AbzVoltage.SelectedIndex);
            Allevex_Piq_Dio_DeviceData.FaultVoltage faultVoltage = (Allevex_Piq_Dio_DeviceData.FaultVoltage)comboBox_FaultVoltage.GetReferenceValue(comboBox_FaultVoltage.SelectedIndex);

            // Only changed settings are sent; an entry left unselected gives 0 (Undefined), which
            // counts as unchanged.
            if (pulsesPerRevolution != _PulsesPerRevolution)
                BelvoTec_Application._DeviceControl.SetPulsesPerRevolution(pulsesPerRevolution);
            // A change is judged against the copy from the constructor, so picking another entry
            // and then reselecting the original sends nothing.
            if (phasing != Allevex_Piq_Dio_DeviceData.Phasing.Undefined && phasing != _Phasing)
                BelvoTec_Application._DeviceControl.SetPhasing(phasing);
            if (zGating != Allevex_Piq_Dio_DeviceData.ZGating.Undefined && zGating != _ZGating)
                BelvoTec_Application._DeviceControl.SetZGating(zGating);
            if (zPolarity != Allevex_Piq_Dio_DeviceData.ZPolarity.Undefined && zPolarity != _ZPolarity)
                BelvoTec_Application._DeviceControl.SetZPolarity(zPolarity);
            // Both voltages share one SetDeviceAttributes call, in which Undefined in any of the
            // four slots means leave as is; this dialog always passes Undefined for wiring and
            // load input calibration. Example: opened with AbzVoltage Ttl and FaultVoltage Ttl,
            // the user picks Htl for ABZ only, so the call becomes (Htl, Undefined, Undefined,
            // Undefined).
            if ((abzVoltage != Allevex_Piq_Dio_DeviceData.AbzVoltage.Undefined && abzVoltage != _AbzVoltage) || (faultVoltage != Allevex_Piq_Dio_DeviceData.FaultVoltage.Undefined && faultVoltage != _FaultVoltage))
                BelvoTec_Application._DeviceControl.SetDeviceAttributes(abzVoltage != _AbzVoltage ? abzVoltage : Allevex_Piq_Dio_DeviceData.AbzVoltage.Undefined,
                                                                        Allevex_Piq_Dio_DeviceData.AbzWiring.Undefined,
                                                                        faultVoltage != _FaultVoltage ? faultVoltage : Allevex_Piq_Dio_DeviceData.FaultVoltage.Undefined,
                                                                        Allevex_Piq_Dio_DeviceData.LoadInputCalibration.Undefined);

            // Setting DialogResult closes the modal dialog and reports OK to the caller; it is
            // reached only after every changed setting has been passed to its setter.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Frees the component container, and with it the tooltip, before the base form releases
        /// its controls.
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
        /// Builds the fixed layout: six group boxes stacked down the form, each holding one editor,
        /// then Cancel on the left and OK on the right. The combo boxes are owner-drawn with
        /// 70-pixel items to fit their images, and DropDownList limits the user to the listed
        /// entries. Only OK gets a Click handler; Cancel closes through its DialogResult and the
        /// form's CancelButton.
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
            groupBox6 = new GroupBox();
            textBox_PulsesPerRevolution = new TextBox();
            comboBox_Phasing = new ComboBox_ImageAndText();
            comboBox_ZGating = new ComboBox_ImageAndText();
            comboBox_ZPolarity = new ComboBox_ImageAndText();
            comboBox_AbzVoltage = new ComboBox_ImageAndText();
            comboBox_FaultVoltage = new ComboBox_ImageAndText();
            toolTip1 = new ToolTip(components);
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox6.SuspendLayout();
            SuspendLayout();
            //
            // textBox_PulsesPerRevolution
            //
            textBox_PulsesPerRevolution.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            textBox_PulsesPerRevolution.Location = new Point(11, 24);
            textBox_PulsesPerRevolution.Name = "textBox_PulsesPerRevolution";
            textBox_PulsesPerRevolution.Size = new Size(400, 29);
            textBox_PulsesPerRevolution.TabIndex = 0;
            toolTip1.SetToolTip(textBox_PulsesPerRevolution, "Pulses per revolution of the A and B signals.");
            //
            // comboBox_Phasing, comboBox_ZGating, comboBox_ZPolarity, comboBox_AbzVoltage, comboBox_FaultVoltage
            //
            comboBox_Phasing.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_Phasing.ItemHeight = 70;
            comboBox_Phasing.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Phasing.Location = new Point(11, 24);
            comboBox_Phasing.Name = "comboBox_Phasing";
            comboBox_Phasing.Size = new Size(400, 74);
            comboBox_Phasing.TabIndex = 0;
            comboBox_ZGating.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_ZGating.ItemHeight = 70;
            comboBox_ZGating.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ZGating.Location = new Point(11, 24);
            comboBox_ZGating.Name = "comboBox_ZGating";
            comboBox_ZGating.Size = new Size(400, 74);
            comboBox_ZGating.TabIndex = 0;
            comboBox_ZPolarity.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_ZPolarity.ItemHeight = 70;
            comboBox_ZPolarity.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ZPolarity.Location = new Point(11, 24);
            comboBox_ZPolarity.Name = "comboBox_ZPolarity";
            comboBox_ZPolarity.Size = new Size(400, 74);
            comboBox_ZPolarity.TabIndex = 0;
            comboBox_AbzVoltage.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_AbzVoltage.ItemHeight = 70;
            comboBox_AbzVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_AbzVoltage.Location = new Point(11, 24);
            comboBox_AbzVoltage.Name = "comboBox_AbzVoltage";
            comboBox_AbzVoltage.Size = new Size(400, 74);
            comboBox_AbzVoltage.TabIndex = 0;
            comboBox_FaultVoltage.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox_FaultVoltage.ItemHeight = 70;
            comboBox_FaultVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_FaultVoltage.Location = new Point(11, 24);
            comboBox_FaultVoltage.Name = "comboBox_FaultVoltage";
            comboBox_FaultVoltage.Size = new Size(400, 74);
            comboBox_FaultVoltage.TabIndex = 0;
            //
            // groupBox1 .. groupBox6
            //
            groupBox1.Controls.Add(textBox_PulsesPerRevolution);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(14, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(422, 66);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "PULSES PER REVOLUTION";
            groupBox2.Controls.Add(comboBox_Phasing);
            groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(14, 84);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(422, 100);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "PHASING";
            groupBox3.Controls.Add(comboBox_ZGating);
            groupBox3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox3.Location = new Point(14, 190);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(422, 100);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Z-GATING";
            groupBox4.Controls.Add(comboBox_ZPolarity);
            groupBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox4.Location = new Point(14, 296);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(422, 100);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "Z-POLARITY";
            groupBox5.Controls.Add(comboBox_AbzVoltage);
            groupBox5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox5.Location = new Point(14, 402);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(422, 100);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "ABZ SIGNAL VOLTAGE";
            groupBox6.Controls.Add(comboBox_FaultVoltage);
            groupBox6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox6.Location = new Point(14, 508);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(422, 100);
            groupBox6.TabIndex = 5;
            groupBox6.TabStop = false;
            groupBox6.Text = "FAULT SIGNAL VOLTAGE";
            //
            // button_ok
            //
            button_ok.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_ok.Location = new Point(229, 620);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(207, 45);
            button_ok.TabIndex = 6;
            button_ok.Text = "OK";
            toolTip1.SetToolTip(button_ok, "Sends the changed settings to the device.\r\nNote that changes made to the device configuration become active immediately.");
            button_ok.UseVisualStyleBackColor = true;
            button_ok.Click += new EventHandler(button_ok_Click);
            //
            // button_cancel
            //
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_cancel.Location = new Point(14, 620);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(207, 45);
            button_cancel.TabIndex = 7;
            button_cancel.Text = "CANCEL";
            button_cancel.UseVisualStyleBackColor = true;
            //
            // Allevex_Piq_St_DeviceConfigurationForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_cancel;
            ClientSize = new Size(450, 678);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Controls.Add(groupBox3);
            Controls.Add(groupBox4);
            Controls.Add(groupBox5);
            Controls.Add(groupBox6);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.BelvoTec;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Allevex_Piq_St_DeviceConfigurationForm";
            Text = Allevex_Piq_St_ApplicationData.ModuleName + " - Device Configuration";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
