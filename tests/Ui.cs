using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using pelveLin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the forms' private members and answers the modal windows that a call opens.
/// </summary>
internal static class Ui
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static object Call(object target, string name, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(name, Any).Invoke(target, args);
        }
        catch (TargetInvocationException ex)
        {
            throw ex.InnerException;
        }
    }

    public static T Get<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, Any).GetValue(target);
    }

    public static void Click(object target, string handler)
    {
        Call(target, handler, null, EventArgs.Empty);
    }

    /// <summary>
    /// Runs the action while each modal window that opens is handed once to respond (Close when
    /// none is given); returns their captions, and a message box's text after its caption.
    /// </summary>
    public static List<string> Answer(Action action, Action<Form> respond = null)
    {
        List<Form> seen = new List<Form>();
        List<string> captions = new List<string>();
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.Modal && form.Visible && !seen.Contains(form))
                {
                    seen.Add(form);
                    // Mono's message box keeps its text in msgbox_text.
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                    captions.Add(form.Text + (text != null ? ": " + text.GetValue(form) : ""));
                    (respond ?? (f => f.Close()))(form);
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        return captions;
    }

    public static string Data(string file)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "data", file);
    }

    public static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "drataBex-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static List<string> Messages()
    {
        return Get<ListBox>(Settings.messageCenter, "lstMessages").Items.Cast<string>().ToList();
    }
}

/// <summary>
/// A started main window with fresh settings in a folder of its own, as the program's Main sets it up.
/// </summary>
public class AppTest : IDisposable
{
    internal MainWindow window;
    internal string folder = Ui.TempFolder();

    public AppTest()
    {
        Settings.fileName = Path.Combine(folder, "settings.ini");
        Settings.Load();
        Settings.app_options["DontShowDialog"]["Introduction"] = "1";
        Settings.messageCenter = new MessageCenter();
        Settings.mainWindow = window = new MainWindow();
        // The recent documents are one list for the process, as there is one main window.
        Ui.Get<System.Collections.ArrayList>(window, "recentFiles").Clear();
        window.Show();
        Application.DoEvents();
    }

    internal TreeView Tree
    {
        get { return Ui.Get<TreeView>(window, "dbTreeView"); }
    }

    internal TreeNode Open(string file)
    {
        int count = Tree.Nodes.Count;
        Ui.Call(window, "open_database", Ui.Data(file));
        Assert.Equal(count + 1, Tree.Nodes.Count);
        return Tree.Nodes[count];
    }

    /// <summary>
    /// Hands the node to a context-menu item's handler, as dbTreeView_NodeMouseClick does.
    /// </summary>
    internal void MenuClick(string item, string handler, TreeNode node)
    {
        ToolStripMenuItem menuItem = Ui.Get<ToolStripMenuItem>(window, item);
        menuItem.Tag = node;
        Ui.Call(window, handler, menuItem, EventArgs.Empty);
    }

    public void Dispose()
    {
        window.Close();
        Settings.messageCenter.Dispose();
    }
}
