namespace _GetStringIdioma
{
    /// <summary>
    /// Numbered texts by language, read from the table GetStringIdiomaJr loads. Only what 021
    /// calls; the settings issue writes the whole class.
    /// </summary>
    public static class GetStringIdioma
    {
        public static string GetString(int Idioma, int NumText)
        {
            return _GetStringIdiomaJr.GetStringIdiomaJr.GetString(Idioma, NumText);
        }
    }
}
