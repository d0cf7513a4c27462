using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace pelveLin
{
    /// <summary>
    /// The program's options, section → key → string, kept in a settings file in the user's
    /// application-data folder.
    /// </summary>
    internal class Settings
    {
        public static MainWindow mainWindow;
        public static MessageCenter messageCenter;
        public static string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "drataBex", "settings.ini");
        /// <summary>
        /// Filled at type initialization, so options can be read before Load runs.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> app_options = Defaults();

        static Dictionary<string, Dictionary<string, string>> Defaults()
        {
            Dictionary<string, Dictionary<string, string>> options = new Dictionary<string, Dictionary<string, string>>();
            options["CSVDetails"] = new Dictionary<string, string> { { "Encoding", "UTF-16 (Unicode)" }, { "IncludeBOM", "1" }, { "IncludeHeaders", "1" } };
            options["XLSXDetails"] = new Dictionary<string, string> { { "IncludeHeaders", "1" } };
            options["XMLDetails"] = new Dictionary<string, string> { { "IncludeHeaders", "1" } };
            options["XLSDetails"] = new Dictionary<string, string> { { "chkCustom", "0" }, { "txtCustomString", "" }, { "cmbStock", "0" }, { "chkSafe", "0" } };
            options["DontShowDialog"] = new Dictionary<string, string> { { "Introduction", "0" } };
            options["RecentFiles"] = new Dictionary<string, string>();
            options["Service"] = new Dictionary<string, string> { { "Url", new Service().Url } };
            options["Install"] = new Dictionary<string, string> { { "Folder", "" }, { "Shortcuts", "" } };
            options["License"] = new Dictionary<string, string> { { "License", "" } };
            return options;
        }

        /// <summary>
        /// Reads "[section]" and "key=value" lines over the defaults; a missing file keeps them.
        /// </summary>
        public static void Load()
        {
            // Each load starts again from the defaults, so keys absent from the file keep their
            // default values.
            app_options = Defaults();
            if (!File.Exists(fileName))
            {
                return;
            }
            Dictionary<string, string> section = null;
            foreach (string line in File.ReadAllLines(fileName))
            {
                // Untrimmed, so an indented "[name]" is not a section; "[CSVDetails]" selects
                // "CSVDetails".
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A section not in the defaults is added; a repeated one gathers into one
                    // dictionary.
                    if (!app_options.TryGetValue(name, out section))
                    {
                        section = app_options[name] = new Dictionary<string, string>();
                    }
                }
                else if (section != null && line.IndexOf('=') > 0)
                {
                    section[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public static bool Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in app_options)
            {
                text.Append('[').Append(section.Key).Append("]\r\n");
                foreach (KeyValuePair<string, string> option in section.Value)
                {
                    text.Append(option.Key).Append('=').Append(option.Value).Append("\r\n");
                }
            }
            // Does nothing when the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            return Module1.WriteUnicodeFile(fileName, text.ToString(), true);
        }
    }
}
