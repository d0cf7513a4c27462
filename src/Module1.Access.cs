using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>
/// The Access work is handed to mdbtools: its programs run as child processes and what they print
/// is read back.
/// </summary>
internal unsafe partial class Module1
{
    static readonly string[] numericTypes = { "Byte", "Integer", "Long Integer", "Single", "Double", "Numeric", "Currency" };

    internal static string RunMdbTool(string program, string input, out string errors, out int exitCode, params string[] args)
    {
        StringBuilder arguments = new StringBuilder();
        foreach (string arg in args)
        {
            arguments.Append(" \"").Append(arg.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
        }
        ProcessStartInfo info = new ProcessStartInfo(program, arguments.ToString());
        info.UseShellExecute = false;
        info.CreateNoWindow = true;
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.StandardOutputEncoding = Encoding.UTF8;
        info.StandardErrorEncoding = Encoding.UTF8;
        using (Process process = Process.Start(info))
        {
            var errorText = process.StandardError.ReadToEndAsync();
            if (input != null)
            {
                process.StandardInput.Write(input);
            }
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            errors = errorText.Result.Trim();
            exitCode = process.ExitCode;
            return output;
        }
    }

    /// <summary>
    /// Null when mdbtools reads the file, else its complaint.
    /// </summary>
    internal static string CheckDatabase(string file)
    {
        string errors;
        int exitCode;
        RunMdbTool("mdb-ver", null, out errors, out exitCode, file);
        return exitCode == 0 ? null : (errors.Length > 0 ? errors : "Not an Access database.");
    }

    /// <summary>
    /// The database password in a Jet3 or Jet4 header, "" for none. Page 0 from 0x18 is RC4
    /// encrypted; the password stands at 0x42, and Jet4 masks it with the creation date at 0x72.
    /// </summary>
    internal static string ReadHeaderPassword(string file)
    {
        byte[] header = new byte[0x18 + 128];
        using (FileStream stream = File.OpenRead(file))
        {
            stream.Read(header, 0, header.Length);
        }
        int version = header[0x14];
        if (version > 1)
        {
            return "";
        }
        int length = version == 0 ? 126 : 128;
        byte[] key = { 0xC7, 0xDA, 0x39, 0x6B };
        byte[] s = new byte[256];
        for (int n = 0; n < 256; n++)
        {
            s[n] = (byte)n;
        }
        for (int n = 0, m = 0; n < 256; n++)
        {
            m = (m + s[n] + key[n % 4]) & 255;
            byte t = s[n]; s[n] = s[m]; s[m] = t;
        }
        for (int n = 0, i = 0, j = 0; n < length; n++)
        {
            i = (i + 1) & 255;
            j = (j + s[i]) & 255;
            byte t = s[i]; s[i] = s[j]; s[j] = t;
            header[0x18 + n] ^= s[(s[i] + s[j]) & 255];
        }
        if (version == 0)
        {
            return Encoding.ASCII.GetString(header, 0x42, 20).TrimEnd('\0');
        }
        byte[] mask = BitConverter.GetBytes((int)BitConverter.ToDouble(header, 0x72));
        for (int n = 0; n < 40; n++)
        {
            header[0x42 + n] ^= mask[n % 4];
        }
        return Encoding.Unicode.GetString(header, 0x42, 40).TrimEnd('\0');
    }

    internal static List<string> ReadTables(yyDatabase* database)
    {
        string errors;
        int exitCode;
        string output = RunMdbTool("mdb-tables", null, out errors, out exitCode, "-1", marshal_wstring(database->path));
        return new List<string>(output.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// A table's rows, each value as mdb-export prints it, under the column names.
    /// </summary>
    internal static DataTable ReadTable(yyDatabase* database, string name)
    {
        string errors;
        int exitCode;
        string output = RunMdbTool("mdb-export", null, out errors, out exitCode, "-d", "\t", "-Q", "-e", marshal_wstring(database->path), name);
        if (exitCode != 0)
        {
            throw new IOException(errors);
        }
        return ParseRows(output, true);
    }

    /// <summary>
    /// Runs the SQL through mdb-sql; its complaint comes back in error, and then the result is null.
    /// </summary>
    internal static DataTable RunQuery(yyDatabase* database, string sql, out string error)
    {
        int exitCode;
        string output = RunMdbTool("mdb-sql", sql + "\n", out error, out exitCode, "-P", "-F", "-d", "\t", marshal_wstring(database->path));
        if (error.Length > 0 || output.Trim().Length == 0)
        {
            error = error.Length > 0 ? error : "The query gave no result.";
            return null;
        }
        error = null;
        return ParseRows(output.TrimStart('\n'), false);
    }

    static DataTable ParseRows(string output, bool escaped)
    {
        DataTable table = new DataTable();
        if (output.EndsWith("\n"))
        {
            output = output.Substring(0, output.Length - 1);
        }
        string[] lines = output.Split('\n');
        foreach (string name in lines[0].Split('\t'))
        {
            table.Columns.Add(escaped ? Unescape(name) : name);
        }
        for (int i = 1; i < lines.Length; i++)
        {
            string[] fields = lines[i].Split('\t');
            DataRow row = table.NewRow();
            for (int c = 0; c < fields.Length && c < table.Columns.Count; c++)
            {
                row[c] = escaped ? Unescape(fields[c]) : fields[c];
            }
            table.Rows.Add(row);
        }
        return table;
    }

    static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\\' && i + 1 < text.Length)
            {
                char next = text[++i];
                result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
            }
            else
            {
                result.Append(text[i]);
            }
        }
        return result.ToString();
    }

    internal static DataTable NewColumnsTable()
    {
        DataTable columns = new DataTable();
        columns.Columns.Add("Variable");
        columns.Columns.Add("Type");
        columns.Columns.Add("Size");
        columns.Columns.Add("Default");
        return columns;
    }

    /// <summary>
    /// A row for each column of the table: its name, type and size from mdb-schema, its default
    /// value from mdb-prop.
    /// </summary>
    internal static DataTable ReadColumns(yyDatabase* database, string name)
    {
        string errors;
        int exitCode;
        string file = marshal_wstring(database->path);
        string schema = RunMdbTool("mdb-schema", null, out errors, out exitCode, "-T", name, file);
        string properties = RunMdbTool("mdb-prop", null, out errors, out exitCode, file, name);
        Dictionary<string, string> defaults = new Dictionary<string, string>();
        string column = null;
        foreach (string line in properties.Split('\n'))
        {
            if (line.StartsWith("name: "))
            {
                column = line.Substring(6);
            }
            else if (column != null && line.StartsWith("\tDefaultValue: "))
            {
                defaults[column] = line.Substring(15);
            }
        }
        DataTable columns = NewColumnsTable();
        foreach (string line in schema.Split('\n'))
        {
            if (!line.StartsWith("\t["))
            {
                continue;
            }
            int end = line.LastIndexOf(']');
            column = line.Substring(2, end - 2);
            string type = line.Substring(end + 1).Trim().TrimEnd(',').Replace(" NOT NULL", "").Trim();
            string size = "";
            int open = type.IndexOf(" (");
            if (open > 0)
            {
                size = type.Substring(open + 2).TrimEnd(')');
                type = type.Substring(0, open);
            }
            string value;
            defaults.TryGetValue(column, out value);
            columns.Rows.Add(column, type, size, value);
        }
        return columns;
    }

    internal static bool IsNumericType(string type)
    {
        return Array.IndexOf(numericTypes, type) >= 0;
    }
}
