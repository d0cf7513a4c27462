namespace pelveLin
{
    /// <summary>
    /// The kinds of export output; CSVDetails takes the CSV settings for NONE and ZIP.
    /// </summary>
    public enum DB2Types
    {
        CSV,
        NONE,
        XML,
        XLSX,
        XLS,
        ZIP,
        ACCESS
    }
}
