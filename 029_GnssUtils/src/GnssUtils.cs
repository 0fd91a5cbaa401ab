/*
 * Converts positions between geodetic latitude/longitude/altitude in degrees, Earth-centred
 * Earth-fixed (ECEF) metres on the WGS-84 ellipsoid, and a local North-East-Down (NED) frame
 * around a chosen reference, with parallel float and double versions of each routine.
 * calculateEcefReferenceAndRotationMatrices turns a reference position into an ECEF origin, an
 * ECEF-to-NED rotation matrix and its inverse. The *_ref methods then either subtract the origin
 * and rotate, or rotate back and add the origin. Two static reference sets, a main one and a
 * simulator one, each kept separately for float and double, hold the origin, the matrices and a
 * ready flag. UpdateLLAref or SIMULATORUpdateLLAref must run before NEDtoLLA, LLAtoNED and their
 * simulator forms, which otherwise return (-1, -1, -1), while LLAtoNED_LLAref builds its own
 * reference on every call.
 */
using System;
#pragma warning disable 1591

#region GnnsUtils
namespace _GnssUtils
{
    //Gnss Utilities
    public static class GnssUtils
    {
        /// <summary>
        /// Geodetic position in double precision: latitude and longitude in degrees, and altitude
        /// in metres above the ellipsoid, the units that LLAtoECEF reads and ECEFtoLLA writes.
        /// </summary>
        public struct LLApointD
        {
            public LLApointD(Double Latitude, Double Longitude, Double Altitude)
            {
                this.Latitude = Latitude;
                this.Longitude = Longitude;
                this.Altitude = Altitude;
            }
            public double Latitude;
            public double Longitude;
            public double Altitude;
        }

        /// <summary>
        /// Single-precision form of LLApointD with the same units, used by the float overloads.
        /// </summary>
        public struct LLApointF
        {
            public LLApointF(float Latitude, float Longitude, float Altitude)
            {
                this.Latitude = Latitude;
                this.Longitude = Longitude;
                this.Altitude = Altitude;
            }
            public float Latitude;
            public float Longitude;
            public float Altitude;
        }

        /// <summary>
        /// Double-precision 3D vector, used both for ECEF coordinates and for NED offsets in
        /// metres, where x is north, y is east and z is down.
        /// </summary>
        public struct pointD
        {
            public pointD(Double x, Double y, Double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
            public double x;
            public double y;
            public double z;
        }

        /// <summary>
        /// Float form of pointD. Near the Earth's surface ECEF coordinates are a few million
        /// metres, and float values between 4194304 and 8388608 step by 0.5, so float ECEF and NED
        /// results carry about half a metre of rounding.
        /// </summary>
        public struct pointF
        {
            public pointF(float x, float y, float z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
            public float x;
            public float y;
            public float z;
        }

        /// <summary>
        /// 3x3 matrix stored by row; rotatePoint multiplies it by a column vector, so row i
        /// produces output component i.
        /// </summary>
        public struct Matrix
        {
            public double m11;
            public double m12;
            public double m13;
            public double m21;
            public double m22;
            public double m23;
            public double m31;
            public double m32;
            public double m33;
        }

        /// <summary>
        /// Float counterpart of Matrix, used by the float conversions.
        /// </summary>
        public struct MatrixF
        {
            public float m11;
            public float m12;
            public float m13;
            public float m21;
            public float m22;
            public float m23;
            public float m31;
            public float m32;
            public float m33;
        }

        static LLApointD ECEFReferenceLLA = new LLApointD(-1, -1, -1);
        /// <summary>
        /// The simulator double matrices stay zero and its flag stays false until
        /// SIMULATORUpdateLLAref runs, whatever this starting value is.
        /// </summary>
        static LLApointD SIMULATORECEFReferenceLLA = new LLApointD( -25.459619, -49.317303, 934);

        /// <summary>
        /// ECEF origin that the double LLAtoNED subtracts and NEDtoLLA adds back; UpdateLLAref sets
        /// it from the full reference position, including altitude.
        /// </summary>
        static pointD ECEFReference = new pointD(-1, -1, -1);
        static pointD SIMULATORECEFReference = new pointD(-1, -1, -1);

        /// <summary>
        /// ECEF-to-NED rotation and its inverse for the main double reference, both filled by
        /// calculateEcefReferenceAndRotationMatrices.
        /// </summary>
        static Matrix ecefRefMatrix = InitializeMatrix();
        static Matrix ecefRefInvertedMatrix = InitializeMatrix();
        static Matrix SIMULATORecefRefMatrix = InitializeMatrix();
        static Matrix SIMULATORecefRefInvertedMatrix = InitializeMatrix();

        /// <summary>
        /// Receives the ECEF point that calculateEcefReferenceAndRotationMatrices writes, which
        /// sits on the ellipsoid surface below the reference with no altitude applied, unlike
        /// ECEFReference.
        /// </summary>
        static pointD NEDreference = new pointD(-1, -1, -1);
        static pointD SIMULATORNEDreference = new pointD(-1, -1, -1);

        /// <summary>
        /// Holds the result of calculateEcefReferenceAndRotationMatrices; while it is false, the
        /// main double NEDtoLLA and LLAtoNED return (-1, -1, -1) instead of converting.
        /// </summary>
        static bool ecefReferencetoNedMatrixGenerated = false;
        static bool SIMULATORecefReferencetoNedMatrixGenerated = false;

        /// <summary>
        /// Float copies of the same state. Updating one precision's reference does not touch the
        /// other, so the float and double conversions each need their own UpdateLLAref call.
        /// </summary>
        static LLApointF ECEFReferenceLLAF = new LLApointF(-1, -1, -1);
        static LLApointF SIMULATORECEFReferenceLLAF = new LLApointF(-1, -1, -1);

        static pointF ECEFReferenceF = new pointF(-1, -1, -1);
        static pointF SIMULATORECEFReferenceF = new pointF(-1, -1, -1);

        static MatrixF ecefRefMatrixF = InitializeMatrixF();
        static MatrixF ecefRefInvertedMatrixF = InitializeMatrixF();
        static MatrixF SIMULATORecefRefMatrixF = InitializeMatrixF();
        static MatrixF SIMULATORecefRefInvertedMatrixF = InitializeMatrixF();

        static pointF NEDreferenceF = new pointF(-1, -1, -1);
        static pointF SIMULATORNEDreferenceF = new pointF(-1, -1, -1);

        static bool ecefReferencetoNedMatrixGeneratedF = false;
        static bool SIMULATORecefReferencetoNedMatrixGeneratedF = false;

        /// <summary>
        /// Returns a zeroed copy; the argument is passed by value, so the caller's matrix keeps its
        /// values unless the result is assigned back.
        /// </summary>
        public static MatrixF InitializeMatrixF(MatrixF mat)
        {
            mat.m11 = mat.m12 = mat.m13 = mat.m21 = mat.m22 = mat.m23 = mat.m31 = mat.m32 = mat.m33 = 0.0f;
            return mat;
        }

        /// <summary>
        /// Returns an all-zero matrix, used to seed the static matrices and local matrices before
        /// they are filled.
        /// </summary>
        public static MatrixF InitializeMatrixF()
        {
            MatrixF mat = new MatrixF();
            mat.m13 = mat.m12 = mat.m11 = mat.m23 = mat.m22 = mat.m21 = mat.m33 = mat.m32 = mat.m31 = 0.0f;
            return mat;
        }

        /// <summary>
        /// Degrees to radians in float; for example, 180 becomes about 3.1415927.
        /// </summary>
        public static float toRadians(float x)
        {
            return x * (float)Math.PI / 180;
        }
        
        public static float toDegree(float x)
        {
            return x * 180 / (float)Math.PI;
        }
        
        /// <summary>
        /// Geodetic-to-ECEF formula. N is the prime-vertical radius at the given latitude; the
        /// point lies at (N + h) along the equatorial directions and at N(1 - e²) + h along the
        /// polar axis. At latitude 0, longitude 0 and altitude 0 this gives N = 6378137 and the
        /// point (6378137, 0, 0).
        /// </summary>
        public static pointF LLAtoECEF(LLApointF llaPoint)
        {
            pointF ecefPoint;
            float ecc = 0.00669438f;           /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                           /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                           /* More information is available at http://www.esri.com/library/wp/arcview_internals1.html */
            float EarthRadiusEquator_a = 6378137.0f;  /* Earth radius at equator */
            float EarthCentricRadius_p;

            float lat = llaPoint.Latitude;
            float lon = llaPoint.Longitude;
            float alt = llaPoint.Altitude;

            float rad_lat = toRadians(lat);
            float rad_lon = toRadians(lon);
            float sinLat = (float)Math.Sin(rad_lat);
            float cosLat = (float)Math.Cos(rad_lat);
            float sinLon = (float)Math.Sin(rad_lon);
            float cosLon = (float)Math.Cos(rad_lon);

            // The prime-vertical radius equals the equatorial radius at the equator and grows
            // toward the poles, reaching about 6399594 m at latitude 90.
            EarthCentricRadius_p = EarthRadiusEquator_a / (float)Math.Sqrt(1.0 - ecc * sinLat * sinLat);

            ecefPoint.x = (EarthCentricRadius_p + alt) * cosLat * cosLon;
            ecefPoint.y = (EarthCentricRadius_p + alt) * cosLat * sinLon;
            // The (1 - e²) factor shortens the polar component; at latitude 90 and altitude 0, z
            // comes out near 6356752 m, the polar radius.
            ecefPoint.z = (EarthCentricRadius_p * (1.0f - ecc) + alt) * sinLat;

            return ecefPoint;
        }

        /// <summary>
        /// Inverts LLAtoECEF. Longitude comes directly from atan2(y, x), while latitude and
        /// altitude are refined together in a fixed three-pass loop that starts from N = a and h =
        /// 0, with no convergence test.
        /// </summary>
        public static LLApointF ECEFtoLLA(pointF ecefPoint)
        {
            float ecc = 0.00669438f;           /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                            /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                            /* More information is available at http://mathworld.wolfram.com/WGS84EllipsoidFormulas.html */
            float EarthRadiusEquator_a = 6378137.0f;  /* Earth radius at equator */

            int i;
            float long2 = (float)Math.Atan2(ecefPoint.y, ecefPoint.x);

            float alt = 0;
            float lat = 0;
            float xy = EarthRadiusEquator_a;

            // p, the distance of the point from the polar axis.
            float sqrRoot_x2y2 = (float)Math.Sqrt(Math.Pow(ecefPoint.x, 2) + Math.Pow(ecefPoint.y, 2));

            for (i = 0; i < 3; i++)
            {
                // c estimates sin(latitude) from z = (N(1 - e²) + h)·sin(lat), using the N and h
                // from the previous pass.
                float c = ecefPoint.z / (((1.0f - ecc) * xy) + alt);
                // Latitude from tan(lat) = (z + e²·N·sin(lat)) / p.
                lat = (float)Math.Atan((ecefPoint.z + ecc * xy * c) / sqrRoot_x2y2);
                xy = EarthRadiusEquator_a / (float)Math.Sqrt(1.0 - ecc * Math.Pow(c, 2));
                // Altitude from p = (N + h)·cos(lat). Example: for (6378237, 0, 0) the first pass
                // gives c = 0, lat = 0, N = 6378137 and h = 100, and the later passes repeat those
                // values.
                alt = sqrRoot_x2y2 / (float)Math.Cos(lat) - xy;
            }

            // Latitude and longitude are returned in degrees and altitude in metres, the same
            // units LLAtoECEF accepts.
            return new LLApointF(toDegree(lat), toDegree(long2), alt);
        }

        /// <summary>
        /// Subtracts the reference origin, then rotates the offset into North, East, Down. With the
        /// reference at latitude 0, longitude 0, the matrix rows are (0,0,1), (0,1,0) and (-1,0,0),
        /// so an ECEF offset of (100, 0, 0) becomes NED (0, 0, -100), which is 100 m up.
        /// </summary>
        public static pointF ECEFtoNED_ref(pointF ecefPoint, MatrixF ecefRefRotMatrix, pointF ecefRef)
        {
            pointF nedpoint = new pointF(-1, -1, -1);
            nedpoint = rotatePoint(ecefRefRotMatrix, DiferenceBetweenPoints(ecefPoint, ecefRef));
            return nedpoint;
        }

        /// <summary>
        /// Reverse of ECEFtoNED_ref: it rotates with the inverse matrix first and then adds the
        /// origin. The order matters because the rotation applies to offsets, not to absolute ECEF
        /// points.
        /// </summary>
        public static pointF NEDtoECEF_ref(pointF nedPoint, MatrixF ecefRefInvRotMatrix, pointF ecefRef)
        {
            pointF ecefPoint = new pointF(-1, -1, -1);
            ecefPoint = rotatePoint(ecefRefInvRotMatrix, nedPoint);
            ecefPoint = SumTwoPoints(ecefPoint,ecefRef);
            return ecefPoint;
        }

        /// <summary>
        /// Converts LLA to ECEF, then to NED relative to the given origin and rotation.
        /// </summary>
        public static pointF LLAtoNED_ref(LLApointF llaPoint, MatrixF ecefRefRotMatrix, pointF ecefRef)
        {
            return ECEFtoNED_ref(LLAtoECEF(llaPoint), ecefRefRotMatrix, ecefRef);
        }

        /// <summary>
        /// Converts NED to ECEF with the inverse rotation, then runs ECEFtoLLA, so the result has
        /// that method's three-pass accuracy.
        /// </summary>
        public static LLApointF NEDtoLLA_ref(pointF nedPoint, MatrixF ecefRefInvRotMatrix, pointF ecefRef)
        {
            LLApointF llaPoint = ECEFtoLLA(NEDtoECEF_ref(nedPoint, ecefRefInvRotMatrix, ecefRef));
            return llaPoint;
        }

        /// <summary>
        /// Uses the main float reference and returns (-1, -1, -1) unless UpdateLLAref(LLApointF)
        /// has succeeded.
        /// </summary>
        public static LLApointF NEDtoLLA(pointF nedPoint)
        {
            LLApointF llaPoint = new LLApointF(-1, -1, -1);
            if (ecefReferencetoNedMatrixGeneratedF)
            {
                llaPoint = NEDtoLLA_ref(nedPoint, ecefRefInvertedMatrixF, ECEFReferenceF);
            }
            return llaPoint;
        }

        /// <summary>
        /// Same as NEDtoLLA, but uses the simulator float reference that
        /// SIMULATORUpdateLLAref(LLApointF) sets.
        /// </summary>
        public static LLApointF SimulatorNEDtoLLA(pointF nedPoint)
        {
            LLApointF llaPoint = new LLApointF(-1, -1, -1);
            if (SIMULATORecefReferencetoNedMatrixGeneratedF)
            {
                llaPoint = NEDtoLLA_ref(nedPoint, SIMULATORecefRefInvertedMatrixF, SIMULATORECEFReferenceF);
            }
            return llaPoint;
        }

        /// <summary>
        /// LLA to NED against the main float reference; returns (-1, -1, -1) while
        /// ecefReferencetoNedMatrixGeneratedF is false.
        /// </summary>
        public static pointF LLAtoNED(LLApointF llaPoint)
        {
            pointF nedPoint = new pointF(-1, -1, -1);
            pointF ecefPoint = new pointF(-1, -1, -1);
            ecefPoint = LLAtoECEF(llaPoint);

            if (ecefReferencetoNedMatrixGeneratedF)
            {
                // This passes ECEFReferenceF, which includes the reference altitude, the same
                // origin that NEDtoLLA uses.
                nedPoint = LLAtoNED_ref(llaPoint, ecefRefMatrixF, ECEFReferenceF);
            }
            
            return nedPoint;
        }

        /// <summary>
        /// Simulator counterpart of LLAtoNED, using the simulator float matrix and origin.
        /// </summary>
        public static pointF SimulatorLLAtoNED(LLApointF llaPoint)
        {
            pointF nedPoint = new pointF(-1, -1, -1);
            pointF ecefPoint = new pointF(-1, -1, -1);
            ecefPoint = LLAtoECEF(llaPoint);

            if (SIMULATORecefReferencetoNedMatrixGeneratedF)
            {
                nedPoint = LLAtoNED_ref(llaPoint, SIMULATORecefRefMatrixF, SIMULATORECEFReferenceF);
            }

            return nedPoint;
        }

        /// <summary>
        /// Builds a fresh reference from llaRef on each call instead of reading the static state,
        /// so it works without UpdateLLAref and leaves the stored references untouched. Its origin
        /// is on the ellipsoid under llaRef, because calculateEcefReferenceAndRotationMatrices does
        /// not read llaRef.Altitude, so Down is measured from height zero rather than from the
        /// reference altitude.
        /// </summary>
        public static pointF LLAtoNED_LLAref(LLApointF llaPoint, LLApointF llaRef)
        {
            pointF nedPoint = new pointF(-1, -1, -1);
            pointF ecefPoint = new pointF(-1, -1, -1);

            MatrixF ecefRefRotMatrix = new MatrixF();
            ecefRefRotMatrix = InitializeMatrixF();
            bool success;

            MatrixF ecefRefInvRotMatrix = new MatrixF();
            ecefRefInvRotMatrix = InitializeMatrixF();
            pointF ecefRef = new pointF(-1, -1, -1);
            // Fills ecefRef and both matrices; success is false only when the rotation matrix's
            // determinant is exactly zero.
            success = calculateEcefReferenceAndRotationMatrices(llaRef, ref ecefRef, ref ecefRefRotMatrix, ref ecefRefInvRotMatrix);
            ecefPoint = LLAtoECEF(llaPoint);
            
            if (success)
            {
                nedPoint = LLAtoNED_ref(llaPoint, ecefRefRotMatrix, ecefRef);
            }

            return nedPoint;
        }

        /// <summary>
        /// Component-wise A - B; ECEFtoNED_ref depends on the order being point minus reference.
        /// </summary>
        public static pointF DiferenceBetweenPoints(pointF PointA, pointF PointB)
        {
            float x = PointA.x - PointB.x;
            float y = PointA.y - PointB.y;
            float z = PointA.z - PointB.z;
            return new pointF(x, y, z);
        }

        /// <summary>
        /// Component-wise A + B, used to add the origin back after the inverse rotation.
        /// </summary>
        public static pointF SumTwoPoints(pointF PointA, pointF PointB)
        {
            float x = PointA.x + PointB.x;
            float y = PointA.y + PointB.y;
            float z = PointA.z + PointB.z;
            return new pointF(x, y, z);
        }

        /// <summary>
        /// Computes the reference's ECEF point at height zero and a matrix whose rows are the local
        /// North, East and Down unit vectors in ECEF, then inverts that matrix into
        /// ecefRefInvertedMatrix. If inversion fails it returns false and leaves the inverse
        /// unchanged. The outputs are ref parameters, so callers can write straight into the static
        /// reference fields.
        /// </summary>
        public static bool calculateEcefReferenceAndRotationMatrices(LLApointF llaRefPoint, ref pointF ecefRef, ref MatrixF ecefRefMatrix, ref MatrixF ecefRefInvertedMatrix)
        {
            float ecc = 0.00669438f;           /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                            /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                            /* More information is available at http://mathworld.wolfram.com/WGS84EllipsoidFormulas.html */
            float EarthRadiusEquator_a = 6378137.0f;  /* Earth radius at equator */
            float EarthCentricRadius_p;

            float P1sin, P1cos, P2sin, P2cos;

            float lat = llaRefPoint.Latitude;
            float lon = llaRefPoint.Longitude;

            /* mean sea level = earth's radius at equator */
            float temp2 = 0.0f; // assuming mean sea level = earth's radius at equator

            // llaRefPoint.Altitude is never read; temp2 supplies the height, fixed at zero, so the
            // computed origin lies on the ellipsoid surface.
            float rad_lat = toRadians(lat);
            float rad_lon = toRadians(lon);
            P1sin = (float)Math.Sin(rad_lat);
            P1cos = (float)Math.Cos(rad_lat);
            P2sin = (float)Math.Sin(rad_lon);
            P2cos = (float)Math.Cos(rad_lon);

            EarthCentricRadius_p = EarthRadiusEquator_a / (float)Math.Sqrt(1.0 - ecc * P1sin * P1sin);

            ecefRef.x = (EarthCentricRadius_p + temp2) * P1cos * P2cos;
            ecefRef.y = (EarthCentricRadius_p + temp2) * P1cos * P2sin;
            ecefRef.z = (EarthCentricRadius_p * (1.0f - ecc) + temp2) * P1sin;

            // Row 1 is North, the direction of increasing latitude.
            ecefRefMatrix.m11 = -1.0f * P1sin * P2cos;
            ecefRefMatrix.m12 = -1.0f * P1sin * P2sin;
            ecefRefMatrix.m13 = P1cos;
            // Row 2 is East, which is horizontal and perpendicular to the meridian, so its z part
            // is zero.
            ecefRefMatrix.m21 = -1.0f * P2sin;
            ecefRefMatrix.m22 = P2cos;
            ecefRefMatrix.m23 = 0.0f;
            // Row 3 is Down, the negated ellipsoid normal. The three rows are orthonormal, so the
            // determinant is 1 up to rounding and the inverse equals the transpose.
            ecefRefMatrix.m31 = -1.0f * P1cos * P2cos;
            ecefRefMatrix.m32 = -1.0f * P1cos * P2sin;
            ecefRefMatrix.m33 = -1.0f * P1sin;

            // For finite inputs the determinant is not zero, so this branch is not taken. NaN
            // input also gets past it, because NaN never equals zero; the result is a NaN inverse
            // and a true return value.
            if (!invertMatrix(ecefRefMatrix, ref ecefRefInvertedMatrix))
                return false;

            return true;
        }

        /*********************************************
         *  Algebraic functions for rotation matrix  *
         *********************************************/

        // Rotates the point around the given Rotation matrix
        public static pointF rotatePoint(MatrixF matrix, pointF point)
        {
            // Matrix times column vector: each output component is the dot product of one matrix
            // row with the point.
            pointF result;
            result.x = point.x * matrix.m11 + point.y * matrix.m12 + point.z * matrix.m13;
            result.y = point.x * matrix.m21 + point.y * matrix.m22 + point.z * matrix.m23;
            result.z = point.x * matrix.m31 + point.y * matrix.m32 + point.z * matrix.m33;
            return result;
        }

        // Find the inverse of a 3x3 matrix
        public static bool invertMatrix(MatrixF matrix, ref MatrixF inverseMatrix)
        {
            // Inverts by dividing the adjugate by the determinant. The determinant is a cofactor
            // expansion along the first row, and each inverse entry is a transposed cofactor
            // divided by det. inverseMatrix is written only after the determinant check passes.
            float det; //Determinante
            float A, B, C, D, E, F, G, H, I;

            A = matrix.m11;
            B = matrix.m12;
            C = matrix.m13;
            D = matrix.m21;
            E = matrix.m22;
            F = matrix.m23;
            G = matrix.m31;
            H = matrix.m32;
            I = matrix.m33;

            // Calculando determinante
            det = (float)((A * ((E * I) - (F * H))) - (B * ((I * D) - (F * G))) + (C * ((D * H) - (E * G))));

            // Only an exact zero fails. For the latitude 0, longitude 0 matrix, A..I are
            // 0,0,1,0,1,0,-1,0,0, so det = 1·(0·0 - 1·(-1)) = 1 and the inverse comes out as the
            // transpose.
            if (det == 0.0f)
                return false;

            // Aplicando a matriz adjunta e multiplicando com o inverso do Det
            inverseMatrix.m11 = (E * I - F * H) / det;
            inverseMatrix.m12 = (C * H - B * I) / det;
            inverseMatrix.m13 = (B * F - C * E) / det;

            inverseMatrix.m21 = (F * G - D * I) / det;
            inverseMatrix.m22 = (A * I - C * G) / det;
            inverseMatrix.m23 = (C * D - A * F) / det;

            inverseMatrix.m31 = (D * H - E * G) / det;
            inverseMatrix.m32 = (G * B - A * H) / det;
            inverseMatrix.m33 = (A * E - B * D) / det;

            return true;
        }

        /// <summary>
        /// Stores the main double reference. ECEFReference comes from the full position, including
        /// altitude, and is the origin that NEDtoLLA and LLAtoNED use; the matrices and the flag
        /// come from calculateEcefReferenceAndRotationMatrices. If that call fails, the flag stays
        /// false and the conversions keep returning (-1, -1, -1).
        /// </summary>
        public static void UpdateLLAref(LLApointD llaRef)
        {
            ECEFReferenceLLA = llaRef;
            ECEFReference = LLAtoECEF(llaRef);
            ecefReferencetoNedMatrixGenerated = calculateEcefReferenceAndRotationMatrices(llaRef, ref NEDreference, ref ecefRefMatrix, ref ecefRefInvertedMatrix);
        }

        /// <summary>
        /// Same as UpdateLLAref(LLApointD), but fills the simulator double set and leaves the main
        /// reference untouched.
        /// </summary>
        public static void SIMULATORUpdateLLAref(LLApointD llaRef)
        {
            SIMULATORECEFReferenceLLA = llaRef;
            SIMULATORECEFReference = LLAtoECEF(llaRef);
            SIMULATORecefReferencetoNedMatrixGenerated = calculateEcefReferenceAndRotationMatrices(llaRef, ref SIMULATORNEDreference, ref SIMULATORecefRefMatrix, ref SIMULATORecefRefInvertedMatrix);
        }

        /// <summary>
        /// Float version of UpdateLLAref; it fills only the float fields.
        /// </summary>
        public static void UpdateLLAref(LLApointF llaRef)
        {
            ECEFReferenceLLAF = llaRef;
            ECEFReferenceF = LLAtoECEF(llaRef);
            ecefReferencetoNedMatrixGeneratedF = calculateEcefReferenceAndRotationMatrices(llaRef, ref NEDreferenceF, ref ecefRefMatrixF, ref ecefRefInvertedMatrixF);
        }

        /// <summary>
        /// Float version of SIMULATORUpdateLLAref; it fills only the simulator float fields.
        /// </summary>
        public static void SIMULATORUpdateLLAref(LLApointF llaRef)
        {
            SIMULATORECEFReferenceLLAF = llaRef;
            SIMULATORECEFReferenceF = LLAtoECEF(llaRef);
            SIMULATORecefReferencetoNedMatrixGeneratedF = calculateEcefReferenceAndRotationMatrices(llaRef, ref SIMULATORNEDreferenceF, ref SIMULATORecefRefMatrixF, ref SIMULATORecefRefInvertedMatrixF);
        }

        /*********************************************************************************************/

        public static Matrix InitializeMatrix(Matrix mat)
        {
            // Returns a zeroed copy; the caller's matrix keeps its values unless the result is
            // reassigned.
            mat.m11 = mat.m12 = mat.m13 = mat.m21 = mat.m22 = mat.m23 = mat.m31 = mat.m32 = mat.m33 = 0.0;
            return mat;
        }

        public static Matrix InitializeMatrix()
        {
            Matrix mat = new Matrix();
            mat.m13 = mat.m12 = mat.m11 = mat.m23 = mat.m22 = mat.m21 = mat.m33 = mat.m32 = mat.m31 = 0.0;
            return mat;
        }

        /// <summary>
        /// Zeros the caller's matrix in place through ref, unlike the by-value overload.
        /// </summary>
        public static void InitializeMatrix(ref Matrix mat)
        {
            mat.m11 = mat.m12 = mat.m13 = mat.m21 = mat.m22 = mat.m23 = mat.m31 = mat.m32 = mat.m33 = 0.0;
        }

        /// <summary>
        /// Degrees to radians in double precision.
        /// </summary>
        public static double toRadians(double x)
        {
            return x * Math.PI / 180;
        }
        
        public static double toDegree(double x)
        {
            return x * 180 / Math.PI;
        }
        
        /// <summary>
        /// Double version of the geodetic-to-ECEF formula. The radius literal has an f suffix, but
        /// 6378137 is exactly representable in float, so the value is unchanged.
        /// </summary>
        public static pointD LLAtoECEF(LLApointD llaPoint)
        {
            pointD ecefPoint;
            // This eccentricity squared carries more digits than the float version's 0.00669438,
            // so float and double results differ slightly even before rounding.
            double ecc = 0.006694379990141; /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                            /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                            /* More information is available at http://www.esri.com/library/wp/arcview_internals1.html */
            double EarthRadiusEquator_a = 6378137.0f;      /* Earth radius at equator */
            double EarthCentricRadius_p;

            double lat = llaPoint.Latitude;
            double lon = llaPoint.Longitude;
            double alt = llaPoint.Altitude;

            double rad_lat = toRadians(lat);
            double rad_lon = toRadians(lon);
            double sinLat = Math.Sin(rad_lat);
            double cosLat = Math.Cos(rad_lat);
            double sinLon = Math.Sin(rad_lon);
            double cosLon = Math.Cos(rad_lon);

            EarthCentricRadius_p = EarthRadiusEquator_a / Math.Sqrt(1.0 - ecc * sinLat * sinLat);

            ecefPoint.x = (EarthCentricRadius_p + alt) * cosLat * cosLon;
            ecefPoint.y = (EarthCentricRadius_p + alt) * cosLat * sinLon;
            ecefPoint.z = (EarthCentricRadius_p * (1.0 - ecc) + alt) * sinLat;

            return ecefPoint;
        }

        /// <summary>
        /// Double version of the three-pass inverse, with the same starting values and update order
        /// as the float one.
        /// </summary>
        public static LLApointD ECEFtoLLA(pointD ecefPoint)
        {
            double ecc = 0.006694379990141; /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                            /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                            /* More information is available at http://mathworld.wolfram.com/WGS84EllipsoidFormulas.html */
            double EarthRadiusEquator_a = 6378137.0f;      /* Earth radius at equator */

            int i;
            double long2 = Math.Atan2(ecefPoint.y, ecefPoint.x);

            double alt = 0;
            double lat = 0;
            double xy = EarthRadiusEquator_a;

            double sqrRoot_x2y2 = Math.Sqrt(Math.Pow(ecefPoint.x, 2) + Math.Pow(ecefPoint.y, 2));

            // Always three passes; the equator example (6378237, 0, 0) settles at latitude 0 and
            // altitude 100 after the first.
            for (i = 0; i < 3; i++)
            {
                double c = ecefPoint.z / (((1.0 - ecc) * xy) + alt);
                lat = Math.Atan((ecefPoint.z + ecc * xy * c) / sqrRoot_x2y2);
                xy = EarthRadiusEquator_a / Math.Sqrt(1.0 - ecc * Math.Pow(c, 2));
                alt = sqrRoot_x2y2 / Math.Cos(lat) - xy;
            }

            return new LLApointD(toDegree(lat), toDegree(long2), alt);
        }

        /// <summary>
        /// Subtracts the origin, then rotates the offset into NED.
        /// </summary>
        public static pointD ECEFtoNED_ref(pointD ecefPoint, Matrix ecefRefRotMatrix, pointD ecefRef)
        {
            pointD nedpoint = new pointD(-1, -1, -1);
            nedpoint = rotatePoint(ecefRefRotMatrix, DiferenceBetweenPoints(ecefPoint, ecefRef));
            return nedpoint;
        }

        /// <summary>
        /// Rotates back with the inverse matrix, then adds the origin.
        /// </summary>
        public static pointD NEDtoECEF_ref(pointD nedPoint, Matrix ecefRefInvRotMatrix, pointD ecefRef)
        {
            pointD ecefPoint = new pointD(-1, -1, -1);
            ecefPoint = rotatePoint(ecefRefInvRotMatrix, nedPoint);
            ecefPoint = SumTwoPoints(ecefPoint,ecefRef);
            return ecefPoint;
        }

        public static pointD LLAtoNED_ref(LLApointD llaPoint, Matrix ecefRefRotMatrix, pointD ecefRef)
        {
            return ECEFtoNED_ref(LLAtoECEF(llaPoint), ecefRefRotMatrix, ecefRef);
        }

        public static LLApointD NEDtoLLA_ref(pointD nedPoint, Matrix ecefRefInvRotMatrix, pointD ecefRef)
        {
            LLApointD llaPoint = ECEFtoLLA(NEDtoECEF_ref(nedPoint, ecefRefInvRotMatrix, ecefRef));
            return llaPoint;
        }

        /// <summary>
        /// Uses ECEFReference and the inverted main matrix; returns (-1, -1, -1) unless
        /// UpdateLLAref(LLApointD) has succeeded.
        /// </summary>
        public static LLApointD NEDtoLLA(pointD nedPoint)
        {
            LLApointD llaPoint = new LLApointD(-1, -1, -1);
            if (ecefReferencetoNedMatrixGenerated)
            {
                llaPoint = NEDtoLLA_ref(nedPoint, ecefRefInvertedMatrix, ECEFReference);
            }
            return llaPoint;
        }

        /// <summary>
        /// Simulator form of NEDtoLLA, gated by the flag that SIMULATORUpdateLLAref(LLApointD)
        /// sets.
        /// </summary>
        public static LLApointD SimulatorNEDtoLLA(pointD nedPoint)
        {
            LLApointD llaPoint = new LLApointD(-1, -1, -1);
            if (SIMULATORecefReferencetoNedMatrixGenerated)
            {
                llaPoint = NEDtoLLA_ref(nedPoint, SIMULATORecefRefInvertedMatrix, SIMULATORECEFReference);
            }
            return llaPoint;
        }

        public static pointD LLAtoNED(LLApointD llaPoint)
        {
            pointD nedPoint = new pointD(-1, -1, -1);
            pointD ecefPoint = new pointD(-1, -1, -1);
            ecefPoint = LLAtoECEF(llaPoint);

            // Like the float version, this uses ECEFReference, the same origin that NEDtoLLA
            // uses.
            if(ecefReferencetoNedMatrixGenerated)
            {
                nedPoint = LLAtoNED_ref(llaPoint, ecefRefMatrix, ECEFReference);
            }
            
            return nedPoint;
        }

        /// <summary>
        /// Simulator form of LLAtoNED, using the simulator double matrix and origin.
        /// </summary>
        public static pointD SimulatorLLAtoNED(LLApointD llaPoint)
        {
            pointD nedPoint = new pointD(-1, -1, -1);
            pointD ecefPoint = new pointD(-1, -1, -1);
            ecefPoint = LLAtoECEF(llaPoint);

            if (SIMULATORecefReferencetoNedMatrixGenerated)
            {
                nedPoint = LLAtoNED_ref(llaPoint, SIMULATORecefRefMatrix, SIMULATORECEFReference);
            }

            return nedPoint;
        }

        /// <summary>
        /// Double version of LLAtoNED_LLAref: it builds a reference at height zero under llaRef on
        /// each call and neither reads nor writes the static state.
        /// </summary>
        public static pointD LLAtoNED_LLAref(LLApointD llaPoint, LLApointD llaRef)
        {
            pointD nedPoint = new pointD(-1, -1, -1);
            pointD ecefPoint = new pointD(-1, -1, -1);

            Matrix ecefRefRotMatrix = new Matrix();
            ecefRefRotMatrix = InitializeMatrix();
            bool success;

            Matrix ecefRefInvRotMatrix = new Matrix();
            ecefRefInvRotMatrix = InitializeMatrix();
            pointD ecefRef = new pointD(-1, -1, -1);
            success = calculateEcefReferenceAndRotationMatrices(llaRef, ref ecefRef, ref ecefRefRotMatrix, ref ecefRefInvRotMatrix);
            ecefPoint = LLAtoECEF(llaPoint);
            
            if (success)
            {
                nedPoint = LLAtoNED_ref(llaPoint, ecefRefRotMatrix, ecefRef);
            }

            return nedPoint;
        }

        public static pointD DiferenceBetweenPoints(pointD PointA, pointD PointB)
        {
            double x = PointA.x - PointB.x;
            double y = PointA.y - PointB.y;
            double z = PointA.z - PointB.z;
            return new pointD(x, y, z);
        }

        public static pointD SumTwoPoints(pointD PointA, pointD PointB)
        {
            double x = PointA.x + PointB.x;
            double y = PointA.y + PointB.y;
            double z = PointA.z + PointB.z;
            return new pointD(x, y, z);
        }

        /// <summary>
        /// Double version of the reference builder: the origin is at height zero, the rows are
        /// North, East and Down, and the inverse follows.
        /// </summary>
        public static bool calculateEcefReferenceAndRotationMatrices(LLApointD llaRefPoint, ref pointD ecefRef, ref Matrix ecefRefMatrix, ref Matrix ecefRefInvertedMatrix)
        {
            double ecc = 0.006694379990141; /* The 0.006... number is the "eccentricity squared" of the earth and correspondes to WGS84 */
                                            /* The best list of constants to use are wgs-84's since the GPS network uses WGS-84 */
                                            /* More information is available at http://mathworld.wolfram.com/WGS84EllipsoidFormulas.html */
            double EarthRadiusEquator_a = 6378137.0f;      /* Earth radius at equator */
            double EarthCentricRadius_p;

            double P1sin, P1cos, P2sin, P2cos;

            double lat = llaRefPoint.Latitude;
            double lon = llaRefPoint.Longitude;

            double temp2 = 0.0f; // assuming mean sea level = earth's radius at equator

            double rad_lat = toRadians(lat);
            double rad_lon = toRadians(lon);
            P1sin = Math.Sin(rad_lat);
            P1cos = Math.Cos(rad_lat);
            P2sin = Math.Sin(rad_lon);
            P2cos = Math.Cos(rad_lon);

            EarthCentricRadius_p = EarthRadiusEquator_a / Math.Sqrt(1.0 - ecc * P1sin * P1sin);

            ecefRef.x = (EarthCentricRadius_p + temp2) * P1cos * P2cos;
            ecefRef.y = (EarthCentricRadius_p + temp2) * P1cos * P2sin;
            ecefRef.z = (EarthCentricRadius_p * (1.0 - ecc) + temp2) * P1sin;

            ecefRefMatrix.m11 = -1.0 * P1sin * P2cos;
            ecefRefMatrix.m12 = -1.0 * P1sin * P2sin;
            ecefRefMatrix.m13 = P1cos;
            ecefRefMatrix.m21 = -1.0 * P2sin;
            ecefRefMatrix.m22 = P2cos;
            ecefRefMatrix.m23 = 0.0;
            ecefRefMatrix.m31 = -1.0 * P1cos * P2cos;
            ecefRefMatrix.m32 = -1.0 * P1cos * P2sin;
            ecefRefMatrix.m33 = -1.0 * P1sin;

            // The rows are orthonormal, so the determinant is 1 up to rounding and this returns
            // true for finite inputs.
            if (!invertMatrix(ecefRefMatrix, ref ecefRefInvertedMatrix))
                return false;

            return true;
        }

        /*********************************************
         *  Algebraic functions for rotation matrix  *
         *********************************************/

        // Rotates the point around the given Rotation matrix
        public static pointD rotatePoint(Matrix matrix, pointD point)
        {
            // Row-by-column product, as in the float overload.
            pointD result;
            result.x = point.x * matrix.m11 + point.y * matrix.m12 + point.z * matrix.m13;
            result.y = point.x * matrix.m21 + point.y * matrix.m22 + point.z * matrix.m23;
            result.z = point.x * matrix.m31 + point.y * matrix.m32 + point.z * matrix.m33;
            return result;
        }

        // Find the inverse of a 3x3 matrix
        public static bool invertMatrix(Matrix matrix, ref Matrix inverseMatrix)
        {
            // Same adjugate-over-determinant inverse as the float overload, in double precision.
            double det; //Determinante
            Double A, B, C, D, E, F, G, H, I;

            A = matrix.m11;
            B = matrix.m12;
            C = matrix.m13;
            D = matrix.m21;
            E = matrix.m22;
            F = matrix.m23;
            G = matrix.m31;
            H = matrix.m32;
            I = matrix.m33;

            // Calculando determinante
            det = (A * ((E * I) - (F * H))) - (B * ((I * D) - (F * G))) + (C * ((D * H) - (E * G)));

            // Only an exactly singular matrix returns false, and in that case the inverse is left
            // unchanged.
            if (det == 0.0)
                return false;

            // Aplicando a matriz adjunta e multiplicando com o inverso do Det
            inverseMatrix.m11 = (E * I - F * H) / det;
            inverseMatrix.m12 = (C * H - B * I) / det;
            inverseMatrix.m13 = (B * F - C * E) / det;

            inverseMatrix.m21 = (F * G - D * I) / det;
            inverseMatrix.m22 = (A * I - C * G) / det;
            inverseMatrix.m23 = (C * D - A * F) / det;

            inverseMatrix.m31 = (D * H - E * G) / det;
            inverseMatrix.m32 = (G * B - A * H) / det;
            inverseMatrix.m33 = (A * E - B * D) / det;

            return true;
        }
  
    }
}
#endregion
