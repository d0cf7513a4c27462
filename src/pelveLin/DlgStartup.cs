using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// The splash: the program's name and version; it closes itself after a few seconds, or on a click.
    /// </summary>
    public class DlgStartup : Form
    {
        private Label lblName;
        private Timer timer;

        public DlgStartup()
        {
            lblName = new Label();
            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            lblName.Font = new Font(FontFamily.GenericSansSerif, 14f);
            lblName.Text = "drataBex\r\nVersion " + typeof(DlgStartup).Assembly.GetName().Version;
            lblName.Click += new EventHandler(this.close_Click);
            timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += new EventHandler(this.close_Click);
            timer.Start();
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.ClientSize = new Size(300, 120);
            this.Controls.Add(lblName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "drataBex";
        }

        private void close_Click(object sender, EventArgs e)
        {
            timer.Stop();
            Close();
        }
    }
}
