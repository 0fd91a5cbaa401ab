namespace _TeclaConfIbTd
{
    /// <summary>
    /// The setting key that finds its own texts: setting Idioma to a language (not -1) takes each
    /// text whose number is not -1 from the language table.
    /// </summary>
    public class TeclaConfIbTd : _TeclaConfIbTdLight.TeclaConfIbTdLight
    {
        private int _Idioma = -1;

        public int Idioma
        {
            get { return _Idioma; }
            set
            {
                _Idioma = value;
                if (value == -1)
                {
                    return;
                }
                if (Title0Num != -1) Title0Text = _GetStringIdiomaJr.GetStringIdiomaJr.GetString(value, Title0Num);
                if (Title1Num != -1) Title1Text = _GetStringIdiomaJr.GetStringIdiomaJr.GetString(value, Title1Num);
                if (UnitNum != -1) UnitText = _GetStringIdiomaJr.GetStringIdiomaJr.GetString(value, UnitNum);
            }
        }
    }
}
