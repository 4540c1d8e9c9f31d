using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelvoTec
{
    /// <summary>
    /// Asks for the firmware file to upload. UPLOAD is enabled only while the file exists; the
    /// chosen path is left in _FirmwareFile.
    /// </summary>
    public class Allevex_Piq_St_FirmwareDataUploadForm : Form
    {
        public string _FirmwareFile;

        private IContainer components;
        private Button button_ok;
        private Button button_cancel;
        private Button button_Browse;
        private GroupBox groupBox1;
        private TextBox textBox_FirmwareFile;
        private ToolTip toolTip1;

        public Allevex_Piq_St_FirmwareDataUploadForm(string firmwareFile)
        {
            InitializeComponent();

            _FirmwareFile = firmwareFile;
            textBox_FirmwareFile.Text = firmwareFile;
            button_ok.Enabled = File.Exists(_FirmwareFile);

            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        void textBox_FirmwareFile_TextChanged(object sender, EventArgs e)
        {
            _FirmwareFile = textBox_FirmwareFile.Text;
            button_ok.Enabled = File.Exists(_FirmwareFile);
        }

        void button_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = File.Exists(_FirmwareFile) ? Path.GetDirectoryName(_FirmwareFile) : "";
            openFileDialog.FileName = File.Exists(_FirmwareFile) ? Path.GetFileName(_FirmwareFile) : "";
            openFileDialog.Filter = "Firmware File (*.bin)|*.bin|All files (*.*)|*.*";
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textBox_FirmwareFile.Text = openFileDialog.FileName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            button_ok = new Button();
            button_cancel = new Button();
            button_Browse = new Button();
            groupBox1 = new GroupBox();
            textBox_FirmwareFile = new TextBox();
            toolTip1 = new ToolTip(components);
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // textBox_FirmwareFile
            //
            textBox_FirmwareFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox_FirmwareFile.Location = new Point(11, 24);
            textBox_FirmwareFile.Name = "textBox_FirmwareFile";
            textBox_FirmwareFile.Size = new Size(520, 20);
            textBox_FirmwareFile.TabIndex = 0;
            textBox_FirmwareFile.TextChanged += new EventHandler(textBox_FirmwareFile_TextChanged);
            //
            // button_Browse
            //
            button_Browse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            button_Browse.Location = new Point(540, 22);
            button_Browse.Name = "button_Browse";
            button_Browse.Size = new Size(90, 24);
            button_Browse.TabIndex = 1;
            button_Browse.Text = "BROWSE";
            toolTip1.SetToolTip(button_Browse, "Selects the firmware file.");
            button_Browse.UseVisualStyleBackColor = true;
            button_Browse.Click += new EventHandler(button_Browse_Click);
            //
            // groupBox1
            //
            groupBox1.Controls.Add(textBox_FirmwareFile);
            groupBox1.Controls.Add(button_Browse);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            groupBox1.ForeColor = SystemColors.ControlText;
            groupBox1.Location = new Point(14, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(642, 60);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "FIRMWARE FILE";
            //
            // button_ok
            //
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_ok.Location = new Point(340, 84);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(316, 45);
            button_ok.TabIndex = 3;
            button_ok.Text = "UPLOAD";
            toolTip1.SetToolTip(button_ok, "Sends the firmware file to the device.");
            button_ok.UseVisualStyleBackColor = true;
            //
            // button_cancel
            //
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            button_cancel.Location = new Point(14, 84);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(316, 45);
            button_cancel.TabIndex = 4;
            button_cancel.Text = "CANCEL";
            button_cancel.UseVisualStyleBackColor = true;
            //
            // Allevex_Piq_St_FirmwareDataUploadForm
            //
            AcceptButton = button_ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_cancel;
            ClientSize = new Size(670, 142);
            Controls.Add(groupBox1);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.BelvoTec;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Allevex_Piq_St_FirmwareDataUploadForm";
            Text = Allevex_Piq_St_ApplicationData.ModuleName + " - Upload Firmware";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
