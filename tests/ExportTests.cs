using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using pelveLin;
using Xunit;

public class ExportTests : AppTest
{
    TreeNode fruit;

    public ExportTests()
    {
        fruit = Open("fruit.mdb");
    }

    TreeNode Table(string name)
    {
        return fruit.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == name);
    }

    /// <summary>
    /// Exports the node as saveDialog does once the user confirms; respond answers Configure
    /// (Cancel when none is given).
    /// </summary>
    string Export(TreeNode node, int filterIndex, string name, Action<Form> respond = null)
    {
        SaveFileDialog dialog = Ui.Get<SaveFileDialog>(window, "exportDatabase");
        dialog.FileName = Path.Combine(folder, name);
        dialog.FilterIndex = filterIndex;
        Ui.Answer(() => Ui.Call(window, "processExportToMenu", node), respond);
        Assert.Contains("Exported ", Ui.Messages().Last());
        return dialog.FileName;
    }

    static Action<Form> Configure(string encoding, bool bom, bool headers)
    {
        return form =>
        {
            if (encoding != null)
                ((ComboBox)form.Controls["cmbEncoding"]).SelectedItem = encoding;
            ((CheckBox)form.Controls["chkBOM"]).Checked = bom;
            ((CheckBox)form.Controls["chkHeaders"]).Checked = headers;
            ((Button)form.Controls["btnOK"]).PerformClick();
        };
    }

    static readonly string[] Sheets = { "Dried", "Fruit", "Fruit Salad", "Muffin_Bread", "Veggie Salad" };

    [Fact]
    public void ADatabaseToACsvZipHasAPartForEachTable()
    {
        string file = Export(fruit, 1, "fruit.zip");
        using (ZipArchive zip = ZipFile.OpenRead(file))
        {
            Assert.Equal(Sheets.Select(s => s + ".csv").OrderBy(n => n, StringComparer.Ordinal), zip.Entries.Select(e => Uri.UnescapeDataString(e.FullName)).Where(n => n.EndsWith(".csv")).OrderBy(n => n, StringComparer.Ordinal));
            string text = new StreamReader(zip.Entries.First(e => e.FullName == "Fruit.csv").Open()).ReadToEnd();
            Assert.Equal(38, text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
        }
        // An existing ZIP gains parts or has them replaced.
        Export(fruit, 1, "fruit.zip");
        Export(Open("testodbc.mdb"), 1, "fruit.zip");
        using (ZipArchive zip = ZipFile.OpenRead(file))
            Assert.Equal(7, zip.Entries.Count);
    }

    [Fact]
    public void ADatabaseToAccessIsACopyThatOpensAgain()
    {
        Assert.Empty(Ui.Answer(() => Export(fruit, 2, "copy.mdb")));
        File.Copy(Path.Combine(folder, "copy.mdb"), Ui.Data("copy.mdb"), true);
        Assert.Equal(5, Open("copy.mdb").Nodes[0].Nodes.Count);
    }

    [Fact]
    public void ADatabaseToExcelXmlHasAWorksheetForEachTable()
    {
        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        XDocument xml = XDocument.Load(Export(fruit, 3, "fruit.xml"));
        Assert.Equal(Sheets, xml.Root.Elements(ss + "Worksheet").Select(w => (string)w.Attribute(ss + "Name")).OrderBy(n => n));
        XElement table = xml.Root.Elements(ss + "Worksheet").First(w => (string)w.Attribute(ss + "Name") == "Fruit").Element(ss + "Table");
        Assert.Equal(38, table.Elements(ss + "Row").Count());
        Assert.Equal("Number", (string)table.Elements(ss + "Row").ElementAt(1).Elements().ElementAt(1).Element(ss + "Data").Attribute(ss + "Type"));
    }

    [Fact]
    public void ADatabaseToXlsxHasASheetForEachTable()
    {
        IWorkbook book = new XSSFWorkbook(Export(fruit, 4, "fruit.xlsx"));
        Assert.Equal(Sheets, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).OrderBy(n => n));
        ISheet sheet = book.GetSheet("Fruit");
        Assert.Equal(37, sheet.LastRowNum);
        Assert.Equal("Fruit", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal(2, sheet.GetRow(1).GetCell(1).NumericCellValue);

        // The workbook's stream keeps the pinned buffer, so bytes put through g_bufferPtr are in g_buffer.
        streamManager.allocateBuffer(16);
        try
        {
            streamManager.XLSXopenStream(Path.Combine(folder, "pinned.xlsx"));
            streamManager.XlsxPackage.Close();
            Marshal.WriteByte(streamManager.g_bufferPtr, 7);
            Assert.Equal(7, streamManager.g_buffer[0]);
        }
        finally
        {
            streamManager.freeBuffer();
        }
    }

    [Fact]
    public void ADatabaseToXlsHasASheetForEachTableWithNumericColumnsUnlessSafe()
    {
        IWorkbook book = new HSSFWorkbook(File.OpenRead(Export(fruit, 5, "fruit.xls")));
        Assert.Equal(Sheets, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).OrderBy(n => n));
        Assert.Equal(37, book.GetSheet("Fruit").LastRowNum);
        Assert.Equal(CellType.Numeric, book.GetSheet("Fruit").GetRow(1).GetCell(1).CellType);

        Settings.app_options["XLSDetails"]["chkSafe"] = "1";
        book = new HSSFWorkbook(File.OpenRead(Export(Table("Fruit"), 4, "fruit.xls")));
        Assert.Equal(1, book.NumberOfSheets);
        Assert.Equal(CellType.String, book.GetSheet("Fruit").GetRow(1).GetCell(1).CellType);
        Assert.Equal("2", book.GetSheet("Fruit").GetRow(1).GetCell(1).StringCellValue);
    }

    [Fact]
    public void AnXlsCustomConnectionStringNamesTheTargetAndItsHeader()
    {
        Settings.app_options["XLSDetails"]["chkCustom"] = "1";
        Settings.app_options["XLSDetails"]["txtCustomString"] = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source='<filename>';Extended Properties='Excel 12.0;HDR=No'";
        IWorkbook book = new HSSFWorkbook(File.OpenRead(Export(Table("Dried"), 4, "dried.xls")));
        Assert.Equal(11, book.GetSheet("Dried").LastRowNum);
        Assert.NotEqual("Fruit", book.GetSheet("Dried").GetRow(0).GetCell(0).StringCellValue);
    }

    [Fact]
    public void ATableToCsvFollowsTheEncodingBomAndHeadersChosenInConfigure()
    {
        byte[] ascii = File.ReadAllBytes(Export(Table("Fruit"), 1, "ascii.csv", Configure("ASCII", true, true)));
        Assert.StartsWith("Fruit,Fiber,", Encoding.ASCII.GetString(ascii));
        Assert.Equal(38, Encoding.ASCII.GetString(ascii).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);

        byte[] utf8 = File.ReadAllBytes(Export(Table("Fruit"), 1, "utf8.csv", Configure("UTF-8", true, false)));
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'A' }, utf8.Take(4));
        Assert.Equal("UTF-8", Settings.app_options["CSVDetails"]["Encoding"]);

        // Cancel leaves the saved choices: UTF-8 with a BOM, no header row.
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'A' }, File.ReadAllBytes(Export(Table("Fruit"), 1, "again.csv")).Take(4));

        byte[] utf16 = File.ReadAllBytes(Export(Table("Fruit"), 1, "utf16.csv", Configure("UTF-16 (Unicode)", false, true)));
        Assert.Equal(new byte[] { (byte)'F', 0, (byte)'r', 0 }, utf16.Take(4));
    }

    [Fact]
    public void XmlAndXlsxFollowTheirOwnIncludeColumnNames()
    {
        Settings.app_options["CSVDetails"]["IncludeHeaders"] = "1";
        IWorkbook book = new XSSFWorkbook(Export(Table("Fruit"), 3, "noheaders.xlsx", Configure(null, false, false)));
        Assert.Equal("Apple", book.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("0", Settings.app_options["XLSXDetails"]["IncludeHeaders"]);

        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        XDocument xml = XDocument.Load(Export(Table("Fruit"), 2, "headers.xml"));
        Assert.Equal("Fruit", xml.Descendants(ss + "Data").First().Value);
    }
}
