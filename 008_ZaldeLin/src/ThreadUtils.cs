namespace ZaldeLin
{
    /// <summary>
    /// Small helpers shared by the handler.
    /// </summary>
    public static class ThreadUtils
    {
        /// <summary>
        /// Converts a null-string to an empty "" string
        /// </summary>
        public static string emptyStringOfNull(string s)
        {
            // Unlike the helper in Common, this returns "", not a marker.
            if (s == null) return "";
            return s;
        }
    }
}
