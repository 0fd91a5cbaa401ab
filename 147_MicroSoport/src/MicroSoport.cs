namespace _MicroSoport
{
    /// <summary>
    /// What the modules' microcontrollers report about themselves.
    /// </summary>
    public static class MicroSoport
    {
        /// <summary>
        /// A firmware version; Code is the number the module sends (0: none read).
        /// </summary>
        public class Version
        {
            public int Code;
        }
    }
}
