using TypesPoint;

/// <summary>
/// The machine's position and heading as the navigation update publishes them: PointCurrent is
/// the antenna's point, PointCurrentAverage the point the map, the curves and the guide lines use
/// (the virtual antenna's point when it is valid).
/// </summary>
internal static class CurveData
{
    public static CPointF PointCurrent;
    public static CPointF PointCurrentAverage;
    public static float HeadingCurrent;
    public static float HeadingCurrentAverage;
    public static float HeadingUpdate;
    public static float HeadingCxCy;
    public static float HeadingCyCx;
}
