using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// A temporary query: OK runs the SQL on the database; one that runs gets a node under
    /// "Temp. Queries" and a window with its rows.
    /// </summary>
    public unsafe class DlgNewQuery : Form
    {
        private yyDatabase* pDatabase;
        private TreeNode queries;
        private TextBox txtSQL;
        private Label lblError;
        private Button btnOK;
        private Button btnCancel;

        public DlgNewQuery()
        {
            txtSQL = new TextBox();
            txtSQL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtSQL.Location = new Point(12, 12);
            txtSQL.Multiline = true;
            txtSQL.Name = "txtSQL";
            txtSQL.ScrollBars = ScrollBars.Vertical;
            txtSQL.Size = new Size(456, 120);
            lblError = new Label();
            lblError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblError.ForeColor = Color.DarkRed;
            lblError.Location = new Point(12, 138);
            lblError.Name = "lblError";
            lblError.Size = new Size(294, 30);
            btnOK = new Button();
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(312, 140);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel = new Button();
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(393, 140);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.ClientSize = new Size(480, 175);
            this.Controls.AddRange(new Control[] { txtSQL, lblError, btnOK, btnCancel });
            this.Text = "Temp. Query";
        }

        internal void Show(yyDatabase* pDatabase, TreeNode node)
        {
            this.pDatabase = pDatabase;
            this.queries = node;
            this.Text = "Temp. Query - " + node.Parent.Text;
            Show(node.TreeView.FindForm());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sql = txtSQL.Text.Trim();
            string error = "Enter the SQL of the query.";
            DataTable table = sql.Length == 0 ? null : Module1.RunQuery(pDatabase, sql, out error);
            if (table == null)
            {
                lblError.Text = error;
                Settings.messageCenter.AddMessage("Query refused: " + error);
                return;
            }
            TreeNode query = queries.Nodes.Add(sql);
            query.Tag = sql;
            query.ImageIndex = query.SelectedImageIndex = 0;
            queries.Expand();
            Close();
            ((MainWindow)queries.TreeView.FindForm()).openTableWindow(query, table);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
