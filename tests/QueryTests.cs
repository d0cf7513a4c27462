using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelveLin;
using Xunit;

public class QueryTests : AppTest
{
    TreeNode queries;
    DlgNewQuery dialog;

    public QueryTests()
    {
        queries = Open("testodbc.mdb").Nodes[1];
        ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(window, "tmpQuery");
        item.Tag = queries;
        Ui.Call(window, "tmpQuery_Click", item, System.EventArgs.Empty);
        dialog = Application.OpenForms.OfType<DlgNewQuery>().Single();
    }

    void Run(string sql)
    {
        dialog.Controls["txtSQL"].Text = sql;
        ((Button)dialog.Controls["btnOK"]).PerformClick();
        Application.DoEvents();
    }

    static DataTable Rows(Form window)
    {
        return (DataTable)window.Controls.OfType<DataGridView>().Single().DataSource;
    }

    [Fact]
    public void AQueryAddsANodeAndOpensItsRowsWhichViewExportAndPropertiesReach()
    {
        Run("select id, UserName from FPdev where id > 5");
        Assert.True(dialog.IsDisposed);
        TreeNode query = Assert.Single(queries.Nodes.Cast<TreeNode>());
        Assert.Equal(new[] { "6", "7", "8" }, Rows(Assert.Single(window.MdiChildren)).Rows.Cast<DataRow>().Select(r => (string)r["id"]).OrderBy(id => id));

        Tree.SelectedNode = query;
        Ui.Click(window, "viewToolStripMenuItem_Click");
        Assert.Equal(3, Rows(window.MdiChildren[1]).Rows.Count);

        SaveFileDialog save = Ui.Get<SaveFileDialog>(window, "exportDatabase");
        save.FileName = Path.Combine(folder, "query.csv");
        save.FilterIndex = 1;
        Ui.Answer(() => Ui.Call(window, "processExportToMenu", query));
        Assert.Equal(4, File.ReadAllLines(save.FileName).Length);

        DataTable columns = null;
        Ui.Answer(() => MenuClick("propertiesToolStripMenuItem", "propertiesToolStripMenuItem_Click", query), form =>
        {
            columns = Rows(form);
            form.Close();
        });
        Assert.Equal(new[] { "id", "UserName" }, columns.Rows.Cast<DataRow>().Select(r => (string)r["Variable"]));
    }

    [Fact]
    public void EmptyOrRefusedSqlShowsTheComplaintAndAddsNothing()
    {
        Run("");
        Assert.Equal("Enter the SQL of the query.", dialog.Controls["lblError"].Text);
        Run("select x from nothere");
        Assert.Contains("nothere is not a table", dialog.Controls["lblError"].Text);
        Assert.Contains("nothere is not a table", Ui.Messages().Last());
        Assert.False(dialog.IsDisposed);
        Assert.Empty(queries.Nodes);
        Assert.Empty(window.MdiChildren);
        dialog.Close();
    }
}
