using System.Windows.Forms;

namespace ToolKit
{
    /// <summary>
    /// The program's message box.
    /// </summary>
    public class tzMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Asked for on another thread, the box shows on the main window's.
            Form owner = pelveLin.Settings.mainWindow;
            if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(text, caption, buttons, icon)));
            }
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// The name under which Module1 calls the same box.
    /// </summary>
    public class belnoZo : tzMessageBox
    {
    }
}
