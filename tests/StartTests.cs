using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelveLin;
using Xunit;

public class StartTests : AppTest
{
    static string[] Recent(MainWindow window)
    {
        return Ui.Get<ToolStripMenuItem>(window, "recentlyOpennedToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
    }

    [Fact]
    public void RecentDocumentsAndSettingsAreSavedOnCloseAndBackAtTheNextStart()
    {
        Open("fruit.mdb");
        Open("testodbc.mdb");
        Settings.app_options["XLSDetails"]["txtCustomString"] = "a=b";
        string[] recent = Recent(window);
        window.Close();
        Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(Settings.fileName).Take(2));

        Settings.Load();
        Assert.Equal("a=b", Settings.app_options["XLSDetails"]["txtCustomString"]);
        Assert.Equal("UTF-16 (Unicode)", Settings.app_options["CSVDetails"]["Encoding"]);
        Settings.app_options["DontShowDialog"]["Introduction"] = "1";
        Ui.Get<System.Collections.ArrayList>(window, "recentFiles").Clear();
        Settings.mainWindow = window = new MainWindow();
        window.Show();
        Assert.Equal(recent, Recent(window));
    }

    [Fact]
    public void TheIntroductionShowsUntilDoNotShowAgain()
    {
        window.Close();
        Settings.app_options["DontShowDialog"]["Introduction"] = "0";
        Settings.mainWindow = window = new MainWindow();
        Assert.Equal(new[] { "Introduction" }, Ui.Answer(window.Show, form =>
        {
            Assert.NotEmpty(form.Controls["textBox1"].Text);
            ((CheckBox)form.Controls["chkDoNotShow"]).Checked = true;
            ((Button)form.Controls["btnOK"]).PerformClick();
        }));
        window.Close();

        Settings.mainWindow = window = new MainWindow();
        Assert.Empty(Ui.Answer(window.Show));
    }

    [Fact]
    public void ARightClickShowsTheMenuOfTheNodesLevel()
    {
        TreeNode fruit = Open("fruit.mdb");
        foreach (TreeNode node in new[] { fruit, fruit.Nodes[1], fruit.Nodes[0].Nodes[0] })
        {
            Ui.Call(window, "dbTreeView_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 5, 5));
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(window, new[] { "cmDatabase", "cmAddQuery", "cmTable" }[node.Level]);
            Assert.Same(node, menu.Items[0].Tag);
            menu.Close();
        }
    }

    [Fact]
    public void OnlyTheBuiltImageIsTheStockImage()
    {
        string built = typeof(Module1).Assembly.Location;
        Assert.True(Module1.IsStockImage(built));
        byte[] image = File.ReadAllBytes(built);
        image[image.Length - 1] ^= 0x55;
        string changed = Path.Combine(folder, "changed.exe");
        File.WriteAllBytes(changed, image);
        Assert.False(Module1.IsStockImage(changed));
    }

    [Fact]
    public void TheStartupDialogGoesByItself()
    {
        DlgStartup startup = new DlgStartup();
        startup.Show();
        for (int wait = 0; wait < 100 && !startup.IsDisposed; wait++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }
        Assert.True(startup.IsDisposed);
    }
}
