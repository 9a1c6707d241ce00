namespace TS_500PC.Base
{
    /// <summary>
    /// Stand-in: the strings the code hides are placeholders here, so this decodes nothing and
    /// returns an empty string for any input.
    /// </summary>
    public static class CCryptography
    {
        public static string DecryptBytes(byte[] data)
        {
            return string.Empty;
        }
    }
}
