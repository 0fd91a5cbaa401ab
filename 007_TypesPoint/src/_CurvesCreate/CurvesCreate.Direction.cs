namespace _CurvesCreate
{
    public static partial class CurvesCreate
    {
        /// <summary>
        /// The side of an offset path (Positive to the left of the pattern's direction, Negative
        /// to the right) and the way along X a tangent runs.
        /// </summary>
        public enum Direction
        {
            Positive,
            Negative
        }
    }
}
