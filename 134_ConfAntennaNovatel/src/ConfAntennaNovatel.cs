using _NovatelConf;

namespace _ConfAntennaNovatel
{
    /// <summary>
    /// The receiver's console (NovatelConf) as Reventa's switching key opens it: the speed comes
    /// before the port.
    /// </summary>
    public class ConfAntennaNovatel : NovatelConf
    {
        public ConfAntennaNovatel(int Idioma, int BaudRate, string PortName)
            : base(Idioma, PortName, BaudRate)
        {
        }
    }
}
