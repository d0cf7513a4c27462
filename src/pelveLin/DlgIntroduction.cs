/*
 * Shows a fixed introduction text and picture taken from the form's resources. Only the OK button
 * records whether the user asked not to see the dialog again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    public class DlgIntroduction : Form
    {
        private TextBox textBox1;
        private PictureBox pictureBox1;
        private Button btnOK;
        private CheckBox chkDoNotShow;
        private Panel panel1;
        private Panel panel2;
        private System.ComponentModel.Container components;

        public DlgIntroduction()
        {
            InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgIntroduction));
            this.chkDoNotShow = new CheckBox();
            this.textBox1 = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.btnOK = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // chkDoNotShow
            // 
            this.chkDoNotShow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkDoNotShow.AutoSize = true;
            this.chkDoNotShow.Location = new Point(22, 183);
            this.chkDoNotShow.Name = "chkDoNotShow";
            this.chkDoNotShow.Size = new Size(115, 17);
            this.chkDoNotShow.TabIndex = 1;
            this.chkDoNotShow.Text = "Do not show again";
            this.chkDoNotShow.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.BackColor = Color.FromArgb(204, 174, 141);
            this.textBox1.Location = new Point(22, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(311, 155);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(344, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(149, 155);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackgroundImage = (Image)resources.GetObject("btnOK.BackgroundImage");
            this.btnOK.Location = new Point(418, 179);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.BackColor = Color.Tan;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(15, 210);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panel2.BackColor = Color.Tan;
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.Location = new Point(503, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(15, 210);
            this.panel2.TabIndex = 6;
            // 
            // DlgIntroduction
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.ClientSize = new Size(517, 208);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.chkDoNotShow);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1000, 235);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(525, 235);
            this.Name = "DlgIntroduction";
            this.Text = "Introduction";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stored as the string "1" or "0". Closing the window any other way writes nothing.
            Settings.app_options["DontShowDialog"]["Introduction"] = chkDoNotShow.Checked ? "1" : "0";
            Close();
        }
    }
}
