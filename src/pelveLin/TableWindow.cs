using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// A child window of the main window that shows a table's or a query's rows.
    /// </summary>
    public class TableWindow : Form
    {
        private DataGridView dataGridView1;

        public TableWindow(TreeNode node, DataTable table)
        {
            dataGridView1 = new DataGridView();
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.BackgroundColor = Color.FromArgb(204, 174, 141);
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.DataSource = table;
            this.ClientSize = new Size(480, 300);
            this.Controls.Add(dataGridView1);
            // The level-2 node, by which closing a database finds its windows.
            this.Tag = node;
            // Titled "database - table" from the node's grandparent.
            this.Text = node.Parent.Parent.Text + " - " + node.Text;
            this.Load += new EventHandler(this.TableWindow_Load);
        }

        private void TableWindow_Load(object sender, EventArgs e)
        {
            // Clears the flag set by openTableWindow, which allows the next double-click.
            Module1.IsLoading = false;
        }
    }
}
