namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// The matches found in one file.
    /// </summary>
    public class SearchResult
    {
        public string FileName;

        public SearchMatch[] Matches;
    }

    /// <summary>
    /// One match: its text, its 1-based line, its 0-based column, its offset in the file's text
    /// and the whole line it is on.
    /// </summary>
    public class SearchMatch
    {
        public string ResultString;

        public int Line;

        public int Column;

        public int TxtIndex;

        public string LineString;
    }
}
