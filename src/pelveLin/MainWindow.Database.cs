using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace pelveLin
{
	public unsafe partial class MainWindow
	{
		private void Form1_Load(object sender, EventArgs e)
		{
			// The native list of open databases: open_database appends each one and the close
			// handler removes it before destroying it.
			p_databases = (IntPtr)Module1.CreateKp();
			// Indexed by tree level, as dbTreeView_NodeMouseClick reads them.
			contextMenus.Add(cmDatabase);
			contextMenus.Add(cmAddQuery);
			contextMenus.Add(cmTable);
			Dictionary<string, string> recent = Settings.app_options["RecentFiles"];
			// Kept newest first, so they go back oldest first.
			for (int n = n_recent_files - 1; n >= 0; --n)
			{
				if (recent.ContainsKey(n.ToString()))
					updateRecentFiles(recent[n.ToString()]);
			}
			// Any value but "1" shows the introduction.
			if (!Settings.app_options["DontShowDialog"]["Introduction"].Equals("1"))
			{
				new DlgIntroduction().ShowDialog(this);
			}
		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Keys run 0, 1, … in recentFiles order, which Form1_Load reads back from
			// n_recent_files - 1 down to 0.
			Dictionary<string, string> recent = new Dictionary<string, string>();
			for (int n = 0; n < recentFiles.Count; ++n)
				recent[n.ToString()] = ((ToolStripMenuItem)recentFiles[n]).Text;
			Settings.app_options["RecentFiles"] = recent;
			Settings.Save();
		}

		private void open_database(string file)
		{
			string error = Module1.CheckDatabase(file);
			if (error != null)
			{
				Settings.messageCenter.AddMessage("Unable to open " + file + ": " + error);
				return;
			}
			string password = Module1.ReadHeaderPassword(file);
			// An empty header password opens the database without asking; cancelling the dialog
			// stops without a message.
			if (password.Length > 0)
			{
				EnterPassword dlg = new EnterPassword();
				dlg.ShowDialog(this);
				if (!dlg.result)
					return;
				if (!password.Equals(dlg.password))
				{
					Settings.messageCenter.AddMessage("Wrong password for " + file);
					return;
				}
			}
			// Tag keeps the native pointer that level-0 handlers read back: tooltip, export,
			// close.
			yyDatabase* pDatabase = Module1.CreateYyDatabase(file);
			Module1.KpAppend((std.kp*)p_databases, pDatabase);
			TreeNode node = new TreeNode(Path.GetFileName(file));
			node.Tag = (IntPtr)pDatabase;
			// "Tables" must stay the first child, since a database export reads Nodes[0] as its
			// table list.
			TreeNode tables = node.Nodes.Add("Tables");
			foreach (string table in Module1.ReadTables(pDatabase))
				tables.Nodes.Add(table);
			node.Nodes.Add("Temp. Queries");
			dbTreeView.Nodes.Add(node);
			setTreeIcons(node);
			updateRecentFiles(file);
		}

		/*
		 * Function: internal DataTable loadNodeTable(TreeNode node)
		 * Description:	The rows of a level-2 node: a table's, or a temporary query's,
		 *				whose Tag keeps its SQL.
		 */
		internal DataTable loadNodeTable(TreeNode node)
		{
			// A level-2 node sits under "Tables" or "Temp. Queries", so its grandparent holds the
			// database.
			yyDatabase* pDatabase = (yyDatabase*)(IntPtr)node.Parent.Parent.Tag;
			string sql = node.Tag as string;
			// A null Tag marks a table; a string Tag marks a temporary query.
			if (sql == null)
				return Module1.ReadTable(pDatabase, node.Text);
			string error;
			DataTable table = Module1.RunQuery(pDatabase, sql, out error);
			if (table == null)
				throw new InvalidOperationException(error);
			return table;
		}

		internal void openTableWindow(TreeNode node, DataTable table)
		{
			// Stays true until the new window's Load clears it, and blocks double-clicks
			// meanwhile.
			Module1.IsLoading = true;
			TableWindow window = new TableWindow(node, table);
			window.MdiParent = this;
			window.Show();
		}

		private void dbTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// With a null e the selected node is used.
			TreeNode selection = e != null ? e.Node : dbTreeView.SelectedNode;
			if (selection == null || selection.Level != 2 || Module1.IsLoading)
				return;
			try
			{
				openTableWindow(selection, loadNodeTable(selection));
			}
			catch (Exception ex)
			{
				// Cleared here, or one failed open would block every later double-click.
				Module1.IsLoading = false;
				Settings.messageCenter.AddMessage("Unable to show " + selection.Text + ": " + ex.Message);
			}
		}

		private void dbTreeView_MouseMove(object sender, MouseEventArgs e)
		{
			TreeNode node = dbTreeView.GetNodeAt(e.X, e.Y);
			string text = "";
			if (node != null)
				text = node.Level == 0 ? Module1.marshal_wstring(((yyDatabase*)(IntPtr)node.Tag)->path) : node.Text;
			// MouseMove fires constantly, so the tooltip is set only when the text changes.
			if (!text.Equals(tooltip))
			{
				tooltip = text;
				toolTip1.SetToolTip(dbTreeView, text);
			}
		}

		private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode selection = (TreeNode)((ToolStripMenuItem)sender).Tag;
			DataTable columns;
			try
			{
				// A table's columns come from the database; a query's are only names, from running
				// it.
				if (selection.Tag == null)
				{
					columns = Module1.ReadColumns((yyDatabase*)(IntPtr)selection.Parent.Parent.Tag, selection.Text);
				}
				else
				{
					columns = Module1.NewColumnsTable();
					foreach (DataColumn column in loadNodeTable(selection).Columns)
						columns.Rows.Add(column.ColumnName);
				}
			}
			catch (Exception ex)
			{
				Settings.messageCenter.AddMessage("Unable to read " + selection.Text + ": " + ex.Message);
				return;
			}
			PropertiesTableDlg dlg = new PropertiesTableDlg();
			dlg.setTable(columns);
			dlg.Text = "Table Properties - " + selection.Text;
			Module1.IsLoading = true;
			dlg.ShowDialog(this);
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = (TreeNode)((ToolStripMenuItem)sender).Tag;
			yyDatabase* pDatabase = (yyDatabase*)(IntPtr)node.Tag;
			// Windows of this database close before its node and native object go, the object
			// last.
			foreach (Form window in MdiChildren)
			{
				TreeNode shown = window.Tag as TreeNode;
				if (shown != null && shown.Parent.Parent == node)
					window.Close();
			}
			dbTreeView.Nodes.Remove(node);
			Module1.KpRemove((std.kp*)p_databases, pDatabase);
			Module1.DestroyYyDatabase(pDatabase, 1);
		}

		private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Module1.OpenPage("help/main.html");
		}

		private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Module1.OpenPage("feedback.html");
		}
	}
}
