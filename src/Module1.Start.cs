using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    static volatile bool alert;

    /// <summary>
    /// An unread message waits in the Messages window; once it is false, the label's alert image goes.
    /// </summary>
    internal static bool aet
    {
        get { return alert; }
        set
        {
            alert = value;
            if (!value)
            {
                SetMainWindowImage(null);
            }
        }
    }

    /// <summary>
    /// The running image is the stock image.
    /// </summary>
    internal static volatile bool afr;

    /// <summary>
    /// A table's window is loading.
    /// </summary>
    internal static volatile bool IsLoading;

    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        pelveLin.Settings.Load();
        Thread startup = new Thread(() => ShowStartupDialog(null));
        startup.SetApartmentState(ApartmentState.STA);
        startup.IsBackground = true;
        startup.Start();
        afr = IsStockImage(typeof(Module1).Assembly.Location);
        // Windows Forms on Mono draws from one thread at a time: the main window waits for the
        // splash to go, and a box that checkSumThread asks for shows on the main window's thread.
        startup.Join();
        pelveLin.Settings.messageCenter = new pelveLin.MessageCenter();
        pelveLin.Settings.mainWindow = new pelveLin.MainWindow();
        IntPtr handle = pelveLin.Settings.mainWindow.Handle;
        Thread check = new Thread(checkSumThread);
        check.IsBackground = true;
        check.Start();
        Application.Run(pelveLin.Settings.mainWindow);
    }

    /// <summary>
    /// The CheckSum field of the PE header (at e_lfanew + 88) equals the sum computed from the file.
    /// </summary>
    internal static bool IsStockImage(string file)
    {
        byte[] image = File.ReadAllBytes(file);
        int field = BitConverter.ToInt32(image, 0x3C) + 88;
        return BitConverter.ToUInt32(image, field) == ImageChecksum(image, field);
    }

    /// <summary>
    /// The file as 16-bit little-endian words, summed with the carry folded back each time, the
    /// CheckSum field counted as zero, and the file's length added at the end.
    /// </summary>
    internal static uint ImageChecksum(byte[] image, int field)
    {
        uint sum = 0;
        for (int i = 0; i < image.Length; i += 2)
        {
            if (i == field || i == field + 2)
            {
                continue;
            }
            sum += (uint)(image[i] | (i + 1 < image.Length ? image[i + 1] << 8 : 0));
            sum = (sum & 0xFFFF) + (sum >> 16);
        }
        return sum + (uint)image.Length;
    }

    /// <summary>
    /// Opens a page of the program's site in the system's browser.
    /// </summary>
    internal static void OpenPage(string page)
    {
        string url = "http://www.norvevan.example/drataBex/" + page;
        // Mono's shell execute of a URL fails ("Cannot find the specified file"), so off Windows
        // the URL goes to xdg-open, the system's opener there.
        if (Environment.OSVersion.Platform == PlatformID.Unix)
        {
            Process.Start("xdg-open", url);
        }
        else
        {
            Process.Start(url);
        }
    }

    /// <summary>
    /// The machine's identifying fields: processor, board and operating system.
    /// </summary>
    internal static char[] GetSystemInfo()
    {
        List<string> fields = new List<string>();
        string[][] queries = {
            new string[] { "Win32_Processor", "Name", "ProcessorId" },
            new string[] { "Win32_BaseBoard", "Manufacturer", "Product", "SerialNumber" },
            new string[] { "Win32_OperatingSystem", "Caption", "Version", "SerialNumber" } };
        foreach (string[] query in queries)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM " + query[0]);
            foreach (ManagementObject mngt in searcher.Get())
            {
                for (int i = 1; i < query.Length; i++)
                {
                    AddManagementField(mngt, query[i], fields);
                }
            }
        }
        return string.Join("\r\n", fields).ToCharArray();
    }
}
