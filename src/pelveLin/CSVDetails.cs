/*
 * Shows one export options dialog that adapts to the target format and saves the user's choices
 * into the nested string table Settings.app_options. The caller constructs it, calls setMode with
 * the format and shows it. setMode hides every control, reveals and shifts up only the controls
 * that format uses, and loads their values from settings. btnOK_Click writes them back under the
 * matching section. getEncoding, getWriteBOM and getConnectionString later read those same
 * settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveLin {
  public partial class CSVDetails : Form {
    #region Windows Form Designer generated code

    /// <summary>
    /// Holds the last resolved encoding. Because it is static, it is shared by every instance, and
    /// getEncoding overwrites it.
    /// </summary>
    static System.Text.Encoding enc;
    static bool BOM;
    /// <summary>
    /// Index of the chosen encoding, valid for both parallel arrays below.
    /// </summary>
    int _enc;
    /// <summary>
    /// encodings and encodings2 are parallel arrays: the display name at index i names the encoding
    /// at encodings2[i]. The constructor and getEncoding both rebuild them.
    /// </summary>
    static string[] encodings;
    static System.Text.Encoding[] encodings2;
    /// <summary>
    /// The format set by setMode; btnOK_Click reads it to decide which settings sections to write.
    /// </summary>
    private DB2Types type;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cmbEncoding;
    private System.Windows.Forms.CheckBox chkBOM;
    private System.Windows.Forms.ComboBox cmbStock;
    private System.Windows.Forms.Label lblConnectionString;
    private System.Windows.Forms.Label lblStock;
    private System.Windows.Forms.Label lblCustom;
    private System.Windows.Forms.TextBox txtCustomString;
    private System.Windows.Forms.CheckBox chkCustom;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.Label lblEncoding;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.CheckBox chkHeaders;
    private System.Windows.Forms.CheckBox chkSafe;
    ToolStripStatusLabel lblHelp;
    /// <summary>
    /// dpm and dpn pass Dispose's flag on to DisposeObject.
    /// </summary>
    private void dpm()
    {
    DisposeObject (true);
  }
    private void dpn()
    {
    DisposeObject (false);
  }
    public void setLocation(Point parentLocation) {
      Rectangle activeScreen = Screen.GetBounds(parentLocation);

      // For example, with a screen Right of 1920, a form width of 396 and parent X 1700, x starts
      // at 1730; 1730 + 396 passes 1920, so x becomes 1920 - 396 - 10 = 1514.
      int x = parentLocation.X + 30;
      int y = parentLocation.Y + 30;
      // Compares against the screen's right and bottom edges, so a monitor with a non-zero origin
      // keeps the dialog near its parent.
      if (x + this.Size.Width > activeScreen.Right)
        x = activeScreen.Right - this.Size.Width - 10;
      if (y + this.Size.Height > activeScreen.Bottom)
        y = activeScreen.Bottom - this.Size.Height - 10;

      // The left and top clamps run last, so a dialog larger than the screen keeps its top-left
      // corner on screen.
      if (x < activeScreen.X) x = activeScreen.X;
      if (y < activeScreen.Y) y = activeScreen.Y;

      this.Location = new Point(x, y);
    }

    internal CSVDetails()
    {
         InitializeComponent();

         encodings = new string[3];
         encodings[0] = "ASCII";
         encodings[1] = "UTF-8";
         encodings[2] = "UTF-16 (Unicode)";
         encodings2 = new System.Text.Encoding[3];
         encodings2[0] = System.Text.Encoding.ASCII;
         encodings2[1] = System.Text.Encoding.UTF8;
         encodings2[2] = System.Text.Encoding.Unicode;

         enc = encodings2[2];

         for (int i = 0; i < encodings.Length; i++)
         {
             cmbEncoding.Items.Add(encodings[i]);
         }

         // Falls back to index 2, UTF-16, when the saved name matches none of the three names. A
         // saved "UTF-8" instead gives index 1 and Encoding.UTF8.
         _enc = 2;

         string cardinal_numberas = Settings.app_options["CSVDetails"]["Encoding"];

         for (int i = 0; i < encodings.Length; i++)
         {
             if (cardinal_numberas.Equals(encodings[i]))
             {
                 _enc = i;
             }
         }
         
         cmbEncoding.SelectedIndex = _enc;
         enc = encodings2[_enc];
    }

    /// <summary>
    /// Shifts controls and sizes relative to their current values, so the offsets assume the layout
    /// InitializeComponent built. Layout is suspended until the end so that the many moves settle
    /// in one pass.
    /// </summary>
    internal void setMode(DB2Types type)
    {

       this.SuspendLayout();
       string section = null;

       this.type = type;
       // Hides every control first; only those listed in a for the chosen format are shown again
       // below.
       for (int i = 0; i < Controls.Count; i++)
       {
           Controls[i].Visible = false;
       }


       Control[] a = null;
       if ((type == DB2Types.CSV) || (type == DB2Types.NONE)) {
          a = new Control[] {lblEncoding, cmbEncoding, chkHeaders, panel1, panel2, chkBOM, btnOK, btnCancel, statusStrip1};

          section = "CSVDetails";
          string encodingo = Settings.app_options[section]["Encoding"];

          for (int i = 0; i < encodings.Length; i++)
          {
              if (encodingo.Equals(encodings[i]))
              {
                  _enc = i;
              }
          }

          cmbEncoding.SelectedIndex = _enc;

          // Only btnOK, btnCancel and statusStrip1, from index 6 on, move up 102 pixels into the
          // space of the hidden XLS rows. The encoding row, checkboxes and panels keep their
          // places.
          for (int i = 6; i < a.Length; i++)
          {
              a[i].Location = new Point(a[i].Location.X, a[i].Location.Y - 102);
          }
          // The designer sets the minimum, maximum and current size to the same value. The minimum
          // is lowered before Size, or the new smaller size would be clamped back up.
          this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height - 102);
          this.Size = new Size(this.Size.Width, this.Size.Height - 102);
          this.MaximumSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height - 102);

          chkBOM.Checked = getWriteBOM();
      }

       if ((type == DB2Types.XLSX) || (type == DB2Types.XML))
       {
          a = new Control[] { panel1, panel2, chkHeaders, btnOK, btnCancel, statusStrip1 };
          
          // Moves the headers checkbox to the top, taking the row of the hidden encoding combo.
          chkHeaders.Location = new Point(chkHeaders.Location.X, 10);

          for (int i = 3; i < a.Length; i++)
          {
              // Moves the buttons and status strip up 154 pixels, leaving only the headers row
              // above them.
              a[i].Location = new Point(a[i].Location.X, a[i].Location.Y - 154);
          }
          this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height - 154);
          this.Size = new Size(this.Size.Width, this.Size.Height - 154);
          this.MaximumSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height - 154);
      }

      if (type == DB2Types.XLS)
       {
          a = new Control[] { panel1, panel2, lblConnectionString, lblStock, lblCustom, cmbStock, txtCustomString, chkCustom, chkSafe, btnOK, btnCancel, statusStrip1 };
          // Custom mode is on only for "1"; the stock combo gets index 0 for "0" and index 1 for
          // any other value.
          chkCustom.Checked = Settings.app_options["XLSDetails"]["chkCustom"].Equals("1");

          txtCustomString.Text = Settings.app_options["XLSDetails"]["txtCustomString"];
          
          cmbStock.SelectedIndex = Settings.app_options["XLSDetails"]["cmbStock"].Equals("0") ? 0 : 1;


          // Safe export is checked for any saved value except "0".
          chkSafe.Checked = !Settings.app_options["XLSDetails"]["chkSafe"].Equals("0");


          cmbStock.Enabled = !chkCustom.Checked;
          txtCustomString.Enabled = chkCustom.Checked;

          // Starts at index 2, so both side panels stay in place. Every other listed control moves
          // up 78 pixels to fill the space left by the hidden encoding row and checkboxes.
          for (int i = 2; i < a.Length; i++)
          {
              a[i].Location = new Point(a[i].Location.X, a[i].Location.Y - 78);
          }
          this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height - 78);
          this.Size = new Size(this.Size.Width, this.Size.Height - 78);
          this.MaximumSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height - 78);
       }

       if (a != null) {
        for (int i = 0; i < a.Length; i++)
          a[i].Visible = true;
      }

       // CSV and NONE already set section to "CSVDetails" above. XLS leaves it null, so for XLS
       // the headers checkbox is not loaded from settings.
       if (type == DB2Types.XLSX)
           section = "XLSXDetails";

       if (type == DB2Types.XML)
           section = "XMLDetails";

       if (section != null) {
           chkHeaders.Checked = Settings.app_options[section]["IncludeHeaders"].Equals("1");
       }

       this.ResumeLayout(false);
       this.PerformLayout(); 
  }
    //setMode
    static public bool getWriteBOM()
    {
        // Returns true only when the saved flag is exactly "1".
        return Settings.app_options["CSVDetails"]["IncludeBOM"].Equals("1");
    }
    /// <summary>
    /// Resolves the encoding without showing the dialog. For CSV and NONE it matches the saved
    /// name; every other format gets UTF-16.
    /// </summary>
    static public System.Text.Encoding getEncoding(DB2Types type)
    {
        encodings = new string[3];
        encodings[0] = "ASCII";
        encodings[1] = "UTF-8";
        encodings[2] = "UTF-16 (Unicode)";

        encodings2 = new System.Text.Encoding[3];
        encodings2[0] = System.Text.Encoding.ASCII;
        encodings2[1] = System.Text.Encoding.UTF8;
        encodings2[2] = System.Text.Encoding.Unicode;


        int _enc = 2;
        enc = encodings2[_enc];

        if ((type == DB2Types.CSV) || (type == DB2Types.NONE))
        {
            string cardinal_numberas = Settings.app_options["CSVDetails"]["Encoding"];

            for (int i = 0; i < encodings.Length; i++)
            {
                if (cardinal_numberas.Equals(encodings[i]))
                {
                    _enc = i;
                }
            }
        }

        enc = encodings2[_enc];
        return enc;
    }

    /// <summary>
    /// Writes back only the settings of the current format; the encoding is saved by its display
    /// name so that the constructor and getEncoding can match it again.
    /// </summary>
    void btnOK_Click(object sender, EventArgs e)
    {
        string section = null;

        _enc = cmbEncoding.SelectedIndex;

        if ((type == DB2Types.CSV) || (type == DB2Types.NONE))
        {
            section = "CSVDetails";
            enc = encodings2[_enc];

            Settings.app_options["CSVDetails"]["Encoding"] = encodings[_enc];
            Settings.app_options["CSVDetails"]["IncludeBOM"] = chkBOM.Checked ? "1" : "0";
        }

        if (type == DB2Types.XLSX)
            section = "XLSXDetails";

        if (type == DB2Types.XML)
            section = "XMLDetails";

        if (section != null)
        {
            // For CSV, NONE, XLSX and XML, the headers flag is written under that format's own
            // section.
            Settings.app_options[section]["IncludeHeaders"] = chkHeaders.Checked ? "1" : "0";
        }

        if (type == DB2Types.XLS)
        {
            Settings.app_options["XLSDetails"]["chkCustom"] = chkCustom.Checked ? "1" : "0";
            Settings.app_options["XLSDetails"]["chkSafe"] = chkSafe.Checked ? "1" : "0";


            Settings.app_options["XLSDetails"]["txtCustomString"] = txtCustomString.Text;

            // Stores the stock choice as "0" for the first combo item and "1" for any other index,
            // the same mapping setMode reads.
            Settings.app_options["XLSDetails"]["cmbStock"] = cmbStock.SelectedIndex == 0 ? "0" : "1";
            
        }
        this.Close();
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
        // Closes without writing anything, so settings keep their earlier values.
        this.Close();
    }
    private void DisposeObject(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
    }

    /// <summary>
    /// The base Dispose runs in a finally block, so it still runs if disposing the components
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                dpm();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                dpn();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }

    // Required method for Designer support - do not modify 
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVDetails));
      this.cmbEncoding = new System.Windows.Forms.ComboBox();
      this.lblEncoding = new System.Windows.Forms.Label();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblHelp = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.chkHeaders = new System.Windows.Forms.CheckBox();
      this.chkBOM = new System.Windows.Forms.CheckBox();
      this.cmbStock = new System.Windows.Forms.ComboBox();
      this.lblConnectionString = new System.Windows.Forms.Label();
      this.lblStock = new System.Windows.Forms.Label();
      this.lblCustom = new System.Windows.Forms.Label();
      this.txtCustomString = new System.Windows.Forms.TextBox();
      this.chkCustom = new System.Windows.Forms.CheckBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.chkSafe = new System.Windows.Forms.CheckBox();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // cmbEncoding
      // 
      this.cmbEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.cmbEncoding.FormattingEnabled = true;
      this.cmbEncoding.Location = new System.Drawing.Point(85, 6);
      this.cmbEncoding.Name = "cmbEncoding";
      this.cmbEncoding.Size = new System.Drawing.Size(284, 21);
      this.cmbEncoding.TabIndex = 0;
      // 
      // lblEncoding
      // 
      this.lblEncoding.AutoSize = true;
      this.lblEncoding.Location = new System.Drawing.Point(23, 9);
      this.lblEncoding.Name = "lblEncoding";
      this.lblEncoding.Size = new System.Drawing.Size(55, 13);
      this.lblEncoding.TabIndex = 1;
      this.lblEncoding.Text = "Encoding:";
      // 
      // statusStrip1
      // 
      this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(174)))), ((int)(((byte)(141)))));
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblHelp});
      this.statusStrip1.Location = new System.Drawing.Point(0, 238);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(388, 22);
      this.statusStrip1.TabIndex = 2;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // lblHelp
      // 
      this.lblHelp.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
      this.lblHelp.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
      this.lblHelp.Name = "lblHelp";
      this.lblHelp.Size = new System.Drawing.Size(32, 17);
      this.lblHelp.Text = "Help";
      this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
      this.btnOK.Location = new System.Drawing.Point(209, 209);
      this.btnOK.Margin = new System.Windows.Forms.Padding(0);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 13;
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
      this.btnCancel.Location = new System.Drawing.Point(290, 209);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 14;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // chkHeaders
      // 
      this.chkHeaders.AutoSize = true;
      this.chkHeaders.Checked = true;
      this.chkHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkHeaders.Location = new System.Drawing.Point(23, 33);
      this.chkHeaders.Name = "chkHeaders";
      this.chkHeaders.Size = new System.Drawing.Size(213, 17);
      this.chkHeaders.TabIndex = 5;
      this.chkHeaders.Text = "Include column names                           ";
      this.chkHeaders.UseVisualStyleBackColor = true;
      // 
      // chkBOM
      // 
      this.chkBOM.AutoSize = true;
      this.chkBOM.Location = new System.Drawing.Point(23, 56);
      this.chkBOM.Name = "chkBOM";
      this.chkBOM.Size = new System.Drawing.Size(136, 17);
      this.chkBOM.TabIndex = 6;
      this.chkBOM.Text = "Include BOM character";
      this.chkBOM.UseVisualStyleBackColor = true;
      // 
      // cmbStock
      // 
      this.cmbStock.FormattingEnabled = true;
      this.cmbStock.Items.AddRange(new object[] {
            "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\'<filename>\';Extended Properties=\'" +
                "Excel 8.0;HDR=Yes;IMEX=0\'",
            "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\'<filename>\';Extended Properties=\'" +
                "Excel 12.0;HDR=YES\'"});
      this.cmbStock.Location = new System.Drawing.Point(85, 105);
      this.cmbStock.Name = "cmbStock";
      this.cmbStock.Size = new System.Drawing.Size(284, 21);
      this.cmbStock.TabIndex = 7;
      // 
      // lblConnectionString
      // 
      this.lblConnectionString.AutoSize = true;
      this.lblConnectionString.Location = new System.Drawing.Point(23, 85);
      this.lblConnectionString.Name = "lblConnectionString";
      this.lblConnectionString.Size = new System.Drawing.Size(89, 13);
      this.lblConnectionString.TabIndex = 8;
      this.lblConnectionString.Text = "Connection string";
      // 
      // lblStock
      // 
      this.lblStock.AutoSize = true;
      this.lblStock.Location = new System.Drawing.Point(23, 108);
      this.lblStock.Name = "lblStock";
      this.lblStock.Size = new System.Drawing.Size(38, 13);
      this.lblStock.TabIndex = 9;
      this.lblStock.Text = "Stock:";
      // 
      // lblCustom
      // 
      this.lblCustom.AutoSize = true;
      this.lblCustom.Location = new System.Drawing.Point(23, 135);
      this.lblCustom.Name = "lblCustom";
      this.lblCustom.Size = new System.Drawing.Size(45, 13);
      this.lblCustom.TabIndex = 10;
      this.lblCustom.Text = "Custom:";
      // 
      // txtCustomString
      // 
      this.txtCustomString.Location = new System.Drawing.Point(85, 132);
      this.txtCustomString.Name = "txtCustomString";
      this.txtCustomString.Size = new System.Drawing.Size(284, 20);
      this.txtCustomString.TabIndex = 11;
      // 
      // chkCustom
      // 
      this.chkCustom.AutoSize = true;
      this.chkCustom.Location = new System.Drawing.Point(23, 167);
      this.chkCustom.Name = "chkCustom";
      this.chkCustom.Size = new System.Drawing.Size(166, 17);
      this.chkCustom.TabIndex = 12;
      this.chkCustom.Text = "Use custom connection string";
      this.chkCustom.UseVisualStyleBackColor = true;
      this.chkCustom.CheckedChanged += new System.EventHandler(this.chkCustom_CheckedChanged);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.panel1.BackColor = System.Drawing.Color.Tan;
      this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(15, 260);
      this.panel1.TabIndex = 15;
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.BackColor = System.Drawing.Color.Tan;
      this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
      this.panel2.Location = new System.Drawing.Point(373, 0);
      this.panel2.Margin = new System.Windows.Forms.Padding(0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(15, 260);
      this.panel2.TabIndex = 16;
      // 
      // chkSafe
      // 
      this.chkSafe.AutoSize = true;
      this.chkSafe.Location = new System.Drawing.Point(23, 190);
      this.chkSafe.Name = "chkSafe";
      this.chkSafe.Size = new System.Drawing.Size(80, 17);
      this.chkSafe.TabIndex = 17;
      this.chkSafe.Text = "Safe export";
      this.chkSafe.UseVisualStyleBackColor = true;
      // 
      // CSVDetails
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(207)))), ((int)(((byte)(176)))));
      this.ClientSize = new System.Drawing.Size(388, 260);
      this.Controls.Add(this.chkSafe);
      this.Controls.Add(this.chkCustom);
      this.Controls.Add(this.txtCustomString);
      this.Controls.Add(this.lblCustom);
      this.Controls.Add(this.lblStock);
      this.Controls.Add(this.lblConnectionString);
      this.Controls.Add(this.cmbStock);
      this.Controls.Add(this.chkBOM);
      this.Controls.Add(this.chkHeaders);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.lblEncoding);
      this.Controls.Add(this.cmbEncoding);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(396, 287);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(396, 287);
      this.Name = "CSVDetails";
      this.Text = "Configure";
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// The saved XLS connection string, the custom one or a stock one, for the target's path.
    /// </summary>
    internal string getConnectionString(string filename)
    {
        string connection = Settings.app_options["XLSDetails"]["txtCustomString"];
        // The custom string is used only when chkCustom is saved as "1". Otherwise the stock
        // string is read from the combo's items, so the form must already be initialized.
        if (!Settings.app_options["XLSDetails"]["chkCustom"].Equals("1"))
        {
            connection = (string)cmbStock.Items[Settings.app_options["XLSDetails"]["cmbStock"].Equals("0") ? 0 : 1];
        }
        // Replaces every "<filename>" placeholder, so filename "out.xls" gives Data
        // Source='out.xls' in a stock string.
        return connection.Replace("<filename>", filename);
    }

    private void lblHelp_Click(object sender, EventArgs e)
    {
        Module1.OpenPage("help/configure.html");
    }

    private void chkCustom_CheckedChanged(object sender, EventArgs e)
    {
        // Keeps exactly one of the stock combo and the custom text box enabled, as setMode does on
        // load.
        cmbStock.Enabled = !chkCustom.Checked;
        txtCustomString.Enabled = chkCustom.Checked;
    }
  }
}
