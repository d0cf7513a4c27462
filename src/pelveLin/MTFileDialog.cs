using System;
using System.Windows.Forms;

namespace pelveLin
{
    internal delegate void FileDialogCallback(Form form, DialogResult result, FileDialog dialog, params object[] @params);

    /// <summary>
    /// Shows a file dialog from the form's own thread without waiting for it, and hands its answer to the callback.
    /// </summary>
    internal class MTFileDialog
    {
        private FileDialog dialog;
        private Form form;
        private FileDialogCallback callback;
        private object[] @params;

        public MTFileDialog(FileDialog dialog, Form form, FileDialogCallback callback, object[] @params)
        {
            this.dialog = dialog;
            this.form = form;
            this.callback = callback;
            this.@params = @params;
        }

        public void ShowDialog_noWait()
        {
            form.BeginInvoke(new Action(() => callback(form, dialog.ShowDialog(form), dialog, @params)));
        }
    }
}
