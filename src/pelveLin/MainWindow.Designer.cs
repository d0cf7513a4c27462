using System.Windows.Forms;

namespace pelveLin
{
partial class MainWindow
{
	private System.ComponentModel.IContainer components;
	
	private System.Windows.Forms.OpenFileDialog openFileDialog1;

	private System.Windows.Forms.ToolTip toolTip1;

	private System.Windows.Forms.TreeView dbTreeView;

	private System.Windows.Forms.ContextMenuStrip cmTable;

	private System.Windows.Forms.ContextMenuStrip cmAddQuery;

	private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem exportAsToolStripMenuItem1;

	private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem tmpQuery;

	private System.Windows.Forms.Splitter splitter1;

	private System.Windows.Forms.ImageList TreeViewImageList;

	private System.Windows.Forms.MenuStrip menuStrip1;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;

	private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem recentlyOpennedToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;

	private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;

	private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem installToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem uninstallToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem feedbackToolStripMenuItem;

	private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

	private System.Windows.Forms.StatusStrip statusStrip1;

	private System.Windows.Forms.ToolStripStatusLabel lblMessages;

	private System.Windows.Forms.ContextMenuStrip cmDatabase;

	private System.Windows.Forms.ToolStripMenuItem exportToMenuItem;

	private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;

	private System.Windows.Forms.SaveFileDialog convertDatabase;

	private System.Windows.Forms.SaveFileDialog exportDatabase;
	private System.Collections.Generic.List<ContextMenuStrip> contextMenus;
	private DialogResult result;
	private bool initialized;

	[System.Diagnostics.DebuggerStepThrough]
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager mainFormResources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
		toolTip1 = new System.Windows.Forms.ToolTip(components);
		openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		cmTable = new System.Windows.Forms.ContextMenuStrip(components);
		viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		exportAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		splitter1 = new System.Windows.Forms.Splitter();
		menuStrip1 = new System.Windows.Forms.MenuStrip();
		toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		recentlyOpennedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
		windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		installToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		uninstallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		feedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		statusStrip1 = new System.Windows.Forms.StatusStrip();
		lblMessages = new System.Windows.Forms.ToolStripStatusLabel();
		cmDatabase = new System.Windows.Forms.ContextMenuStrip(components);
		exportToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		convertDatabase = new System.Windows.Forms.SaveFileDialog();
		dbTreeView = new System.Windows.Forms.TreeView();
		TreeViewImageList = new System.Windows.Forms.ImageList(components);
		exportDatabase = new System.Windows.Forms.SaveFileDialog();
		cmAddQuery = new System.Windows.Forms.ContextMenuStrip(components);
		tmpQuery = new System.Windows.Forms.ToolStripMenuItem();
		cmTable.SuspendLayout();
		menuStrip1.SuspendLayout();
		statusStrip1.SuspendLayout();
		cmDatabase.SuspendLayout();
		cmAddQuery.SuspendLayout();
		base.SuspendLayout();
		openFileDialog1.DefaultExt = "accdb";
		openFileDialog1.Filter = "Microsoft Access files|*.accdb;*.mdb";
		cmTable.Items.AddRange(new ToolStripItem[3]
		{
			viewToolStripMenuItem,
			exportAsToolStripMenuItem1,
			propertiesToolStripMenuItem
		});
		cmTable.Name = "contextMenuStrip1";
		cmTable.Size = new System.Drawing.Size(134, 70);
		viewToolStripMenuItem.Name = "viewToolStripMenuItem";
		viewToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
		viewToolStripMenuItem.Text = "View";
		viewToolStripMenuItem.Click += new System.EventHandler(viewToolStripMenuItem_Click);
		exportAsToolStripMenuItem1.Name = "exportAsToolStripMenuItem1";
		exportAsToolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
		exportAsToolStripMenuItem1.Text = "Export To...";
		exportAsToolStripMenuItem1.Click += new System.EventHandler(exportToMenuItem_Click);
		propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
		propertiesToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
		propertiesToolStripMenuItem.Text = "Properties";
		propertiesToolStripMenuItem.Click += new System.EventHandler(propertiesToolStripMenuItem_Click);
		splitter1.Location = new System.Drawing.Point(195, 24);
		splitter1.Name = "splitter1";
		splitter1.Size = new System.Drawing.Size(3, 400);
		splitter1.TabIndex = 7;
		splitter1.TabStop = false;
		menuStrip1.Items.AddRange(new ToolStripItem[3]
		{
			toolStripMenuItem1,
			windowToolStripMenuItem,
			helpToolStripMenuItem
		});
		menuStrip1.Location = new System.Drawing.Point(0, 0);
		menuStrip1.MdiWindowListItem = windowToolStripMenuItem;
		menuStrip1.Name = "menuStrip1";
		menuStrip1.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
		menuStrip1.Size = new System.Drawing.Size(704, 24);
		menuStrip1.TabIndex = 8;
		menuStrip1.Text = "menuStrip1";
		toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[2]
		{
			openToolStripMenuItem,
			recentlyOpennedToolStripMenuItem
		});
		toolStripMenuItem1.Name = "toolStripMenuItem1";
		toolStripMenuItem1.Size = new System.Drawing.Size(35, 20);
		toolStripMenuItem1.Text = "&File";
		openToolStripMenuItem.Name = "openToolStripMenuItem";
		openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
		openToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
		openToolStripMenuItem.Text = "Open...";
		openToolStripMenuItem.Click += new System.EventHandler(openToolStripMenuItem_Click);
		recentlyOpennedToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[1]
		{
			toolStripMenuItem5
		});
		recentlyOpennedToolStripMenuItem.Enabled = false;
		recentlyOpennedToolStripMenuItem.Name = "recentlyOpennedToolStripMenuItem";
		recentlyOpennedToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
		recentlyOpennedToolStripMenuItem.Text = "Recent Documents";
		toolStripMenuItem5.Name = "toolStripMenuItem5";
		toolStripMenuItem5.Size = new System.Drawing.Size(99, 22);
		toolStripMenuItem5.Text = "None";
		windowToolStripMenuItem.Name = "windowToolStripMenuItem";
		windowToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
		windowToolStripMenuItem.Text = "&Window";
		helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[6]
		{
			helpToolStripMenuItem1,
			registerToolStripMenuItem,
			installToolStripMenuItem,
			uninstallToolStripMenuItem,
			feedbackToolStripMenuItem,
			aboutToolStripMenuItem
		});
		helpToolStripMenuItem.Name = "helpToolStripMenuItem";
		helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
		helpToolStripMenuItem.Text = "&Help";
		helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
		helpToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
		helpToolStripMenuItem1.Text = "Help";
		helpToolStripMenuItem1.Click += new System.EventHandler(helpToolStripMenuItem1_Click);
		registerToolStripMenuItem.Name = "registerToolStripMenuItem";
		registerToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		registerToolStripMenuItem.Text = "Buy/Activate...";
		registerToolStripMenuItem.Click += new System.EventHandler(registerToolStripMenuItem_Click);
		installToolStripMenuItem.Name = "installToolStripMenuItem";
		installToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		installToolStripMenuItem.Text = "Install...";
		installToolStripMenuItem.Click += new System.EventHandler(installToolStripMenuItem_Click);
		uninstallToolStripMenuItem.Name = "uninstallToolStripMenuItem";
		uninstallToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		uninstallToolStripMenuItem.Text = "Uninstall...";
		uninstallToolStripMenuItem.Click += new System.EventHandler(uninstallToolStripMenuItem_Click);
		feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
		feedbackToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		feedbackToolStripMenuItem.Text = "Feedback";
		feedbackToolStripMenuItem.Click += new System.EventHandler(feedbackToolStripMenuItem_Click);
		aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
		aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		aboutToolStripMenuItem.Text = "About...";
		aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
		statusStrip1.BackColor = System.Drawing.Color.FromArgb(204, 174, 141);
		statusStrip1.Items.AddRange(new ToolStripItem[1]
		{
			lblMessages
		});
		statusStrip1.Location = new System.Drawing.Point(0, 424);
		statusStrip1.Name = "statusStrip1";
		statusStrip1.Size = new System.Drawing.Size(704, 22);
		statusStrip1.TabIndex = 10;
		statusStrip1.Text = "statusStrip1";
		lblMessages.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
		lblMessages.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
		lblMessages.Name = "lblMessages";
		lblMessages.Size = new System.Drawing.Size(58, 17);
		lblMessages.Text = "Messages";
		lblMessages.Click += new System.EventHandler(lblMessages_Click);
		cmDatabase.Items.AddRange(new ToolStripItem[2]
		{
			exportToMenuItem,
			closeToolStripMenuItem
		});
		cmDatabase.Name = "cmDatabase";
		cmDatabase.Size = new System.Drawing.Size(132, 48);
		exportToMenuItem.Name = "exportToMenuItem";
		exportToMenuItem.Size = new System.Drawing.Size(131, 22);
		exportToMenuItem.Text = "Export to...";
		exportToMenuItem.Click += new System.EventHandler(exportToMenuItem_Click);
		closeToolStripMenuItem.Name = "closeToolStripMenuItem";
		closeToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
		closeToolStripMenuItem.Text = "Close";
		closeToolStripMenuItem.Click += new System.EventHandler(closeToolStripMenuItem_Click);
		convertDatabase.Filter = "Microsoft Access 2010 (.accdb)|*.accdb|Microsoft Access 2007 (.accdb)|*.accdb|Microsoft Access 2003 (.mdb)|*.mdb|Microsoft Access < 2003 (.mdb)|*.mdb";
		convertDatabase.Title = "Convert To...";
		dbTreeView.BackColor = System.Drawing.Color.White;
		dbTreeView.Dock = System.Windows.Forms.DockStyle.Left;
		dbTreeView.ImageIndex = 0;
		dbTreeView.ImageList = TreeViewImageList;
		dbTreeView.Location = new System.Drawing.Point(0, 24);
		dbTreeView.Name = "dbTreeView";
		dbTreeView.SelectedImageIndex = 0;
		dbTreeView.ShowPlusMinus = false;
		dbTreeView.ShowRootLines = false;
		dbTreeView.Size = new System.Drawing.Size(195, 400);
		dbTreeView.TabIndex = 4;
		dbTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(dbTreeView_NodeMouseDoubleClick);
		dbTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(dbTreeView_AfterCollapse);
		dbTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(dbTreeView_MouseMove);
		dbTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(dbTreeView_NodeMouseClick);
		dbTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(dbTreeView_AfterExpand);
		TreeViewImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)mainFormResources.GetObject("TreeViewImageList.ImageStream");
		TreeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
		TreeViewImageList.Images.SetKeyName(0, "last.gif");
		TreeViewImageList.Images.SetKeyName(1, "plus.gif");
		TreeViewImageList.Images.SetKeyName(2, "minus.gif");
		TreeViewImageList.Images.SetKeyName(3, "param.gif");
		exportDatabase.Filter = "CSV ZIP Folder|*.zip|MS Access Database|*.accdb;*.mdb|MS Excel XML 2003 (.xml)|*.xml|MS Excel Workbook 2007|*.xlsx|MS Excel Workbook (.xls)|*.xls";
		exportDatabase.OverwritePrompt = false;
		exportDatabase.Title = "Export As...";
		cmAddQuery.Items.AddRange(new ToolStripItem[1]
		{
			tmpQuery
		});
		cmAddQuery.Name = "cmAddQuery";
		cmAddQuery.Size = new System.Drawing.Size(138, 26);
		tmpQuery.Name = "tmpQuery";
		tmpQuery.Size = new System.Drawing.Size(137, 22);
		tmpQuery.Text = "Temp. Query";
		tmpQuery.Click += new System.EventHandler(tmpQuery_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.BackColor = System.Drawing.SystemColors.Control;
		base.ClientSize = new System.Drawing.Size(704, 446);
		base.Controls.Add(splitter1);
		base.Controls.Add(dbTreeView);
		base.Controls.Add(statusStrip1);
		base.Controls.Add(menuStrip1);
		base.Icon = (System.Drawing.Icon)mainFormResources.GetObject("$this.Icon");
		base.IsMdiContainer = true;
		base.MainMenuStrip = menuStrip1;
		base.Name = "MainWindow";
		base.Text = "drataBex @ NorveVan.example";
		base.Load += new System.EventHandler(Form1_Load);
		base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Form1_FormClosed);
		cmTable.ResumeLayout(false);
		menuStrip1.ResumeLayout(false);
		menuStrip1.PerformLayout();
		statusStrip1.ResumeLayout(false);
		statusStrip1.PerformLayout();
		cmDatabase.ResumeLayout(false);
		cmAddQuery.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	private void InitializeInstanceFields()
	{
		if (!initialized)
		{
			contextMenus = new System.Collections.Generic.List<System.Windows.Forms.ContextMenuStrip>();
			initialized = true;
		}
	}
}
}
