using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    internal static uint ShowStartupDialog(void* lParam)
    {
        pelveLin.DlgStartup dialog = new pelveLin.DlgStartup();
        // This call is modal and blocks the calling thread until the dialog closes.
        dialog.ShowDialog();
        return 0u;
    }

    internal static string CreateStringFromChars(char* source, ulong count)
    {
        // The string constructor takes an int length, so larger counts cannot be converted.
        if (count > (ulong)int.MaxValue)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        return new string(source, 0, (int)count);
    }

    internal static string marshal_wstring(std.NativeBuffer* fromObject)
    {
        return CreateStringFromChars(cvv(fromObject), cvw(fromObject));
    }

    internal static void AddManagementField(ManagementObject mngt, string tag, List<string> list)
    {
        object value = mngt[tag];
        // Null and empty properties are left out of the list.
        if (value != null && value.ToString().Length > 0)
        {
            list.Add(tag + ": " + value.ToString());
        }
    }

    internal static void FlushManagerStreamA(int nbytes)
    {
        pelveLin.streamManager.flushStream(nbytes);
    }

    internal static void FlushManagerStreamB(int nbytes)
    {
        pelveLin.streamManager.flushStream(nbytes);
    }

    internal static void FlushManagerStreamC(int nbytes)
    {
        pelveLin.streamManager.flushStream(nbytes);
    }

    internal static void FlushManagerStreamD(int nbytes)
    {
        pelveLin.streamManager.flushStream(nbytes);
    }

    internal static void ExecuteXlsCommand(std.NativeBuffer* insertCommand)
    {
        pelveLin.streamManager.XLSExecute(marshal_wstring(insertCommand));
    }

    internal static Image ResizeImage(Image imgToResize, int width, int height)
    {
        int sourceWidth = imgToResize.Width;
        int sourceHeight = imgToResize.Height;

        float widthRatio = (float)width / sourceWidth;
        float heightRatio = (float)height / sourceHeight;
        // The smaller ratio is used so the whole image fits in the box while keeping its aspect
        // ratio. For example, 400x200 into 100x100 gives ratio 0.25 and a 100x50 result.
        float ratio = heightRatio < widthRatio ? heightRatio : widthRatio;

        int destWidth = (int)(sourceWidth * ratio);
        int destHeight = (int)(sourceHeight * ratio);

        // The caller owns the returned bitmap and must dispose it. A size that truncates to 0
        // makes the Bitmap constructor throw.
        Bitmap result = new Bitmap(destWidth, destHeight);
        using (Graphics graphics = Graphics.FromImage(result))
        {
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
        }
        return result;
    }

    internal static bool WriteUnicodeFile(string filename, string content, bool add_UTF_marker)
    {
        int offset = add_UTF_marker ? 1 : 0;
        // Each character takes two bytes, and with the marker on, one extra two-byte slot at the
        // front holds the byte-order mark.
        byte[] bytes = new byte[(content.Length + offset) * 2];
        for (int i = 0; i < content.Length; i++)
        {
            // This writes little-endian UTF-16: low byte first. For example, "AB" with the marker
            // gives 6 bytes: FF FE 41 00 42 00.
            bytes[(offset + i) * 2] = (byte)(content[i] & 0xFF);
            bytes[(offset + i) * 2 + 1] = (byte)((content[i] & 0xFF00) >> 8);
        }
        if (add_UTF_marker)
        {
            // FF FE marks little-endian order. It must match the byte order written above.
            bytes[0] = 0xFF;
            bytes[1] = 0xFE;
        }

        BinaryWriter writer = null;
        try
        {
            try
            {
                // FileMode.Create replaces any existing file with the same name.
                writer = new BinaryWriter(new FileStream(filename, FileMode.Create));
                writer.Write(bytes);
            }
            catch (Exception ex)
            {
                string message = "Unable to create file: \r\n" + filename + "\r\n(" + ex.Message + ")";
                ToolKit.belnoZo.Show(message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // On failure the user has already seen the message, so callers only need to check
                // the return value.
                return false;
            }
        }
        finally
        {
            if (writer != null)
            {
                writer.Close();
            }
        }
        return true;
    }

    internal static string ComputeLicenseHash(string license)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        // Encoding.Default is the machine's ANSI code page, so non-ASCII licenses can hash
        // differently on different systems.
        byte[] data = Encoding.Default.GetBytes(license);
        byte[] hash = md5.ComputeHash(data);
        string hex = BitConverter.ToString(hash).Replace("-", "");
        // MD5 gives 32 hex digits in uppercase, and only the first 30 are kept.
        return hex.Length < 30 ? hex : hex.Substring(0, 30);
    }

    internal static void SetMainWindowImage(Image img)
    {
        pelveLin.Settings.mainWindow.setLabelImage(img);
    }

    /// <summary>
    /// This loop never returns. It rechecks every 5 seconds and ends the process with exit code 1.
    /// </summary>
    internal static void checkSumThread()
    {
        while (true)
        {
            if (!afr)
            {
                ToolKit.belnoZo.Show("Application image differ from the stock image.\r\nProbably it was modified with a patching program or a virus\r\nRe-download application image from www.downloads.example\r\nApplication will quit.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(1);
            }
            Thread.Sleep(5000);
        }
    }
}
