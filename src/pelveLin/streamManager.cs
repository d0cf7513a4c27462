using System;
using System.IO;
using System.IO.Packaging;
using System.Runtime.InteropServices;
using System.Text;

namespace pelveLin
{
    internal class streamManager
    {
        public static byte[] g_buffer;
        public static BinaryWriter Writer;
        public static System.IO.Packaging.Package XlsxPackage;
        public static int xlsx_sheet_count;
        public static System.IO.Packaging.Package zip;
        public static System.Data.OleDb.OleDbConnection xls_connection;
        public static string XLS_Current_Table;
        public static Encoding TextEncoding = Encoding.Unicode;
        public static bool write_BOM = false;
        public static int buf_size = 0;

        public static System.Runtime.InteropServices.GCHandle pin;

        public static IntPtr g_bufferPtr;

        public static bool openStream(string filename)
        {
            Writer = new BinaryWriter(new FileStream(filename, FileMode.Create));

            return true;
        }

        public static void closeStream()
        {
            if (Writer != null)
            {
                Writer.Close();
                Writer = null;
            }
        }

        public static bool XLSXopenStream(string filename)
        {
            // The workbook starts as a copy of the embedded sample file, which is then reopened as
            // a package so parts can be added to it.
            byte[] initbuf = Resources.sample_xlsx;
            FileStream fs = new FileStream(filename, FileMode.Create);
            fs.Write(initbuf, 0, initbuf.Length);
            fs.Close();
            XlsxPackage = System.IO.Packaging.Package.Open(filename, FileMode.OpenOrCreate);
            xlsx_sheet_count = 1;
            // The buffer that allocateBuffer pinned stays, so g_buffer and g_bufferPtr remain one
            // array; without it, this array is empty (buf_size is 0).
            if (!pin.IsAllocated)
                g_buffer = new byte[buf_size];

            return true;
        }

        public static string ExcelColumn(int col)
        {
            string val;
            // The letters before the last are the name of column l. For example, col 28 gives l =
            // 1 and t = 1, so the result is "AB", and col 703 gives "AAA". Column 0 or a negative
            // column gives characters below 'A'.
            int l = (col - 1) / 26;   //  note: implicit floor produced by int type
            int t = (col - 1) % 26;

            if (col > 26)
            {
                val = ExcelColumn(l) + ((char)(t + 65));
            }
            else
            {
                val = "" + ((char)(t + 65));
            }
            return val;
        }

        public static void XLSXcloseSheet()
        {
            byte[] xml_content = Encoding.UTF8.GetBytes(Resources.worksheet_xml_template_tail);
            // Writes the closing worksheet XML as UTF-8 bytes and then closes the Writer. Writer
            // is not set to null here.
            Writer.Write(xml_content);
            Writer.Close();
        }

        public static bool ZIPopenStream(string filename)
        {
            zip = System.IO.Packaging.Package.Open(filename, FileMode.OpenOrCreate);
            return true;
        }

        public static bool ZIPopenPart(string partname)
        {
            Uri new_URI = PackUriHelper.CreatePartUri(new Uri(partname, UriKind.Relative));
            // An existing part with the same name is replaced, because CreatePart throws if the
            // URI is already in the package.
            if (zip.PartExists(new_URI))
            {
                zip.DeletePart(new_URI);
            }
            PackagePart packagePart = zip.CreatePart(new_URI, "text/plain", CompressionOption.Normal);
            Writer = new BinaryWriter(packagePart.GetStream());
            return true;
        }

        public static void ZIPclosePart()
        {
            Writer.Close();
        }

        public static void ZIPcloseStream()
        {
            zip.Close();
        }

        public static void allocateBuffer(int size)
        {
            buf_size = size;
            g_buffer = new byte[buf_size];

            pin = GCHandle.Alloc(g_buffer, GCHandleType.Pinned);

            // This address stays valid only while pin holds the array. It is the pointer to hand
            // to native code.
            g_bufferPtr = Marshal.UnsafeAddrOfPinnedArrayElement(g_buffer, 0);
        }

        /// <summary>
        /// Writes the first nbytes of g_buffer to Writer.
        /// </summary>
        public static void flushStream(int nbytes)
        {
            Writer.Write(g_buffer, 0, nbytes);
        }

        /// <summary>
        /// Runs a command on xls_connection; its values go in as parameters.
        /// </summary>
        public static void XLSExecute(string command, params object[] values)
        {
            using (System.Data.OleDb.OleDbCommand oleCommand = new System.Data.OleDb.OleDbCommand(command, xls_connection))
            {
                foreach (object value in values)
                {
                    oleCommand.Parameters.AddWithValue("?", value);
                }
                oleCommand.ExecuteNonQuery();
            }
        }

        public static void freeBuffer()
        {
            // Once freed, g_bufferPtr no longer points at a pinned array, so native callers must
            // stop using it before this runs. Calling Free twice, or before allocateBuffer, throws
            // InvalidOperationException.
            pin.Free();
            g_buffer = null;
        }
    }
}
