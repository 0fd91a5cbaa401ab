/*
 * Converts points between float and double point types; narrowing to float can lose precision.
 */
namespace TypesPoint {

	public static class PointExtensions {
		public static CPointD ToCPointD(this CPointF pointF) {
			return new CPointD(pointF.X, pointF.Y);
		}

		public static CPointF ToCPointF(this CPointD pointD) {
			return new CPointF((float)pointD.X, (float)pointD.Y);
		}
	}
}
