/*
 * Plain value types shared across the program: float, double and 16-bit integer point pairs with
 * public fields, enums naming guidance pattern choices, and one numeric format string.
 */
namespace TypesPoint {

	public struct CPointF {
		public float X;
		public float Y;

		public CPointF(float x, float y) {
			X = x;
			Y = y;
		}
	}

	public struct CPointD {
		public double X;
		public double Y;

		public CPointD(double x, double y) {
			X = x;
			Y = y;
		}
	}

	public struct CPointSInt16 {
		public short X;
		public short Y;
	}

	/// <summary>
	/// The guidance patterns, as the pattern menu (ModoOrientacion) offers them.
	/// </summary>
	public enum TypeCuves {
		NoUseCuve,
		Spirals,
		Lines,
		Heading,
		Curve
	}

	public enum TypePointCuves {
		StartLine,
		EndLine,
		StartHead,
		EndHead,
		ClosePLoop
	}

	public enum TypeReferToGenerateCurve {
		None,
		From_1_a_2,
		From_1_a_3,
		FromNearPointToNearTank
	}

	public static class NumberFormats {
		/// <summary>
		/// Passed to ToString, this format rounds to one decimal place, so 2.46 becomes 2.5.
		/// </summary>
		public const string OneDecimal = "0.0";
	}
}
