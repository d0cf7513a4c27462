/*
 * A read-only dialog that shows a DataTable in a grid. The caller passes the table to setTable
 * before showing the form. The OK button closes the form, the Help label opens a help page, and
 * loading the form clears the shared Module1.IsLoading flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
	public partial class PropertiesTableDlg : Form
	{
		private DataGridViewTextBoxColumn Size;

		private Panel panel1;

		private Panel panel2;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel lblHelp;

		private System.ComponentModel.IContainer components;

		private DataGridView dataGridView1;

		private Button btnOK;

		private DataGridViewTextBoxColumn Variable;

		private DataGridViewTextBoxColumn Type;

		private DataGridViewTextBoxColumn Default;

		private DataGridViewTextBoxColumn _Size;

		private void dpi()
		{
			DisposeObject(true);
		}

		private void dpj()
		{
			DisposeObject(false);
		}

		public PropertiesTableDlg()
		{
			// flag is set only if InitializeComponent finishes; if it throws, the finally disposes
			// the partly built form before the exception propagates.
			bool flag = false;
			try
			{
				InitializeComponent();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public void setTable(DataTable table)
		{
			// Removing the four designer columns first leaves only the columns the grid builds
			// from the table's schema.
			dataGridView1.Columns.Clear();
			dataGridView1.DataSource = table;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
		}

		private void DisposeObject(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesTableDlg));
			dataGridView1 = new DataGridView();
			Variable = new DataGridViewTextBoxColumn();
			Type = new DataGridViewTextBoxColumn();
			Size = new DataGridViewTextBoxColumn();
			Default = new DataGridViewTextBoxColumn();
			btnOK = new Button();
			panel1 = new Panel();
			panel2 = new Panel();
			statusStrip1 = new StatusStrip();
			lblHelp = new ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
			statusStrip1.SuspendLayout();
			SuspendLayout();
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToOrderColumns = true;
			dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			dataGridView1.BackgroundColor = Color.FromArgb(204, 174, 141);
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[4]
			{
				Variable,
				Type,
				Size,
				Default
			});
			dataGridView1.Location = new Point(29, 12);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.ReadOnly = true;
			dataGridView1.RowHeadersVisible = false;
			dataGridView1.Size = new Size(446, 239);
			dataGridView1.TabIndex = 1;
			Variable.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			Variable.HeaderText = "Variable";
			Variable.Name = "Variable";
			Variable.ReadOnly = true;
			Type.HeaderText = "Type";
			Type.Name = "Type";
			Type.ReadOnly = true;
			Size.HeaderText = "Size";
			Size.Name = "Size";
			Size.ReadOnly = true;
			Default.HeaderText = "Default";
			Default.Name = "Default";
			Default.ReadOnly = true;
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.BackgroundImage = (Image)resources.GetObject("btnOK.BackgroundImage");
			btnOK.DialogResult = DialogResult.Cancel;
			btnOK.Location = new Point(400, 256);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
			panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
			panel1.Location = new Point(0, 0);
			panel1.Margin = new Padding(0);
			panel1.Name = "panel1";
			panel1.Size = new Size(15, 306);
			panel1.TabIndex = 2;
			panel2.Anchor = AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;
			panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
			panel2.Location = new Point(486, 0);
			panel2.Margin = new Padding(0);
			panel2.Name = "panel2";
			panel2.Size = new Size(15, 305);
			panel2.TabIndex = 3;
			statusStrip1.BackColor = Color.FromArgb(204, 174, 141);
			statusStrip1.Items.AddRange(new ToolStripItem[1]
			{
				lblHelp
			});
			statusStrip1.Location = new Point(0, 282);
			statusStrip1.Name = "statusStrip1";
			statusStrip1.Size = new Size(501, 22);
			statusStrip1.TabIndex = 4;
			statusStrip1.Text = "statusStrip1";
			lblHelp.BorderSides = ToolStripStatusLabelBorderSides.All;
			lblHelp.BorderStyle = Border3DStyle.Sunken;
			lblHelp.Name = "lblHelp";
			lblHelp.Size = new Size(32, 17);
			lblHelp.Text = "Help";
			lblHelp.Click += new EventHandler(lblHelp_Click);
			base.AcceptButton = btnOK;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(229, 207, 176);
			base.CancelButton = btnOK;
			base.ClientSize = new Size(501, 304);
			base.Controls.Add(statusStrip1);
			base.Controls.Add(panel2);
			base.Controls.Add(panel1);
			base.Controls.Add(btnOK);
			base.Controls.Add(dataGridView1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.MinimumSize = new Size(394, 125);
			base.Name = "PropertiesTableDlg";
			Text = "Table Properties";
			base.Load += new EventHandler(PropertiesTableDlg_Load);
			((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private void lblHelp_Click(object sender, EventArgs e)
		{
			Module1.OpenPage("help/properties.html");
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void PropertiesTableDlg_Load(object sender, EventArgs e)
		{
			// The shared flag is cleared on Load, so it stays set until the dialog first appears.
			Module1.IsLoading = false;
		}

		/// <summary>
		/// When e is true, the components container is disposed before the base form. When e is
		/// false, only base.Dispose(false) has any effect, because DisposeObject ignores false.
		/// </summary>
		protected override void Dispose(bool e)
		{
			if (e)
			{
				try
				{
					dpi();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				dpj();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
