namespace Mobile_Tower_Cell_ID_Info
{
    /// <summary>
    /// The choice that MainActivity's Next hands on to DataActivity.
    /// </summary>
    static class Global
    {
        public static string Circle;
        public static string Operator;
        public static int Release;
        public static string FileName;
        public static string CgiPrefix;
    }
}
