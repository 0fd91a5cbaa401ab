namespace _GetStringIdioma
{
    /// <summary>
    /// Numbered texts by language, read from the table GetStringIdiomaJr loads.
    /// </summary>
    public static class GetStringIdioma
    {
        /// <summary>
        /// The caption of the messages the pilot dialogs show; empty until the program sets it.
        /// </summary>
        public static string TextoMaquina = string.Empty;

        public static string GetString(int Idioma, int NumText)
        {
            return _GetStringIdiomaJr.GetStringIdiomaJr.GetString(Idioma, NumText);
        }
    }
}
