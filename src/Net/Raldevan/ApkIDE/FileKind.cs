namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// File kinds. The two kinds without an extension come first, then the kinds in the order of
    /// FileKindHelper.GetExtension, so the first 27 values line up with its extension table.
    /// </summary>
    public enum FileKind
    {
        Directory,
        Unknown,
        APK,
        SO,
        LIB,
        DLL,
        JAVA,
        SMALI,
        XML,
        PNG,
        JPG,
        JPEG,
        GIF,
        BMP,
        ICO,
        TXT,
        HTM,
        HTML,
        JS,
        ASP,
        JSP,
        PHP,
        SQL,
        YML,
        MP3,
        WAV,
        MID
    }

    /// <summary>
    /// What a path names on disk.
    /// </summary>
    public enum EntryKind
    {
        Unknown,
        File,
        Directory
    }
}
