/*
 * Collects a password in a small dialog: the caller creates it, shows it, then reads result and
 * password once it closes. OK or Enter sets result true and copies the text, while Cancel or
 * closing the window leaves result false and password unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
	public partial class EnterPassword : Form
	{
		public bool result;

		private Panel panel1;

		private Panel panel2;

		private IContainer components;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel lblHelp;

		private TextBox txtPassword;

		private Button btnOK;

		private Button btnCancel;

		private CheckBox chkHide;
		
		public string password;

		public EnterPassword()
		{
			// Records whether construction finished, so a failure in InitializeComponent disposes
			// the half-built form before the exception continues.
			bool a_ = false;
			try
			{
				InitializeComponent();

				result = false;
				a_ = true;
			}
			finally
			{
				if (!a_)
				{
					base.Dispose(true);
				}
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterPassword));
			this.txtPassword = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.chkHide = new CheckBox();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.statusStrip1 = new StatusStrip();
			this.lblHelp = new ToolStripStatusLabel();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.txtPassword.Location = new Point(27, 12);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new Size(185, 20);
			this.txtPassword.TabIndex = 0;
			this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
			this.btnOK.BackgroundImage = (Image)resources.GetObject("btnOK.BackgroundImage");
			this.btnOK.Location = new Point(223, 9);
			this.btnOK.Margin = new Padding(0);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.BackgroundImage = (Image)resources.GetObject("btnCancel.BackgroundImage");
			this.btnCancel.Location = new Point(223, 39);
			this.btnCancel.Margin = new Padding(0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.chkHide.AutoSize = true;
			this.chkHide.Checked = true;
			this.chkHide.CheckState = CheckState.Checked;
			this.chkHide.Location = new Point(27, 43);
			this.chkHide.Name = "chkHide";
			this.chkHide.Size = new Size(144, 17);
			this.chkHide.TabIndex = 3;
			this.chkHide.Text = "Hide characters as I type";
			this.chkHide.UseVisualStyleBackColor = true;
			this.chkHide.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.panel1.BackColor = Color.Tan;
			this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
			this.panel1.Location = new Point(0, 0);
			this.panel1.Margin = new Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(15, 98);
			this.panel1.TabIndex = 4;
			this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
			this.panel2.Location = new Point(311, 0);
			this.panel2.Margin = new Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(15, 98);
			this.panel2.TabIndex = 5;
			this.statusStrip1.BackColor = Color.FromArgb(204, 174, 141);
			this.statusStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.lblHelp
			});
			this.statusStrip1.Location = new Point(0, 75);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(325, 22);
			this.statusStrip1.TabIndex = 6;
			this.statusStrip1.Text = "statusStrip1";
			this.lblHelp.BorderSides = ToolStripStatusLabelBorderSides.All;
			this.lblHelp.BorderStyle = Border3DStyle.Sunken;
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new Size(32, 17);
			this.lblHelp.Text = "Help";
			this.lblHelp.Click += new EventHandler(this.lblHelp_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(229, 207, 176);
			base.ClientSize = new Size(325, 97);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.chkHide);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.txtPassword);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MaximumSize = new Size(333, 124);
			base.MinimizeBox = false;
			base.MinimumSize = new Size(333, 124);
			base.Name = "EnterPassword";
			this.Text = "Enter Password";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// The owned components are freed only when disposing, and the base Form is disposed even
		/// if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeObject(true);
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.DisposeObject(false);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		void DisposeObject(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkHide.Checked)
			{
				this.txtPassword.PasswordChar = '*';
				return;
			}
			// '\0' turns masking off so typed characters show.
			this.txtPassword.PasswordChar = '\0';
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.result = true;
			this.password = this.txtPassword.Text;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void lblHelp_Click(object sender, EventArgs e)
		{
			Module1.OpenPage("help/password.html");
		}

		private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter acts as OK; the handler ignores its arguments, so nulls are fine.
			if (e.KeyChar == '\r')
			{
				this.btnOK_Click(null, null);
			}
		}
	}
}
