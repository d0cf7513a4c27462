using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// Shows what Install recorded and takes it away: its shortcuts and, for an install to another
    /// location, its folder.
    /// </summary>
    public class DlgUninstall : Form
    {
        private Label lblRecord;
        private Button btnUninstall;
        private Button btnCancel;

        public DlgUninstall()
        {
            string folder = Settings.app_options["Install"]["Folder"];
            string shortcuts = Settings.app_options["Install"]["Shortcuts"];
            lblRecord = new Label();
            lblRecord.Location = new Point(20, 15);
            lblRecord.Size = new Size(460, 110);
            lblRecord.Name = "lblRecord";
            lblRecord.Text = folder.Length == 0 && shortcuts.Length == 0 ? "Nothing is installed."
                : "Folder: " + (folder.Length > 0 ? folder : "(installed in place)") + "\r\nShortcuts:\r\n" + shortcuts.Replace("|", "\r\n");
            btnUninstall = new Button();
            btnUninstall.Enabled = folder.Length > 0 || shortcuts.Length > 0;
            btnUninstall.Location = new Point(324, 135);
            btnUninstall.Name = "btnUninstall";
            btnUninstall.Size = new Size(75, 23);
            btnUninstall.Text = "Uninstall";
            btnUninstall.Click += new EventHandler(this.btnUninstall_Click);
            btnCancel = new Button();
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(405, 135);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(500, 170);
            this.Controls.Add(lblRecord);
            this.Controls.Add(btnUninstall);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Uninstall";
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (string shortcut in Settings.app_options["Install"]["Shortcuts"].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    File.Delete(shortcut);
                }
                string folder = Settings.app_options["Install"]["Folder"];
                if (folder.Length > 0 && Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (Exception ex)
            {
                ToolKit.tzMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Settings.app_options["Install"]["Folder"] = "";
            Settings.app_options["Install"]["Shortcuts"] = "";
            ToolKit.tzMessageBox.Show("Uninstalled.", "Uninstall", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
