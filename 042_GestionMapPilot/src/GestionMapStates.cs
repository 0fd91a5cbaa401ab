/*
 * Named states with fixed, non-consecutive integer values; the default zero matches no member.
 */
namespace _GestionMapPilot
{
    public enum GestionMapStates
    {
        Inerte = 1,
        Open = 10,
        New = 11,
        Clone = 50,
        CloseMap = 51,
        QuitWithDelete = 91
    }
}
