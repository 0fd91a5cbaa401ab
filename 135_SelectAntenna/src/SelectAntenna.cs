using _GetStringIdiomaLight;
using _SelectItemFromList;

namespace _SelectAntenna
{
    /// <summary>
    /// Picks the antenna type: receivers 0 to 4, and above them the simulator, whose file is the
    /// type minus 4 (the main window loads it). The title names the antenna's port. Tapping a type
    /// closes the list; the close key keeps the type it opened with.
    /// </summary>
    public class SelectAntenna : SelectItemFromList
    {
        static readonly string[] Items = new string[] { "0", "1", "2", "3", "4", "SIM 1", "SIM 2" };

        public SelectAntenna(int TypeAntena, int Idioma, string PortName, int Speed)
            : base(GetStringIdiomaLight.GetString(456) + "  " + PortName + " " + Speed.ToString(), Items, TypeAntena, 477, 55, 20)
        {
        }

        public int TypeAntena
        {
            get { return ResuSelected; }
        }
    }
}
