using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// The Messages window: the program's messages, newest last.
    /// </summary>
    public class MessageCenter : Form
    {
        private ListBox lstMessages;

        public MessageCenter()
        {
            lstMessages = new ListBox();
            lstMessages.Dock = DockStyle.Fill;
            lstMessages.HorizontalScrollbar = true;
            this.ClientSize = new Size(500, 160);
            this.Controls.Add(lstMessages);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Text = "Messages";
            this.FormClosing += new FormClosingEventHandler(this.MessageCenter_FormClosing);
        }

        public void AddMessage(string text)
        {
            // Line breaks become spaces, so each message stays one list line, after its time in
            // long-time format.
            lstMessages.Items.Add(DateTime.Now.ToString("T") + "  " + text.Replace("\r\n", " ").Replace('\n', ' '));
            // Scrolls to the newest message.
            lstMessages.TopIndex = lstMessages.Items.Count - 1;
            Module1.aet = true;
            // Every message also sets aet and puts a 16×16 warning icon on the main window.
            Module1.SetMainWindowImage(Module1.ResizeImage(SystemIcons.Warning.ToBitmap(), 16, 16));
        }

        /// <summary>
        /// Closing the window hides it, so the messages stay for the next look.
        /// </summary>
        private void MessageCenter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; closing for shutdown goes ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
