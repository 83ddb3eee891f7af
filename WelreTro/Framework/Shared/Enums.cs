/*
 * Shared enumerations used across the framework: value types for parameters and upload fields,
 * report export formats, bit-flag rights on objects, result codes, and reasons a web socket
 * closed. Values are explicit where they may be stored or sent as numbers.
 */
namespace WelreTro.Framework.Shared
{

    public enum ParameterType
    {
        String = 0,
        Clob = 1,
        Int = 2,
        Double = 3,
        Date = 4,
        DateTime = 5,
        Cursor = 6,
        Csv = 7,
        CsvWithTypes = 8,
        CsvNoHeader = 9,
        Bool = 10
    }

    public enum ReportExportFormatType
    {
        NoFormat = 0,
        CrystalReport = 1,
        RichText = 2,
        WordForWindows = 3,
        Excel = 4,
        PortableDocFormat = 5,
        HTML32 = 6,
        HTML40 = 7,
        ExcelRecord = 8,
        Text = 9,
        CharacterSeparatedValues = 10,
        TabSeperatedText = 11,
        EditableRTF = 12,
        Xml = 13,
        RPTR = 14,
        ExcelWorkbook = 15
    }
    /// <summary>
    /// Flags values combine bitwise, e.g. CanView | CanUpdate gives 5; CanAll sets the low 16 bits,
    /// which covers every defined flag.
    /// </summary>
    [System.Flags]
    public enum RightOnObject
    {
        CanNone = 0,
        CanView = 1,
        CanInsert = 2,
        CanUpdate = 4,
        CanApprove = 8,
        CanDelete = 16,
        CanCheck = 32,
        CanAll = 0xffff
    }
    public enum RslCode
    {
        Success = 0,
        NotLoggedIn = 1,
        Error = 2,
        Exception = 3,
        AccessDenied = 4,
        SessionReset = 5,
        DecryptFailed = 6,
        InvalidInput = 7,
        Warning = 8,
        Expired = 9,
        /// <summary>
        /// Alias of Success, so both share value 0 and compare equal.
        /// </summary>
        Cmp = Success
    }

    public enum WebSocketCloseReason
    {
        ClientClosed, SessionTimeout, ConnectionLost, DisposedSocket
    }
}
