/*
 * Lets the user install the program where it is running now, or copy the files of its folder to
 * another folder, and then write .url shortcuts in the Programs menu and on the desktop, for this
 * user or for all users. Load fills the current-location box with the running assembly's
 * directory. The Current/Another radios switch which path box and Browse button can be used.
 * Install copies the files if needed, creates shortcuts through addShortcut, saves the outcome
 * under "Install" in Settings.app_options, reports it and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace pelveLin
{
    public partial class DlgInstall : Form
    {
        private TextBox txtAnother;
        private Label label1;
        private Button btnBrowse;
        private Panel panel1;
        private Panel panel2;
        private GroupBox groupBox1;
        private RadioButton radioAllUsers;
        private RadioButton radioThisUser;
        private GroupBox groupBox2;
        private CheckBox chkDesktop;
        private CheckBox chkAllPrograms;
        private Button btnInstall;
        private StatusStrip statusStrip1;
        private FolderBrowserDialog folderBrowserDialog1;
        private GroupBox groupBox3;
        private RadioButton radioCurrent;
        private RadioButton radioAnother;
        private Label label2;
        private TextBox txtCurrent;
        private Button btnCancel;
        private ToolStripStatusLabel lblHelp;
        private System.ComponentModel.Container components;

        public DlgInstall()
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgInstall));
            this.txtAnother = new TextBox();
            this.label1 = new Label();
            this.btnBrowse = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.groupBox1 = new GroupBox();
            this.radioAllUsers = new RadioButton();
            this.radioThisUser = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.chkDesktop = new CheckBox();
            this.chkAllPrograms = new CheckBox();
            this.btnInstall = new Button();
            this.statusStrip1 = new StatusStrip();
            this.lblHelp = new ToolStripStatusLabel();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.groupBox3 = new GroupBox();
            this.radioAnother = new RadioButton();
            this.radioCurrent = new RadioButton();
            this.label2 = new Label();
            this.txtCurrent = new TextBox();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAnother
            // 
            this.txtAnother.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAnother.BackColor = Color.FromArgb(204, 174, 141);
            this.txtAnother.Enabled = false;
            this.txtAnother.Location = new Point(31, 155);
            this.txtAnother.Name = "txtAnother";
            this.txtAnother.Size = new Size(379, 20);
            this.txtAnother.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 134);
            this.label1.Name = "label1";
            this.label1.Size = new Size(87, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Another location:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.BackColor = Color.Tan;
            this.btnBrowse.BackgroundImage = (Image)resources.GetObject("btnBrowse.BackgroundImage");
            this.btnBrowse.Location = new Point(416, 152);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(15, 331);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.Location = new Point(506, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(15, 331);
            this.panel2.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioAllUsers);
            this.groupBox1.Controls.Add(this.radioThisUser);
            this.groupBox1.Location = new Point(31, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(205, 70);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Shortcuts for:";
            // 
            // radioAllUsers
            // 
            this.radioAllUsers.AutoSize = true;
            this.radioAllUsers.Location = new Point(16, 42);
            this.radioAllUsers.Name = "radioAllUsers";
            this.radioAllUsers.Size = new Size(64, 17);
            this.radioAllUsers.TabIndex = 1;
            this.radioAllUsers.Text = "All users";
            this.radioAllUsers.UseVisualStyleBackColor = true;
            // 
            // radioThisUser
            // 
            this.radioThisUser.AutoSize = true;
            this.radioThisUser.Checked = true;
            this.radioThisUser.Location = new Point(16, 19);
            this.radioThisUser.Name = "radioThisUser";
            this.radioThisUser.Size = new Size(68, 17);
            this.radioThisUser.TabIndex = 0;
            this.radioThisUser.TabStop = true;
            this.radioThisUser.Text = "This user";
            this.radioThisUser.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.chkDesktop);
            this.groupBox2.Controls.Add(this.chkAllPrograms);
            this.groupBox2.Location = new Point(286, 202);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(205, 70);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Place shortcuts at:";
            // 
            // chkDesktop
            // 
            this.chkDesktop.AutoSize = true;
            this.chkDesktop.Checked = true;
            this.chkDesktop.CheckState = CheckState.Checked;
            this.chkDesktop.Location = new Point(16, 42);
            this.chkDesktop.Name = "chkDesktop";
            this.chkDesktop.Size = new Size(66, 17);
            this.chkDesktop.TabIndex = 1;
            this.chkDesktop.Text = "Desktop";
            this.chkDesktop.UseVisualStyleBackColor = true;
            // 
            // chkAllPrograms
            // 
            this.chkAllPrograms.AutoSize = true;
            this.chkAllPrograms.Checked = true;
            this.chkAllPrograms.CheckState = CheckState.Checked;
            this.chkAllPrograms.Location = new Point(16, 19);
            this.chkAllPrograms.Name = "chkAllPrograms";
            this.chkAllPrograms.Size = new Size(132, 17);
            this.chkAllPrograms.TabIndex = 0;
            this.chkAllPrograms.Text = "All Programs\\tzAccess";
            this.chkAllPrograms.UseVisualStyleBackColor = true;
            // 
            // btnInstall
            // 
            this.btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnInstall.BackgroundImage = (Image)resources.GetObject("btnInstall.BackgroundImage");
            this.btnInstall.Location = new Point(416, 278);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(75, 23);
            this.btnInstall.TabIndex = 8;
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.FromArgb(204, 174, 141);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblHelp });
            this.statusStrip1.Location = new Point(0, 306);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(520, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblHelp
            // 
            this.lblHelp.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.lblHelp.BorderStyle = Border3DStyle.Sunken;
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new Size(32, 17);
            this.lblHelp.Text = "Help";
            this.lblHelp.Click += new EventHandler(this.lblHelp_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioAnother);
            this.groupBox3.Controls.Add(this.radioCurrent);
            this.groupBox3.Location = new Point(31, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(205, 70);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Install to:";
            // 
            // radioAnother
            // 
            this.radioAnother.AutoSize = true;
            this.radioAnother.Location = new Point(16, 42);
            this.radioAnother.Name = "radioAnother";
            this.radioAnother.Size = new Size(102, 17);
            this.radioAnother.TabIndex = 1;
            this.radioAnother.Text = "Another location";
            this.radioAnother.UseVisualStyleBackColor = true;
            // 
            // radioCurrent
            // 
            this.radioCurrent.AutoSize = true;
            this.radioCurrent.Checked = true;
            this.radioCurrent.Location = new Point(16, 19);
            this.radioCurrent.Name = "radioCurrent";
            this.radioCurrent.Size = new Size(99, 17);
            this.radioCurrent.TabIndex = 0;
            this.radioCurrent.TabStop = true;
            this.radioCurrent.Text = "Current location";
            this.radioCurrent.UseVisualStyleBackColor = true;
            this.radioCurrent.CheckedChanged += new EventHandler(this.radioCurrent_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(28, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Current location:";
            // 
            // txtCurrent
            // 
            this.txtCurrent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCurrent.BackColor = Color.FromArgb(204, 174, 141);
            this.txtCurrent.Location = new Point(31, 106);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.ReadOnly = true;
            this.txtCurrent.Size = new Size(460, 20);
            this.txtCurrent.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackgroundImage = (Image)resources.GetObject("btnCancel.BackgroundImage");
            this.btnCancel.Location = new Point(335, 278);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // DlgInstall
            // 
            this.AcceptButton = this.btnInstall;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.ClientSize = new Size(520, 328);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAnother);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1528, 355);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(528, 355);
            this.Name = "DlgInstall";
            this.Text = "Install";
            this.Load += new EventHandler(this.DlgInstall_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only OK applies the choice; cancelling the folder dialog leaves txtAnother as it
            // was.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder gets a "tzAccess" subfolder appended, so picking C:\Tools
                // yields C:\Tools\tzAccess as the install target.
                txtAnother.Text = Path.Combine(folderBrowserDialog1.SelectedPath, "tzAccess");
            }
        }

        /// <summary>
        /// Only radioCurrent has this handler, but both radios share groupBox3, so checking
        /// radioAnother unchecks radioCurrent and raises this event as well.
        /// </summary>
        private void radioCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCurrent.Checked)
            {
                txtAnother.Enabled = false;
                // Restores the tan colour the designer gives the disabled box.
                txtAnother.BackColor = Color.FromArgb(204, 174, 141);
                btnBrowse.Enabled = false;
                txtCurrent.Enabled = true;
            }
            else
            {
                txtAnother.Enabled = true;
                btnBrowse.Enabled = true;
                txtAnother.BackColor = SystemColors.Window;
                txtCurrent.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DlgInstall_Load(object sender, EventArgs e)
        {
            // This directory is both the default install folder and the source of the files copied
            // when installing elsewhere.
            txtCurrent.Text = Path.GetDirectoryName(typeof(DlgInstall).Assembly.Location);
        }

        /// <summary>
        /// Installs in place or copies the program's folder to txtAnother, then puts a shortcut
        /// into each checked place that the system has a folder for, and records what it did.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Install in place unless "Another location" is chosen.
            string folder = txtCurrent.Text;
            if (radioAnother.Checked)
            {
                folder = txtAnother.Text.Trim();
                try
                {
                    // Throwing here sends an empty location to the same catch block, so it gets
                    // the same error box as a failed copy.
                    if (folder.Length == 0)
                    {
                        throw new ArgumentException("No location was given.");
                    }
                    // Creates any missing parent folders and does nothing if the folder already
                    // exists.
                    Directory.CreateDirectory(folder);
                    // Only files directly in the current folder are copied, not its subfolders.
                    // Overwriting is allowed, so installing again over an earlier copy replaces
                    // its files.
                    foreach (string file in Directory.GetFiles(txtCurrent.Text))
                    {
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                    }
                }
                catch (Exception ex)
                {
                    ToolKit.tzMessageBox.Show("Unable to install to \"" + folder + "\":\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Any failure stops here, before shortcuts or settings are written; files
                    // copied before the failure stay in place.
                    return;
                }
            }
            // Shortcuts point to the program file inside the target folder, for example
            // C:\Tools\tzAccess plus the running program's file name.
            string program = Path.Combine(folder, Path.GetFileName(typeof(DlgInstall).Assembly.Location));
            List<string> shortcuts = new List<string>();
            List<string> leftOut = new List<string>();
            if (chkAllPrograms.Checked)
            {
                // radioThisUser chooses between per-user and common folders. The menu shortcut
                // goes into a "tzAccess" subfolder; the desktop shortcut goes directly onto the
                // desktop.
                addShortcut(Environment.GetFolderPath(radioThisUser.Checked ? Environment.SpecialFolder.Programs : Environment.SpecialFolder.CommonPrograms), "tzAccess", program, "All Programs", shortcuts, leftOut);
            }
            if (chkDesktop.Checked)
            {
                addShortcut(Environment.GetFolderPath(radioThisUser.Checked ? Environment.SpecialFolder.DesktopDirectory : Environment.SpecialFolder.CommonDesktopDirectory), null, program, "Desktop", shortcuts, leftOut);
            }
            // An empty Folder records an in-place install. Shortcuts holds the created file paths
            // joined by "|", or an empty string if none were made.
            Settings.app_options["Install"]["Folder"] = radioAnother.Checked ? folder : "";
            Settings.app_options["Install"]["Shortcuts"] = string.Join("|", shortcuts);
            string message = "Installed in " + folder + ".";
            if (shortcuts.Count > 0)
            {
                message += "\r\nShortcuts: " + string.Join(", ", shortcuts);
            }
            if (leftOut.Count > 0)
            {
                message += "\r\nThis system has no folder for: " + string.Join(", ", leftOut);
            }
            ToolKit.tzMessageBox.Show(message, "Install", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        /// <summary>
        /// A plain Internet Shortcut file to the program in place (in its subfolder, if one is
        /// given); a place that the system gives no folder for is left out.
        /// </summary>
        private static void addShortcut(string place, string subfolder, string program, string name, List<string> shortcuts, List<string> leftOut)
        {
            // Environment.GetFolderPath returns an empty string when the system has no such
            // folder.
            if (place.Length == 0)
            {
                leftOut.Add(name);
                return;
            }
            if (subfolder != null)
            {
                place = Path.Combine(place, subfolder);
            }
            Directory.CreateDirectory(place);
            // The shortcut is named after the program without its extension, so Program.exe gives
            // Program.url, and installing again overwrites the same file.
            string shortcut = Path.Combine(place, Path.GetFileNameWithoutExtension(program) + ".url");
            File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL=file:///" + program + "\r\n");
            shortcuts.Add(shortcut);
        }

        private void lblHelp_Click(object sender, EventArgs e)
        {
            // The relative page name is handed to Module1.OpenPage to show.
            Module1.OpenPage("help/install.html");
        }
    }
}
