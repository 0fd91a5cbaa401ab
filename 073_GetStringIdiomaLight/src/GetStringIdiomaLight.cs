namespace _GetStringIdiomaLight
{
    /// <summary>
    /// Numbered texts in the language chosen once with UpdateList, from the table
    /// GetStringIdiomaJr loads.
    /// </summary>
    public static class GetStringIdiomaLight
    {
        static int Idioma = 0;

        /// <summary>
        /// Later GetString calls answer in this language until the next UpdateList.
        /// </summary>
        public static void UpdateList(int idioma)
        {
            Idioma = idioma;
        }

        public static string GetString(int NumText)
        {
            return _GetStringIdiomaJr.GetStringIdiomaJr.GetString(Idioma, NumText);
        }
    }
}
