// Stand-in for the Jet/ACE OleDb provider behind the XLS export, which Mono lacks (its OleDb
// throws NotImplementedException). Built into the program off Windows. It carries out the CREATE
// TABLE and INSERT commands that the export sends on a real .xls file through NPOI: each table is
// a sheet whose first row holds the column names (unless the connection string says HDR=No).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal string file;
        internal bool header;
        internal HSSFWorkbook workbook;
        internal Dictionary<string, List<bool>> textColumns = new Dictionary<string, List<bool>>();

        public OleDbConnection(string connectionString)
        {
            file = Regex.Match(connectionString, "Data Source\\s*=\\s*'?([^';]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            header = !Regex.IsMatch(connectionString, "HDR\\s*=\\s*No", RegexOptions.IgnoreCase);
        }

        public void Open()
        {
            if (File.Exists(file))
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    workbook = new HSSFWorkbook(stream);
                }
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
        }

        /// <summary>
        /// Closing writes the whole workbook over the file in this stub, unlike OleDbConnection,
        /// whose Close only closes the connection.
        /// </summary>
        public void Close()
        {
            if (workbook == null)
            {
                return;
            }
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                workbook.Write(stream);
            }
            workbook = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> values = new List<object>();

        public void AddWithValue(string name, object value)
        {
            values.Add(value);
        }
    }

    public class OleDbCommand : IDisposable
    {
        private string text;
        private OleDbConnection connection;

        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string text, OleDbConnection connection)
        {
            this.text = text;
            this.connection = connection;
        }

        /// <summary>
        /// CREATE TABLE [name] ([column] TYPE, ...) adds a sheet; INSERT INTO [name] ... VALUES (?, ...)
        /// adds a row of the parameters' values, numbers in numeric columns and text in TEXT ones.
        /// </summary>
        public int ExecuteNonQuery()
        {
            Match create = Regex.Match(text, "^\\s*CREATE\\s+TABLE\\s+\\[([^\\]]+)\\]\\s*\\((.*)\\)\\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match insert = Regex.Match(text, "^\\s*INSERT\\s+INTO\\s+\\[([^\\]]+)\\]", RegexOptions.IgnoreCase);
            if (create.Success)
            {
                ISheet sheet = connection.workbook.CreateSheet(create.Groups[1].Value);
                List<bool> textColumns = connection.textColumns[create.Groups[1].Value] = new List<bool>();
                IRow names = connection.header ? sheet.CreateRow(0) : null;
                foreach (Match column in Regex.Matches(create.Groups[2].Value, "\\[([^\\]]+)\\]\\s*(\\w+)"))
                {
                    if (names != null)
                    {
                        names.CreateCell(textColumns.Count).SetCellValue(column.Groups[1].Value);
                    }
                    textColumns.Add(Regex.IsMatch(column.Groups[2].Value, "^(TEXT|CHAR|VARCHAR|MEMO|LONGTEXT)$", RegexOptions.IgnoreCase));
                }
                return 0;
            }
            if (insert.Success)
            {
                ISheet sheet = connection.workbook.GetSheet(insert.Groups[1].Value);
                if (sheet == null)
                {
                    throw new InvalidOperationException("The table " + insert.Groups[1].Value + " does not exist.");
                }
                List<bool> textColumns = connection.textColumns[insert.Groups[1].Value];
                IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows);
                for (int c = 0; c < Parameters.values.Count; c++)
                {
                    object value = Parameters.values[c];
                    if (value == null || value is DBNull)
                    {
                        continue;
                    }
                    if (value is double && !textColumns[c])
                    {
                        row.CreateCell(c).SetCellValue((double)value);
                    }
                    else
                    {
                        row.CreateCell(c).SetCellValue(Convert.ToString(value, Globalization.CultureInfo.InvariantCulture));
                    }
                }
                return 1;
            }
            // Commands other than CREATE TABLE and INSERT throw in this stub, unlike OleDb, which
            // passes them to the provider.
            throw new InvalidOperationException("Not a command that this provider carries out: " + text);
        }

        public void Dispose()
        {
        }
    }
}
