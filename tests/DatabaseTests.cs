using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelveLin;
using Xunit;

public unsafe class DatabaseTests : AppTest
{
    [Fact]
    public void OpenShowsTablesAndQueriesAndRecordsTheFile()
    {
        TreeNode fruit = Open("fruit.mdb");
        Open("testodbc.mdb");

        Assert.Equal("fruit.mdb", fruit.Text);
        Assert.Equal(new[] { "Tables", "Temp. Queries" }, fruit.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "Dried", "Fruit", "Fruit Salad", "Muffin/Bread", "Veggie Salad" }, fruit.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
        ToolStripMenuItem recent = Ui.Get<ToolStripMenuItem>(window, "recentlyOpennedToolStripMenuItem");
        Assert.Equal(new[] { Ui.Data("testodbc.mdb"), Ui.Data("fruit.mdb") }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
    }

    [Fact]
    public void ViewOpensAChildWindowWithTheRows()
    {
        TreeNode fruit = Open("fruit.mdb").Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Fruit");
        // A double-click while a window loads is ignored.
        Module1.IsLoading = true;
        Ui.Call(window, "dbTreeView_NodeMouseDoubleClick", Tree, new TreeNodeMouseClickEventArgs(fruit, MouseButtons.Left, 2, 0, 0));
        Assert.Empty(window.MdiChildren);
        Module1.IsLoading = false;
        Ui.Call(window, "dbTreeView_NodeMouseDoubleClick", Tree, new TreeNodeMouseClickEventArgs(fruit, MouseButtons.Left, 2, 0, 0));
        Application.DoEvents();

        Form child = Assert.Single(window.MdiChildren);
        DataTable rows = (DataTable)child.Controls.OfType<DataGridView>().Single().DataSource;
        Assert.Equal(37, rows.Rows.Count);
        Assert.Equal(11, rows.Columns.Count);
        Assert.Equal("Apple", rows.Rows[0]["Fruit"]);
        Assert.False(Module1.IsLoading);
    }

    [Fact]
    public void PropertiesListEachColumnWithTypeSizeAndDefault()
    {
        TreeNode fruit = Open("fruit.mdb").Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Fruit");
        DataTable columns = null;
        Ui.Answer(() => MenuClick("propertiesToolStripMenuItem", "propertiesToolStripMenuItem_Click", fruit), form =>
        {
            columns = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource;
            form.Close();
        });

        Assert.Equal(11, columns.Rows.Count);
        Assert.Equal(new object[] { "Fruit", "Text", "50", DBNull.Value }, columns.Rows[0].ItemArray);
        Assert.Equal(new object[] { "Fiber", "Long Integer", "", "0" }, columns.Rows[1].ItemArray);
    }

    [Fact]
    public void FileOpenShowsTheDialogAndOpensThePickedFile()
    {
        Ui.Get<OpenFileDialog>(window, "openFileDialog1").FileName = Ui.Data("fruit.mdb");
        ToolStripMenuItem open = Ui.Get<ToolStripMenuItem>(window, "openToolStripMenuItem");
        bool otherThread = true;
        // The dialog shows from the window's own thread once its loop runs; its Open button
        // takes the file name.
        Ui.Answer(() =>
        {
            Ui.Call(window, "openToolStripMenuItem_Click", open, EventArgs.Empty);
            for (int i = 0; i < 200 && Tree.Nodes.Count == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }, form =>
        {
            otherThread = form.InvokeRequired;
            form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });

        Assert.False(otherThread);
        Assert.Equal("fruit.mdb", Assert.Single(Tree.Nodes.Cast<TreeNode>()).Text);
    }

    static Action<Form> Password(string password)
    {
        return form =>
        {
            form.Controls["txtPassword"].Text = password;
            ((Button)form.Controls["btnOK"]).PerformClick();
        };
    }

    [Fact]
    public void APasswordInTheHeaderIsAskedFor()
    {
        Assert.Equal(new[] { "Enter Password" }, Ui.Answer(() => Ui.Call(window, "open_database", Ui.Data("Monitor-password.mdb")), Password("wrong")));
        Assert.Empty(Tree.Nodes);
        Assert.Contains("Wrong password", Ui.Messages().Last());
        Ui.Answer(() => Ui.Call(window, "open_database", Ui.Data("Monitor-password.mdb")));
        Assert.Empty(Tree.Nodes);

        Ui.Answer(() => Open("Monitor-password.mdb"), Password("secret"));
        Assert.Empty(Ui.Answer(() => Open("Monitor.mdb")));
    }

    [Fact]
    public void TheHeaderPasswordOfJet3AndJet4()
    {
        Assert.Equal("secret", Module1.ReadHeaderPassword(Ui.Data("Monitor-password.mdb")));
        Assert.Equal("", Module1.ReadHeaderPassword(Ui.Data("Monitor.mdb")));
        Assert.Equal("", Module1.ReadHeaderPassword(Ui.Data("testodbc.mdb")));
        // The header is RC4 encrypted, so XOR-ing text into the encrypted bytes of an empty
        // password writes that text as the password.
        string jet3 = Path.Combine(folder, "jet3.mdb");
        byte[] image = File.ReadAllBytes(Ui.Data("testodbc.mdb"));
        for (int i = 0; i < 3; i++)
            image[0x42 + i] ^= (byte)"abc"[i];
        File.WriteAllBytes(jet3, image);
        Assert.Equal("abc", Module1.ReadHeaderPassword(jet3));
    }

    [Fact]
    public void AFileThatIsNotADatabaseIsRefused()
    {
        string file = Path.Combine(folder, "x.mdb");
        File.WriteAllText(file, "not a database\n");
        Assert.Empty(Ui.Answer(() => Ui.Call(window, "open_database", file)));
        Assert.Empty(Tree.Nodes);
        Assert.Contains("Unable to open " + file, Ui.Messages().Last());
        Assert.True(Module1.aet);
    }

    [Fact]
    public void CloseRemovesTheDatabaseAndItsWindows()
    {
        TreeNode fruit = Open("fruit.mdb");
        TreeNode odbc = Open("testodbc.mdb");
        Tree.SelectedNode = fruit.Nodes[0].Nodes[0];
        Ui.Click(window, "viewToolStripMenuItem_Click");
        Application.DoEvents();
        Assert.Single(window.MdiChildren);

        MenuClick("closeToolStripMenuItem", "closeToolStripMenuItem_Click", fruit);
        Application.DoEvents();
        Assert.Empty(window.MdiChildren);
        Assert.Equal(new[] { odbc }, Tree.Nodes.Cast<TreeNode>());
        Assert.Equal(1u, Module1.dbo((std.kp*)Ui.Get<IntPtr>(window, "p_databases")));
    }

    [Fact]
    public void TheTooltipShowsADatabasesPath()
    {
        TreeNode fruit = Open("fruit.mdb");
        Ui.Call(window, "dbTreeView_MouseMove", Tree, new MouseEventArgs(MouseButtons.None, 0, fruit.Bounds.X + 2, fruit.Bounds.Y + 2, 0));
        Assert.Equal(Ui.Data("fruit.mdb"), Ui.Get<ToolTip>(window, "toolTip1").GetToolTip(Tree));
    }
}
