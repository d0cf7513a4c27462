/*
 * An MDI form that lists databases in a tree, holds their native handles and routes menu and
 * context-menu commands. A right-click on a tree node picks a context menu by the node's depth and
 * stores the node in that menu's item Tags, so the export, temporary-query and view handlers read
 * their target from the sender. File dialogs run through MTFileDialog with a static callback that
 * passes the result back to the form's thread with Invoke before opening or exporting. A static
 * recent-files list mirrors the Recent Documents submenu, and Dispose frees the native databases
 * and the list that holds them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace pelveLin
{		
	public unsafe partial class MainWindow : System.Windows.Forms.Form
	{
		#region Variables
		/// <summary>
		/// Starts as IntPtr.Zero; Destructor walks and frees the native list it points to.
		/// </summary>
		IntPtr p_databases = IntPtr.Zero;
		static string tooltip;

		/// <summary>
		/// Static, so all MainWindow instances share it; it holds the same ToolStripMenuItem
		/// objects that sit in the Recent Documents submenu, so renaming an entry here renames the
		/// menu item too.
		/// </summary>
		private static System.Collections.ArrayList recentFiles = new ArrayList();
		/// <summary>
		/// Cap on remembered files; a seventh entry pushes out the oldest.
		/// </summary>
		private const int n_recent_files = 6;
		#endregion




		#region Destructor
		
		/// <summary>
		/// InitializeInstanceFields creates the empty contextMenus list; while it stays empty,
		/// every right-click in the tree returns before a menu is shown.
		/// </summary>
		public MainWindow()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
			InitializeInstanceFields();
		}


		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			// Native teardown runs only on explicit disposal; the finally still lets the base form
			// dispose if freeing a native database throws.
			if (disposing)
			{
				try
				{
					this.Destructor();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		void Destructor()
		{
			uint n;
			// p_databases holds the native list as an IntPtr, as the node tags hold their
			// databases, so a 64-bit address round-trips.
			std.kp* databases = (std.kp*)p_databases;
			// Frees each non-null yyDatabase found in the list, then the list itself.
			for (n = 0; n < Module1.dbo(databases); ++n) {
				yyDatabase* pDatabase = *(yyDatabase**)Module1.dbp(databases, n);
				if (pDatabase != null)
				{
					Module1.DestroyYyDatabase(pDatabase, 1);
				}
			}
			if (databases != null)
				Module1.DestroyKp(databases, 1);
			// Disposes the components container, which owns the tooltip, the three context menus
			// and the tree's image list.
			DisposeObject( true );
		}
		
		void DisposeObject(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
		}
		#endregion

		public delegate void setLabelImageDeligate(Image img);
		public void setLabelImage(Image img)
		{
			// Called from other threads, so it re-enters itself on the UI thread through Invoke
			// before touching the status label.
			if (this.InvokeRequired)
			{
				this.Invoke(new setLabelImageDeligate(this.setLabelImage), new object[1] { img });
			}
			else
			{
				this.lblMessages.Image = img;
			}
		}
	#region open_database()
		/*
		 * Function: private void updateRecentFiles(String name)
		 * Description:	Updates the list of recently accessed files to reflect the 
		 *				latest opened document from drataBex.
		 */
		private void updateRecentFiles(string name)
		{
			int n, i;
			ToolStripMenuItem t = null, item = null;
			string tmp = null;

			// A disabled submenu still holds the designer's "None" placeholder, which must go
			// before the first real entry is added.
			if (!recentlyOpennedToolStripMenuItem.Enabled)
				recentlyOpennedToolStripMenuItem.DropDownItems.Clear();
			for(n=0; n<recentFiles.Count; ++n)
			{	
				t = (ToolStripMenuItem)recentFiles[n];
				if (t == null) continue;
				// On a match the items stay in place and only their texts rotate down. Example:
				// texts A,B,C and name C (n=2) become A,B,B, then A,A,B, then C,A,B.
				if (name.Equals(t.Text))
				{
					tmp = ((ToolStripMenuItem)recentFiles[n]).Text;
					for (i=n; i > 0; --i)
					{
						((ToolStripMenuItem)recentFiles[i]).Text = ((ToolStripMenuItem)recentFiles[i-1]).Text;
					}
					((ToolStripMenuItem)recentFiles[0]).Text = tmp;
					break;
				}
			}
			// The loop ran to the end without a match, so this is a new file.
			if (n == recentFiles.Count)
			{
				item = new ToolStripMenuItem(name);
				item.Click += openToolStripMenuItem_Click;
				// Any non-null Tag makes openToolStripMenuItem_Click open the item's text directly
				// instead of showing the dialog.
				item.Tag = "Recent";

				recentFiles.Insert(0, item);
				recentlyOpennedToolStripMenuItem.DropDownItems.Insert(0, item);
				if (recentFiles.Count > n_recent_files)
				{
					recentFiles.RemoveAt(n_recent_files);
					recentlyOpennedToolStripMenuItem.DropDownItems.RemoveAt(n_recent_files);
				}
				recentlyOpennedToolStripMenuItem.Enabled = true;
			}
		}

		delegate void openDialogDelegate(DialogResult res, FileDialog ofd, params object[] @params);
		static void openDialogCallback(Form _this, DialogResult res,FileDialog ofd, params object[] @params)
		{
			MainWindow @this = _this as MainWindow;
			// Static so it can be handed to MTFileDialog; Invoke runs openDialog on the form's
			// thread.
			@this.Invoke(new openDialogDelegate(@this.openDialog), new object[] { res, ofd, @params });	//Same as @this.openDialog(res,ofd,@params);
		}

		void openDialog(DialogResult res, FileDialog ofd, params object[] @params)
		{
			if (res == DialogResult.OK)
			{
				// Reads the form's own dialog rather than ofd; openToolStripMenuItem_Click passes
				// that same dialog, so both give the same file name.
				open_database(openFileDialog1.FileName);
			}		
		}

		/*
		 * Function: private void openToolStripMenuItem_Click...
		 * Description:	Opens a dialog so the user can pick a database to open.
		 *				When the function gets a result it send it to the Access 
		 *				helper function.
		 */
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem t = null;
			string file = null;

			MTFileDialog mtFD = null;
			result = DialogResult.None;

			t = (ToolStripMenuItem)sender;
			if(t == null) return;
			// A Tag marks a recent-file entry whose Text is the path; the Open item has no Tag.
			if (t.Tag != null)
			{
				file = t.Text;
				result = DialogResult.OK;
				open_database(file);
				return;
			}
			object[] @params = new object[] {};
			mtFD = new MTFileDialog(this.openFileDialog1, this, openDialogCallback, @params);
			// Returns at once; the choice arrives later through openDialogCallback.
			mtFD.ShowDialog_noWait();
		}

		#endregion

		/*
		 * Function: private void setTreeIcons(TreeNode node)
		 * Descriptions:	Sets a leaf's icons to the last icon, and a
		 *					master leaf's icon to the plus directory 
		 *					icon.
		 */
		private void setTreeIcons(TreeNode node)
		{
			int i;
			// Leaves get image 0 ("last.gif") and parents image 1 ("plus.gif"), applied down the
			// whole subtree by recursion.
			if(node.Nodes.Count == 0)
			{
				node.SelectedImageIndex = 0;
				node.ImageIndex = 0;
			}
			else
			{
				node.SelectedImageIndex = 1;
				node.ImageIndex = 1;
				for(i=0; i < node.Nodes.Count; ++i)
					setTreeIcons(node.Nodes[i]);
			}
		}

		private void lblMessages_Click(object sender, EventArgs e)
		{
			Settings.messageCenter.Visible = !Settings.messageCenter.Visible;
			Module1.aet = false;
		}

		private void viewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Reuses the double-click handler, passing the menu item as sender and null event
			// args.
			dbTreeView_NodeMouseDoubleClick(sender, null);
		}

	#region savefile

		delegate void saveDialogDelegate(DialogResult res, System.Windows.Forms.FileDialog fd, params object[] @params);
		static void saveDialogCallback(System.Windows.Forms.Form _this, System.Windows.Forms.DialogResult res, System.Windows.Forms.FileDialog fd, params object[] @params)
		{
			MainWindow @this = _this as MainWindow;
			@this.Invoke(new saveDialogDelegate(@this.saveDialog), new object[] { res, fd, @params });	//Same as @this.saveDialog(res,fd,@params);
		}
		void saveDialog(DialogResult res, System.Windows.Forms.FileDialog ofd, params object[] @params)
		{
			if (res == DialogResult.OK)
			{
				// params[0] is the tree node that exportToMenuItem_Click packed before showing the
				// dialog.
				this.processExportToMenu(@params[0] as TreeNode);
			}		
		}

		// ---------------------------------------------------------------------------
	   /**
		* @brief asks for the export target of the selected database or table
		* @return void
		*/
		private void exportToMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode selection = null;
			yyDatabase* pDatabase = null;
			MTFileDialog mtFD = null;
			
			ToolStripMenuItem tsi = (ToolStripMenuItem)sender;
			// The node was stored in each item's Tag by dbTreeView_NodeMouseClick.
			selection = (TreeNode)tsi.Tag;

			// Only root nodes carry a yyDatabase pointer in their Tag.
			if (selection.Level == 0)
				pDatabase = (yyDatabase*)(IntPtr)selection.Tag;

			// Exports either a root node with a database or a level-2 node; level 1 and a root
			// without a pointer are ignored.
			if (pDatabase == null && selection.Level != 2)
				return;

			if (pDatabase != null)
			{
				// A whole database offers ZIP of CSVs, Access and Excel targets; a single level-2
				// node gets CSV and Excel only.
				this.exportDatabase.Filter = "CSV ZIP Folder|*.zip|MS Access Database|*.accdb;*.mdb|MS Excel XML 2003|*.xml|MS Excel Workbook 2007|*.xlsx|MS Excel Workbook|*.xls";
			}
			else
			{
				this.exportDatabase.Filter = "CSV File|*.csv|MS Excel XML 2003|*.xml|MS Excel Workbook 2007|*.xlsx|MS Excel Workbook|*.xls";
			}
			object[] @params = new object[] { selection };
			mtFD = new MTFileDialog(this.exportDatabase, this, saveDialogCallback, @params);
			mtFD.ShowDialog_noWait();
		}

		private void tmpQuery_Click(object sender, EventArgs e)
		{
			TreeNode selection = null;
			yyDatabase* pDatabase = null;
			DlgNewQuery newQueryDlg = null;
			ToolStripMenuItem tsi = (ToolStripMenuItem)sender;
			
			selection = (TreeNode)tsi.Tag;

			// Only level-1 nodes qualify; their parent root holds the database pointer.
			if (selection.Level != 1) return;
			pDatabase = (yyDatabase*)(IntPtr) selection.Parent.Tag;

			newQueryDlg = new DlgNewQuery();
			newQueryDlg.Show(pDatabase, selection);
			return;
		}
	#endregion

		private void dbTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeNode selection = null;
			ContextMenuStrip cms = null;
			int i = 0;
			TreeView tree = null;

			tree = (TreeView)sender;
			// Left clicks are ignored; selecting the node keeps SelectedNode in step with the
			// menu's target.
			if (e.Button != System.Windows.Forms.MouseButtons.Right) return; 
			selection = e.Node;
			tree.SelectedNode = selection;
			if (selection.Level >= contextMenus.Count) return;
			// contextMenus is indexed by node depth; a missing or null entry means no menu.
			cms = contextMenus[selection.Level];
			if (cms == null) return;
			// Among level-1 nodes only the "Temp. Queries" group gets a menu.
			if (selection.Level == 1 && !selection.Text.Equals("Temp. Queries")) return;

			// Stamping the node on every item lets each click handler find its target from sender
			// alone.
			cms.Tag = selection;
			for (i = 0; i < cms.Items.Count; ++i)
				cms.Items[i].Tag = selection;

			cms.Show((Control)sender, e.X, e.Y);
		}

		private void registerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Activate.IDlgChain dlgBuyChain = null;

			try
			{
				dlgBuyChain = new Activate.DlgBuyActivate(null, Location.X, Location.Y, 30, 50);
				// Each dialog's ShowDialog returns the next dialog in the chain, or null to stop.
				while (dlgBuyChain != null)
				{
					dlgBuyChain = dlgBuyChain.ShowDialog();
				}
				if ((dlgBuyChain as IDisposable) != null)
				{
					((IDisposable)dlgBuyChain).Dispose();
				}
			}
			catch (Exception ex)
			{
				// Any failure in the chain is shown in an error box instead of escaping the menu
				// handler.
				ToolKit.tzMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void dbTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// Image 1 is "plus.gif" and image 2 "minus.gif", so a node's icon follows its expanded
			// state.
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1;
		}

		private void dbTreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 2;
			e.Node.SelectedImageIndex = 2;
		}

		private void installToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DlgInstall InstallDlg = null;

			try
			{
				// Shows the dialog modally and reports any exception in an error box, like the
				// About and Uninstall handlers.
				InstallDlg = new DlgInstall();
				InstallDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				ToolKit.tzMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DlgAbout aboutDlg = null;

			try
			{
				aboutDlg = new DlgAbout();
				aboutDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				ToolKit.tzMessageBox.Show(ex.Message,"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void uninstallToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DlgUninstall UninstallDlg = null; 

			try
			{
				UninstallDlg = new DlgUninstall();
				UninstallDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				ToolKit.tzMessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}	
}
