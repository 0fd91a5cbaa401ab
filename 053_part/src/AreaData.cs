/// <summary>
/// The worked-area rate (hectares per hour) measured from the moment the operator starts it.
/// </summary>
internal static class AreaData
{
    public static float AreaRate;
    public static float StartHectares;
    public static float AreaDelta;
    public static int ElapsedMs;
    public static int LastTick;
}
