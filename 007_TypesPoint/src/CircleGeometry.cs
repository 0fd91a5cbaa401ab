/*
 * Computes plane circle geometry on float points: a fillet arc of a given offset distance in the
 * corner at P3, the coefficients, center and radius of the circle through three points, rotation
 * of a point about a center, and where a line meets a circle. FilletArcPoints offsets both corner
 * lines by CA3D, intersects the offset lines to get the arc center, then samples the arc with
 * RotatePoint. The three-point helpers all read their center and radius from
 * CircleFromThreePoints. Failures come back as NaN coordinates, not exceptions.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Usage", "CA1814:Prefer jagged arrays over multidimensional", Justification = "<保留>")]
internal sealed class CircleGeometry
{
	/// <summary>
	/// Returns num_pnts + 2 points running from tangent point E1 on the start–P3 line to E2 on the
	/// P3–end line. It returns a one-element array holding a NaN point when the corner is flagged
	/// as straight or the center's X is NaN.
	/// </summary>
	public static TypesPoint.CPointF[] FilletArcPoints(TypesPoint.CPointF startPoint, TypesPoint.CPointF P3, TypesPoint.CPointF endPoint, float CA3D, int num_pnts)
	{
		float angle1, angle2;
		// Both directions are shifted into [0, 2π) so that their difference is taken on one range.
		angle1 = (float)Math.Atan2(P3.Y - startPoint.Y, P3.X - startPoint.X);     // 点1和点3之间的夹角
		if (angle1 < 0)
		{
			angle1 += (float)(Math.PI * 2);
		}
		angle2 = (float)Math.Atan2(P3.Y - endPoint.Y, P3.X - endPoint.X);     // 点2和点3之间的夹角
		if (angle2 < 0)
		{
			angle2 += (float)(Math.PI * 2);
		}
		float CA;     //弦高
		bool FLG;

		float Delta_Fai = angle1 - angle2;
		TypesPoint.CPointF c = new(), E1 = new(), E2 = new();

		// Exact float equality, so only an exactly straight corner lands here.
		if (Delta_Fai == 0 || Delta_Fai == (float)Math.PI)
		{
			// 直线		
			c = new TypesPoint.CPointF(float.NaN, float.NaN);
			E1 = new TypesPoint.CPointF(float.NaN, float.NaN);
			E2 = new TypesPoint.CPointF(float.NaN, float.NaN);
		}
		else if (_GeometryGuaja.GeometryGua.SegmentIntersection.TurnDirection(P3, startPoint, endPoint) == 0)
		{
			// Both lines are shifted to the same side of the corner, at perpendicular distance
			// CA3D. The else branch flips the sign of both offsets.
			float theta;
			TypesPoint.CPointF C1_M = new();
			TypesPoint.CPointF C2_M = new();
			TypesPoint.CPointF C3_M = new();
			TypesPoint.CPointF C4_M = new();

			float angle4, x3, y3, x4, y4;
			// Example: start (0,0) and P3 (10,0) give angle1 = 0 and angle4 = -π/2, so x3 = 0 and
			// y3 = CA3D, which moves the line up by CA3D.
			angle4 = angle1 - (float)Math.PI / 2;
			theta = CA3D;
			// 起点偏心点,逆时针为正
			x3 = (float)(-theta * Math.Cos(angle4));  // rsin(θ+α) = y cosα + x sinα; r cos(θ+α) = x cosα - y sinα
			y3 = (float)(-theta * Math.Sin(angle4));
			C1_M.X = startPoint.X + x3;
			C1_M.Y = startPoint.Y + y3;
			C2_M.X = P3.X + x3;
			C2_M.Y = P3.Y + y3;

			//终点偏心点
			angle4 = angle2 - (float)Math.PI / 2;
			theta = CA3D;
			x4 = (float)(theta * Math.Cos(angle4));
			y4 = (float)(theta * Math.Sin(angle4));
			C3_M.X = P3.X + x4;
			C3_M.Y = P3.Y + y4;
			C4_M.X = endPoint.X + x4;
			C4_M.Y = endPoint.Y + y4;

			// 求两个直线的交点
			c = _GeometryGuaja.GeometryGua.FindIntersection(C1_M, C2_M, C3_M, C4_M);

			// Removing each perpendicular offset from the center gives the foot of the
			// perpendicular on the original line. That foot is the tangent point.
			E1.X = c.X - x3;
			E1.Y = c.Y - y3;
			E2.X = c.X - x4;
			E2.Y = c.Y - y4;
		}
		else
		{
			float theta;
			TypesPoint.CPointF C1_M = new();
			TypesPoint.CPointF C2_M = new();
			TypesPoint.CPointF C3_M = new();
			TypesPoint.CPointF C4_M = new();

			//起点偏心点    
			float angle3, x3, y3, x4, y4;
			angle3 = angle1 - (float)Math.PI / 2;
			theta = CA3D;
			// 起点偏心点,逆时针为正
			x3 = (float)(theta * Math.Cos(angle3));  // r sin(θ+α) = y cosα + x sinα; r cos(θ+α) = x cosα - y sinα
			y3 = (float)(theta * Math.Sin(angle3));
			C1_M.X = startPoint.X + x3;
			C1_M.Y = startPoint.Y + y3;
			C2_M.X = P3.X + x3;
			C2_M.Y = P3.Y + y3;

			//终点偏心点
			angle3 = angle2 - (float)Math.PI / 2;
			theta = CA3D;
			x4 = (float)(-theta * Math.Cos(angle3));
			y4 = (float)(-theta * Math.Sin(angle3));
			C3_M.X = P3.X + x4;
			C3_M.Y = P3.Y + y4;
			C4_M.X = endPoint.X + x4;
			C4_M.Y = endPoint.Y + y4;

			// 求两个直线的交点
			c = _GeometryGuaja.GeometryGua.FindIntersection(C1_M, C2_M, C3_M, C4_M);

			E1.X = c.X - x3;
			E1.Y = c.Y - y3;
			E2.X = c.X - x4;
			E2.Y = c.Y - y4;
		}

		// NaN here also covers the straight case, so the arc code below never runs on it.
		if (float.IsNaN(c.X))
		{
			return [new TypesPoint.CPointF(float.NaN, float.NaN)];
		}

		angle1 = (float)Math.Atan2(E1.Y - c.Y, E1.X - c.X);
		if (angle1 < 0)
		{
			angle1 += (float)(Math.PI * 2);
		}
		angle2 = (float)Math.Atan2(E2.Y - c.Y, E2.X - c.X);
		if (angle2 < 0)
		{
			angle2 += (float)(Math.PI * 2);
		}

		// The sweep is folded into (-π, π], which picks the shorter arc. A positive value means
		// clockwise, because RotatePoint subtracts its angle.
		var theta2 = angle1 - angle2;
		if (theta2 < 0)
		{
			theta2 += (float)(Math.PI * 2);
		}
		if (theta2 > (float)Math.PI)
		{
			theta2 -= (float)(Math.PI * 2);
		}

		// Example: num_pnts = 3 and a sweep of π/2 give a step of π/8. The interior points then
		// fall at π/8, π/4 and 3π/8, and E2 closes the arc at π/2.
		theta2 = theta2 / (num_pnts + 1);
		var arcpnts = new TypesPoint.CPointF[num_pnts + 2]; // 圆弧上的坐标点
		arcpnts[0] = E1;

		for (int i = 1; i <= num_pnts; i++)
		{
			arcpnts[i] = RotatePoint(E1, c, i * theta2);
		}

		arcpnts[num_pnts + 1] = E2;
		return arcpnts;
	}
	/// <summary>
	/// Coefficients D, E, F of x² + y² + Dx + Ey + F = 0.
	/// </summary>
	public struct CircleCoefficients(float d, float e, float f)
	{
		public float CoefficientD = d;
		public float CoefficientE = e;
		public float CoefficientF = f;
		public CircleCoefficients(CircleCoefficients value) : this(value.CoefficientD, value.CoefficientE, value.CoefficientF)
		{

		}
	}
	/// <summary>
	/// Example: (1,0), (0,1), (-1,0) give D = 0, E = 1, G = 0, outA = -1 and F = 0. The result is
	/// (0, 0, -1), which is the unit circle.
	/// </summary>
	public static CircleCoefficients CircleFromThreePoints(TypesPoint.CPointF p1, TypesPoint.CPointF p2, TypesPoint.CPointF p3)
	{
		var x1 = p1.X;
		var y1 = p1.Y;
		var x2 = p2.X;
		var y2 = p2.Y;
		var x3 = p3.X;
		var y3 = p3.Y;
		// Only segments with exactly equal directions are rejected as collinear.
		if (Math.Atan2(y2 - y1, x2 - x1) == Math.Atan2(y3 - y2, x3 - x2))
		{
			return new CircleCoefficients(float.NaN, float.NaN, float.NaN);
		}

		float x1_, y1_, x2_, y2_, x3_, y3_, A, B, C, D, E, F, G, outB, outA, outC;
		// x1 is used as a divisor below, so a point with nonzero X is swapped into first place.
		if (x1 is 0)
		{
			x1_ = x1; y1_ = y1; x1 = x2; y1 = y2; x2 = x1_; y2 = y1_;
		}
		if (x1 is 0)
		{
			x1_ = x1; y1_ = y1; x1 = x3; y1 = y3; x3 = x1_; y3 = y1_;
		}

		// When this holds, y2 + y1·D equals zero and would be a divisor, so p2 and p3 trade
		// places.
		if (x1 * y2 == x2 * y1)
		{
			x1_ = x2; y1_ = y2; x2 = x3; y2 = y3; x3 = x1_; y3 = y1_;
		}

		// Each point gives the equation Dx + Ey + F = −(x² + y²). A, B and C are those right-hand
		// sides.
		A = (float)-(Math.Pow(x1, 2) + Math.Pow(y1, 2));
		B = (float)-(Math.Pow(x2, 2) + Math.Pow(y2, 2));
		C = (float)-(Math.Pow(x3, 2) + Math.Pow(y3, 2));

		D = -(x2 / x1);
		E = -(x3 / x1);
		G = -(y3 + y1 * E) / (y2 + y1 * D);

		outB = (1 + E + (1 + D) * G);
		outC = (C + A * E + (B + A * D) * G);
		outA = outC / outB;
		F = (B + A * D - outA * (1 + D)) / (y2 + y1 * D);
		G = (A - outA - F * y1) / x1;

		// The solved values map to the fields in this order: G is D, F is E, outA is F.
		return new CircleCoefficients(G, F, outA);
	}
	private static TypesPoint.CPointF CircleCenter(TypesPoint.CPointF p1, TypesPoint.CPointF p2, TypesPoint.CPointF p3)
	{
		CircleCoefficients coefficients = CircleFromThreePoints(p1, p2, p3);
		// The center is (−D/2, −E/2).
		var left = -coefficients.CoefficientD / 2;
		var right = -coefficients.CoefficientE / 2;
		return new TypesPoint.CPointF(left, right);
	}
	private static float CircleRadius(TypesPoint.CPointF p1, TypesPoint.CPointF p2, TypesPoint.CPointF p3)
	{
		CircleCoefficients coefficients = CircleFromThreePoints(p1, p2, p3);
		// r² = (D/2)² + (E/2)² − F. NaN coefficients propagate into the result.
		return (float)Math.Sqrt(Math.Pow(coefficients.CoefficientD / 2, 2) + Math.Pow(coefficients.CoefficientE / 2, 2) - coefficients.CoefficientF);
	}
	public struct CenterRadius(TypesPoint.CPointF center, float radius)
	{
		public TypesPoint.CPointF Center = center;
		public float Radius = radius;
		public CenterRadius(CenterRadius value) : this(value.Center, value.Radius)
		{

		}
	}
	private static CenterRadius CircleCenterAndRadius(TypesPoint.CPointF p1, TypesPoint.CPointF p2, TypesPoint.CPointF p3) // 求p点的圆心及半径
	{
		float x, y, radius;

		CircleCoefficients coefficients = CircleFromThreePoints(p1, p2, p3);

		x = -coefficients.CoefficientD / 2;
		y = -coefficients.CoefficientE / 2;
		TypesPoint.CPointF center = new(x, y);
		radius = (float)Math.Sqrt(Math.Pow(coefficients.CoefficientD / 2, 2) + Math.Pow(coefficients.CoefficientE / 2, 2) - coefficients.CoefficientF);
		return new CenterRadius(center, radius);
	}
	/// <summary>
	/// Rotates about C by alpha, clockwise for positive alpha, keeping the distance to C.
	/// </summary>
	private static TypesPoint.CPointF RotatePoint(TypesPoint.CPointF P, TypesPoint.CPointF C, float alpha)   //  求p点绕c顺时针旋转角度α后，点的坐标
	{
		var angle = (float)Math.Atan2(P.Y - C.Y, P.X - C.X);
		var angle_after_calcute = angle - alpha;
		var r = (float)Math.Sqrt(Math.Pow(P.X - C.X, 2) + Math.Pow(P.Y - C.Y, 2));

		// Adding the change in position to P gives C + r·(cos, sin) at the new angle.
		var deltaX = r * (float)(Math.Cos(angle_after_calcute) - Math.Cos(angle));
		var deltaY = r * (float)(Math.Sin(angle_after_calcute) - Math.Sin(angle));

		TypesPoint.CPointF Temp;
		Temp.X = P.X + deltaX;
		Temp.Y = P.Y + deltaY;
		return Temp;
	}

	/// <summary>
	/// Solves |prep + u·(c − prep) − P|² = r² for u and returns the hit nearer prep. Example: P =
	/// (0,0), r = 1, prep = (−2,0), c = (2,0) give TT = 64 and u = 0.75 or 0.25, so the result is
	/// (−1, 0).
	/// </summary>
	public static TypesPoint.CPointF CircleLineIntersection(TypesPoint.CPointF P, float r, TypesPoint.CPointF prep, TypesPoint.CPointF c)
	{
		var px = c.X - prep.X;
		var py = c.Y - prep.Y;

		var vp = px * px + py * py;
		var vp2 = 2 * (px * (prep.X - P.X) + py * (prep.Y - P.Y));
		var ss6 = (prep.X - P.X) * (prep.X - P.X) + (prep.Y - P.Y) * (prep.Y - P.Y) - r * r;
		float u, u1, u2, TT, ux1, ux2;
		TT = vp2 * vp2 - 4 * vp * ss6;
		// A near-zero vp means prep and c coincide, so there is no direction. A negative TT means
		// the line misses the circle.
		if (vp <= 0.0000001 || TT < 0)
		{
			TypesPoint.CPointF none = new(float.NaN, float.NaN);
			return none;
		}
		else if (TT == 0)
		{
			u = -vp2 / (2 * vp);
			return new TypesPoint.CPointF(prep.X + u * px, prep.Y + u * py);
		}
		else
		{
			u = (float)((-vp2 + Math.Sqrt(TT)) / (2 * vp));
			ux1 = prep.X + u * px;
			var ux1y = prep.Y + u * py;
			TypesPoint.CPointF x1 = new(ux1, ux1y);
			u = (float)((-vp2 - Math.Sqrt(TT)) / (2 * vp));
			ux1 = prep.X + u * px;
			var ux2y = prep.Y + u * py;
			TypesPoint.CPointF x2 = new(ux1, ux2y);
			// Of the two intersections, the one closer to prep is returned.
			return _GeometryGuaja.GeometryGua.DistanceTwoPointF(prep, x1) < _GeometryGuaja.GeometryGua.DistanceTwoPointF(prep, x2) ? x1 : x2;
		}
	}
}
