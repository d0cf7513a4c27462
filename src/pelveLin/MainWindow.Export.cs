using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace pelveLin
{
	public unsafe partial class MainWindow
	{
		// The export types in the order of exportDatabase's filter lists.
		static readonly DB2Types[] databaseTypes = { DB2Types.ZIP, DB2Types.ACCESS, DB2Types.XML, DB2Types.XLSX, DB2Types.XLS };
		/// <summary>
		/// For a table or query the list starts at CSV, so FilterIndex 1 means CSV here but ZIP for
		/// a database.
		/// </summary>
		static readonly DB2Types[] tableTypes = { DB2Types.CSV, DB2Types.XML, DB2Types.XLSX, DB2Types.XLS };
		delegate void flushDelegate(int nbytes);

		/*
		 * Function: private void processExportToMenu(TreeNode node)
		 * Description:	Exports a database (level 0) or a table or temporary query (level 2)
		 *				to exportDatabase's file, in the type of its FilterIndex.
		 */
		private void processExportToMenu(TreeNode node)
		{
			string file = exportDatabase.FileName;
			TreeNode root = node.Level == 0 ? node : node.Parent.Parent;
			// FilterIndex is 1-based: index 2 gives ACCESS for a database and XML for a table.
			DB2Types type = (node.Level == 0 ? databaseTypes : tableTypes)[exportDatabase.FilterIndex - 1];
			List<TreeNode> tables = new List<TreeNode>();
			if (node.Level == 0)
			{
				// Only the "Tables" children, so temporary queries are left out of a database
				// export.
				foreach (TreeNode table in node.Nodes[0].Nodes)
					tables.Add(table);
			}
			else
				tables.Add(node);

			CSVDetails details = null;
			// An Access export copies the database file as it is, so it asks for no options.
			if (type != DB2Types.ACCESS)
			{
				details = new CSVDetails();
				// A ZIP holds CSV parts, so it takes the CSV options.
				details.setMode(type == DB2Types.ZIP ? DB2Types.CSV : type);
				details.setLocation(Location);
				details.ShowDialog(this);
			}
			try
			{
				if (type == DB2Types.ACCESS)
					File.Copy(Module1.marshal_wstring(((yyDatabase*)(IntPtr)root.Tag)->path), file, true);
				else
					exportTables(type, file, tables, details);
			}
			catch (Exception ex)
			{
				Settings.messageCenter.AddMessage("Unable to export to " + file + ": " + ex.Message);
				return;
			}
			List<string> names = new List<string>();
			foreach (TreeNode table in tables)
				names.Add(table.Text);
			Settings.messageCenter.AddMessage("Exported " + string.Join(", ", names) + " to " + file);
		}

		void exportTables(DB2Types type, string file, List<TreeNode> tables, CSVDetails details)
		{
			// The ZIP gains or replaces parts; the other types replace an existing file.
			if (type != DB2Types.ZIP && File.Exists(file))
				File.Delete(file);
			// Every flush passes at most this many bytes; the finally frees the buffer even when a
			// write fails.
			streamManager.allocateBuffer(65536);
			try
			{
				if (type == DB2Types.CSV || type == DB2Types.ZIP)
				{
					streamManager.TextEncoding = CSVDetails.getEncoding(DB2Types.CSV);
					streamManager.write_BOM = CSVDetails.getWriteBOM();
				}
				else
				{
					streamManager.TextEncoding = Encoding.UTF8;
				}
				if (type == DB2Types.CSV)
				{
					streamManager.openStream(file);
					// Only one node is exported as CSV.
					writeCsv(loadNodeTable(tables[0]), Module1.FlushManagerStreamA);
					streamManager.closeStream();
				}
				else if (type == DB2Types.ZIP)
				{
					streamManager.ZIPopenStream(file);
					foreach (TreeNode table in tables)
					{
						streamManager.ZIPopenPart(safeName(table.Text) + ".csv");
						writeCsv(loadNodeTable(table), Module1.FlushManagerStreamB);
						streamManager.ZIPclosePart();
					}
					streamManager.ZIPcloseStream();
				}
				else if (type == DB2Types.XML)
					writeXml(file, tables);
				else if (type == DB2Types.XLSX)
					writeXlsx(file, tables);
				else
					writeXls(details.getConnectionString(file), tables);
			}
			finally
			{
				streamManager.freeBuffer();
			}
		}

		/*
		 * Function: static void writePiece(byte[] bytes, flushDelegate flush)
		 * Description:	Passes the bytes through streamManager's buffer, a buffer-full at a time.
		 */
		static void writePiece(byte[] bytes, flushDelegate flush)
		{
			// 150000 bytes with a 65536-byte buffer flush as 65536, 65536 and 18928; an empty
			// array flushes nothing.
			for (int offset = 0; offset < bytes.Length; offset += streamManager.buf_size)
			{
				int n = Math.Min(streamManager.buf_size, bytes.Length - offset);
				Buffer.BlockCopy(bytes, offset, streamManager.g_buffer, 0, n);
				flush(n);
			}
		}

		static void writePiece(string text, flushDelegate flush)
		{
			// Bytes in TextEncoding: the chosen encoding for CSV and ZIP, UTF-8 otherwise.
			writePiece(streamManager.TextEncoding.GetBytes(text), flush);
		}

		static bool includeHeaders(string section)
		{
			// Any value but "1" leaves the header row out.
			return Settings.app_options[section]["IncludeHeaders"].Equals("1");
		}

		/*
		 * Function: static string safeName(string table)
		 * Description:	A table's name as a file, part or sheet name: the characters that
		 *				those refuse become '_'.
		 */
		static string safeName(string table)
		{
			// The characters that file, ZIP part or sheet names refuse.
			foreach (char c in "/\\?*[]:")
				table = table.Replace(c, '_');
			return table;
		}

		static void writeCsv(DataTable data, flushDelegate flush)
		{
			// Written once per file or ZIP part, ahead of the header row.
			if (streamManager.write_BOM)
				writePiece(streamManager.TextEncoding.GetPreamble(), flush);
			StringBuilder text = new StringBuilder();
			if (includeHeaders("CSVDetails"))
			{
				for (int c = 0; c < data.Columns.Count; ++c)
					text.Append(c > 0 ? "," : "").Append(csvField(data.Columns[c].ColumnName));
				text.Append("\r\n");
			}
			foreach (DataRow row in data.Rows)
			{
				for (int c = 0; c < data.Columns.Count; ++c)
					text.Append(c > 0 ? "," : "").Append(csvField(row[c].ToString()));
				text.Append("\r\n");
				// Flushing past 16384 characters bounds the memory a large table takes; each piece
				// ends on a whole row.
				if (text.Length > 16384)
				{
					writePiece(text.ToString(), flush);
					text.Length = 0;
				}
			}
			// An empty table still gets its header row, or nothing at all.
			writePiece(text.ToString(), flush);
		}

		static string csvField(string value)
		{
			// Quoted only when needed: 1,5 gives "1,5" and He said "hi" gives "He said ""hi""".
			if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}

		/*
		 * Function: bool[] numericColumns(TreeNode node, DataTable data)
		 * Description:	Which of the data's columns are numeric Access columns; a
		 *				temporary query's are all text.
		 */
		bool[] numericColumns(TreeNode node, DataTable data)
		{
			// All false to start; a temporary query's Tag is its SQL, and all its columns stay
			// text.
			bool[] numeric = new bool[data.Columns.Count];
			if (node.Tag != null)
				return numeric;
			DataTable columns = Module1.ReadColumns((yyDatabase*)(IntPtr)node.Parent.Parent.Tag, node.Text);
			foreach (DataRow column in columns.Rows)
			{
				// A column the data lacks gives -1 and is skipped.
				int c = data.Columns.IndexOf((string)column["Variable"]);
				if (c >= 0)
					numeric[c] = Module1.IsNumericType((string)column["Type"]);
			}
			return numeric;
		}

		static bool isNumber(bool numeric, object value, out double number)
		{
			number = 0;
			// Only in numeric columns, in invariant culture: "1.5" parses, "1,5" does not and is
			// written as text.
			return numeric && double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}

		void writeXml(string file, List<TreeNode> tables)
		{
			double number;
			streamManager.openStream(file);
			writePiece("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n", Module1.FlushManagerStreamC);
			foreach (TreeNode table in tables)
			{
				DataTable data = loadNodeTable(table);
				bool[] numeric = numericColumns(table, data);
				StringBuilder text = new StringBuilder();
				// Escaped because the name sits inside an attribute.
				text.Append("<Worksheet ss:Name=\"").Append(SecurityElement.Escape(safeName(table.Text))).Append("\"><Table>\r\n");
				if (includeHeaders("XMLDetails"))
				{
					text.Append("<Row>");
					foreach (DataColumn column in data.Columns)
						text.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(column.ColumnName)).Append("</Data></Cell>");
					text.Append("</Row>\r\n");
				}
				foreach (DataRow row in data.Rows)
				{
					text.Append("<Row>");
					for (int c = 0; c < data.Columns.Count; ++c)
					{
						if (isNumber(numeric[c], row[c], out number))
							text.Append("<Cell><Data ss:Type=\"Number\">").Append(number.ToString(CultureInfo.InvariantCulture)).Append("</Data></Cell>");
						else
							text.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(row[c].ToString())).Append("</Data></Cell>");
					}
					text.Append("</Row>\r\n");
				}
				text.Append("</Table></Worksheet>\r\n");
				// A whole worksheet is built in memory before it is written.
				writePiece(text.ToString(), Module1.FlushManagerStreamC);
			}
			writePiece("</Workbook>\r\n", Module1.FlushManagerStreamC);
			streamManager.closeStream();
		}

		void writeXlsx(string file, List<TreeNode> tables)
		{
			double number;
			streamManager.XLSXopenStream(file);
			// The template's workbook part, overwritten at the end with the sheets exported here.
			PackagePart workbook = streamManager.XlsxPackage.GetPart(new Uri("/xl/workbook.xml", UriKind.Relative));
			StringBuilder sheets = new StringBuilder();
			foreach (TreeNode table in tables)
			{
				DataTable data = loadNodeTable(table);
				bool[] numeric = numericColumns(table, data);
				// n numbers the part, its relationship id and its sheetId alike: 1 gives
				// sheet1.xml and rId1.
				int n = streamManager.xlsx_sheet_count;
				Uri uri = new Uri("/xl/worksheets/sheet" + n + ".xml", UriKind.Relative);
				PackagePart part = streamManager.XlsxPackage.CreatePart(uri, "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml", CompressionOption.Normal);
				workbook.CreateRelationship(uri, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet", "rId" + n);
				streamManager.Writer = new BinaryWriter(part.GetStream());
				StringBuilder text = new StringBuilder(Resources.worksheet_xml_template_head);
				int r = 0;
				if (includeHeaders("XLSXDetails"))
				{
					// Rows are numbered from 1; with headers the first data row is 2.
					text.Append("<row r=\"").Append(++r).Append("\">");
					for (int c = 0; c < data.Columns.Count; ++c)
						text.Append("<c r=\"").Append(streamManager.ExcelColumn(c + 1)).Append(r).Append("\" t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(data.Columns[c].ColumnName)).Append("</t></is></c>");
					text.Append("</row>");
				}
				foreach (DataRow row in data.Rows)
				{
					text.Append("<row r=\"").Append(++r).Append("\">");
					for (int c = 0; c < data.Columns.Count; ++c)
					{
						text.Append("<c r=\"").Append(streamManager.ExcelColumn(c + 1)).Append(r);
						if (isNumber(numeric[c], row[c], out number))
							text.Append("\"><v>").Append(number.ToString(CultureInfo.InvariantCulture)).Append("</v></c>");
						else
							text.Append("\" t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(row[c].ToString())).Append("</t></is></c>");
					}
					text.Append("</row>");
				}
				writePiece(text.ToString(), Module1.FlushManagerStreamD);
				streamManager.XLSXcloseSheet();
				sheets.Append("<sheet name=\"").Append(SecurityElement.Escape(safeName(table.Text))).Append("\" sheetId=\"").Append(n).Append("\" r:id=\"rId").Append(n).Append("\"/>");
				streamManager.xlsx_sheet_count++;
			}
			// FileMode.Create empties the template's workbook part, so its sheet list is replaced,
			// not added to.
			streamManager.Writer = new BinaryWriter(workbook.GetStream(FileMode.Create, FileAccess.Write));
			writePiece("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" + sheets + "</sheets></workbook>", Module1.FlushManagerStreamD);
			streamManager.Writer.Close();
			streamManager.XlsxPackage.Close();
		}

		void writeXls(string connectionString, List<TreeNode> tables)
		{
			double number;
			// "1" makes every column TEXT.
			bool safe = Settings.app_options["XLSDetails"]["chkSafe"].Equals("1");
			streamManager.xls_connection = new System.Data.OleDb.OleDbConnection(connectionString);
			streamManager.xls_connection.Open();
			try
			{
				foreach (TreeNode table in tables)
				{
					DataTable data = loadNodeTable(table);
					bool[] numeric = safe ? new bool[data.Columns.Count] : numericColumns(table, data);
					List<string> columns = new List<string>();
					List<string> marks = new List<string>();
					for (int c = 0; c < data.Columns.Count; ++c)
					{
						columns.Add("[" + data.Columns[c].ColumnName + "] " + (numeric[c] ? "DOUBLE" : "TEXT"));
						marks.Add("?");
					}
					streamManager.XLS_Current_Table = safeName(table.Text);
					// The native buffer is created and destroyed around the one command.
					std.NativeBuffer* create = Module1.CreateNativeBuffer("CREATE TABLE [" + streamManager.XLS_Current_Table + "] (" + string.Join(", ", columns) + ")");
					Module1.ExecuteXlsCommand(create);
					Module1.DestroyNativeBuffer(create, 1);
					string insert = "INSERT INTO [" + streamManager.XLS_Current_Table + "] VALUES (" + string.Join(", ", marks) + ")";
					foreach (DataRow row in data.Rows)
					{
						object[] values = new object[data.Columns.Count];
						for (int c = 0; c < values.Length; ++c)
							values[c] = isNumber(numeric[c], row[c], out number) ? (object)number : numeric[c] ? (object)DBNull.Value : row[c].ToString();
						// Values bind in order to the ? marks.
						streamManager.XLSExecute(insert, values);
					}
				}
			}
			finally
			{
				// The connection closes even when a table fails.
				streamManager.xls_connection.Close();
			}
		}
	}
}
