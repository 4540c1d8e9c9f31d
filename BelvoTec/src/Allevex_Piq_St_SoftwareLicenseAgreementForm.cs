/*
 * Shows a license agreement read from a file in a read-only rich text box as a dialog. ACCEPT and
 * DECLINE close it through their DialogResult values, so callers check the result of ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTec
{
    public class Allevex_Piq_St_SoftwareLicenseAgreementForm : Form
    {
        private IContainer components;
        private Button button_ok;
        private Button button_cancel;
        private GroupBox groupBox10;
        private ToolTip toolTip1;
        private RichTextBox richTextBox_SoftwareLicenseAgreement;

        public Allevex_Piq_St_SoftwareLicenseAgreementForm(string softwareLicenseAgreementFile)
        {
            InitializeComponent();

            // LoadFile with only a path expects RTF content and replaces the "-" placeholder text
            // set in InitializeComponent.
            richTextBox_SoftwareLicenseAgreement.LoadFile(softwareLicenseAgreementFile);

            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Accepting needs no code here, because DialogResult.OK on the button closes the dialog.
        /// </summary>
        void button_ok_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases that too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Allevex_Piq_St_SoftwareLicenseAgreementForm));
            button_ok = new Button();
            button_cancel = new Button();
            groupBox10 = new GroupBox();
            richTextBox_SoftwareLicenseAgreement = new RichTextBox();
            toolTip1 = new ToolTip(components);
            groupBox10.SuspendLayout();
            SuspendLayout();
            //
            // button_ok
            //
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_ok.Location = new Point(481, 470);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(447, 45);
            button_ok.TabIndex = 189;
            button_ok.Text = "ACCEPT";
            toolTip1.SetToolTip(button_ok, "Sends the configuration to the device which stores it into non volatile memory.\r\nNote that changes made to the device configuration become active immediately.");
            button_ok.UseVisualStyleBackColor = true;
            button_ok.Click += new EventHandler(button_ok_Click);
            //
            // button_cancel
            //
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_cancel.Location = new Point(15, 470);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(447, 45);
            button_cancel.TabIndex = 188;
            button_cancel.Text = "DECLINE";
            button_cancel.UseVisualStyleBackColor = true;
            //
            // groupBox10
            //
            groupBox10.Controls.Add(richTextBox_SoftwareLicenseAgreement);
            groupBox10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox10.ForeColor = SystemColors.ControlText;
            groupBox10.Location = new Point(14, 12);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size(913, 447);
            groupBox10.TabIndex = 191;
            groupBox10.TabStop = false;
            groupBox10.Text = "SOFTWARE LICENSE AGREEMENT";
            //
            // richTextBox_SoftwareLicenseAgreement
            //
            richTextBox_SoftwareLicenseAgreement.BorderStyle = BorderStyle.FixedSingle;
            richTextBox_SoftwareLicenseAgreement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            richTextBox_SoftwareLicenseAgreement.Location = new Point(11, 20);
            richTextBox_SoftwareLicenseAgreement.Name = "richTextBox_SoftwareLicenseAgreement";
            richTextBox_SoftwareLicenseAgreement.ReadOnly = true;
            richTextBox_SoftwareLicenseAgreement.Size = new Size(890, 414);
            richTextBox_SoftwareLicenseAgreement.TabIndex = 0;
            richTextBox_SoftwareLicenseAgreement.Text = "-";
            //
            // Allevex_Piq_St_SoftwareLicenseAgreementForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_cancel;
            ClientSize = new Size(942, 533);
            Controls.Add(groupBox10);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Allevex_Piq_St_SoftwareLicenseAgreementForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "PulseIQ™ Service Tool - Software License Agreement";
            groupBox10.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
