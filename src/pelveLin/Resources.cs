using System.IO;

namespace pelveLin
{
    /// <summary>
    /// The export's templates: an empty workbook (sample.xlsx, embedded) and a worksheet's XML.
    /// </summary>
    internal class Resources
    {
        internal static byte[] sample_xlsx
        {
            get
            {
                // A new array on every get; the name must match the embedded resource, or the
                // stream is null and CopyTo throws.
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("pelveLin.sample.xlsx"))
                using (MemoryStream bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }

        /// <summary>
        /// Opens sheetData, which the tail closes.
        /// </summary>
        internal const string worksheet_xml_template_head = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>";

        internal const string worksheet_xml_template_tail = "</sheetData></worksheet>";
    }
}
