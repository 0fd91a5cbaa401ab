/*
 * Simulates a vehicle driving with a bicycle-style steering model and reports its position as NMEA
 * RMC sentences. Each call to GetRMCfromSimulator advances the shared static state by one fixed
 * step of refreshTimeSec, whatever the real time between calls. The state is a local east/north
 * offset in coordinateOFF plus the heading. GnssUtils turns that offset into latitude and
 * longitude, relative to the reference passed to LoadRef.
 */
using System;
using System.Globalization;

using _GnssUtils;

namespace _SimuGPSsms
{
    public static class SimuGPSsms
    {
        static GnssUtils.pointD coordinate = new GnssUtils.pointD(0, 0, 0);
        static float currentHeading = 0;
        static float currentHeadingRd = 0;
        static float AxisDistance = 5f;
        static float refreshTimeSec = 0.05f;
        static GnssUtils.pointD coordinateOFF = new GnssUtils.pointD(0, 0, 0);

        public static void SetDistanceBetweenAxis(float Distance)
        {
            AxisDistance = Distance;
        }
        /// <summary>
        /// XORs every character between the leading '$' and the '*', as the NMEA checksum needs.
        /// Convert.ToByte throws OverflowException for a character above 255.
        /// </summary>
        static byte CalculCKecksum(char[] data)
        {
            byte crc = 0;
            foreach (var c in data)
                crc ^= Convert.ToByte(c);
            return crc;
        }

        /// <summary>
        /// Only the offset returns to the reference point; the heading keeps its current value.
        /// </summary>
        public static void ResetPosition()
        {
            coordinateOFF.x = 0;
            coordinateOFF.y = 0;
            coordinateOFF.z = 0;
        }


        public static string GetRMCfromSimulator(float speed_kph, float WheelAngle)
        {
            // The time field comes from the UTC clock and carries hundredths of a second. The
            // other fields are added in RMC order.
            String gll_str = "GPRMC," + DateTime.UtcNow.ToString("HHmmss.ff", CultureInfo.InvariantCulture) + ",A,";

            GnssUtils.LLApointD position = SimulatorTimerRefreshAndGetLLA(speed_kph, WheelAngle);

            double deg;

            double lat, lon;
            double latMin = 0, lonMin = 0;

            lat = position.Latitude;
            deg = Math.Floor(Math.Abs(lat));
            deg *= 100;

            // Gives whole degrees times 100 plus the fraction converted to minutes. For example,
            // 45.5 gives 4500 + 30, written as 4530.00000 (ddmm.mmmmm).
            latMin = (Math.Abs(lat * 100) - deg) * 60 / 100;
            double latitude = deg + latMin;
            gll_str += latitude.ToString("0000.00000", CultureInfo.InvariantCulture) + ",";
            if (lat < 0)
            {
                gll_str += "S,";
            }
            else
            {
                gll_str += "N,";
            }

            lon = position.Longitude;
            deg = Math.Floor(Math.Abs(lon));
            deg *= 100;
            lonMin = (Math.Abs(lon * 100) - deg) * 60 / 100;
            double longitude = deg + lonMin;
            gll_str += longitude.ToString("00000.00000", CultureInfo.InvariantCulture) + ",";
            if (lon < 0)
            {
                gll_str += "W,";
            }
            else
            {
                gll_str += "E,";
            }
            // 36 km/h becomes 19.44 knots.
            float speedKnot = speed_kph / 1.852f;
            gll_str += speedKnot.ToString("F2", CultureInfo.InvariantCulture) + ",";
            gll_str += currentHeading.ToString("F2", CultureInfo.InvariantCulture);
            // The remaining fields are fixed text and do not come from the simulation.
            gll_str += ",100621,0.6,W,A";

            byte crc = CalculCKecksum(gll_str.ToCharArray());
            // The checksum is computed before '$' is added, so '$' is excluded from it.
            gll_str = "$" + gll_str + "*" + crc.ToString("X2");

            return gll_str;
        }

        static GnssUtils.LLApointD SimulatorTimerRefreshAndGetLLA(float speed_kph, float WheelAngle)
        {
            coordinateOFF = SimulatorRefreshNED(coordinateOFF, speed_kph, WheelAngle);
            GnssUtils.LLApointD ret = GnssUtils.SimulatorNEDtoLLA(coordinateOFF);

            return ret;
        }

        public static void LoadRef(GnssUtils.LLApointD LLAref)
        {

            GnssUtils.SIMULATORUpdateLLAref(LLAref);

        }


        static GnssUtils.pointD SimulatorRefreshNED(GnssUtils.pointD preCoordinate, float speed_kph, float WheelAngle)
        {
            WheelAngle = -WheelAngle;
            // Slip angle at the axle midpoint, which works out to atan(tan(wheel)/2). A 45° wheel
            // gives atan(0.5), about 26.57°.
            float cornerCenterRd = (float)Math.Atan(
                                    (AxisDistance / 2.0f) *
                                    (
                                       Math.Tan((GnssUtils.toRadians(WheelAngle))) / AxisDistance
                                    )
                                );

            float speedMps = speed_kph * (1000f / (60 * 60));
            // Yaw rate is v·tan(wheel)·cos(slip)/AxisDistance. At 10 m/s, 45° and 5 m this is
            // about 1.79 rad/s, or 0.089 rad per step.
            float angularSpeedRad = speedMps *
                                     (float)((Math.Tan((GnssUtils.toRadians(WheelAngle))) * Math.Cos(cornerCenterRd)) / AxisDistance);

            currentHeadingRd = currentHeadingRd + (angularSpeedRad * refreshTimeSec);

            // Keeps the angle in 0..2π. One correction is enough because a single step changes it
            // only slightly.
            if (currentHeadingRd < 0)
            {
                currentHeadingRd = currentHeadingRd + (float)(Math.PI * 2);
            }
            else if (currentHeadingRd > Math.PI * 2)
            {
                currentHeadingRd = currentHeadingRd - (float)(Math.PI * 2);
            }
            // The reported heading is 90° minus this angle, wrapped into 0–360.
            currentHeading = GnssUtils.toDegree((float)(Math.PI / 2) - currentHeadingRd);
            if (currentHeading < 0)
            {
                currentHeading = currentHeading + 360;
            }
            else if (currentHeading > 360)
            {
                currentHeading = currentHeading - 360;
            }

            float speedNorth = speedMps * (float)Math.Cos((double)(currentHeadingRd + cornerCenterRd));
            float speedEast = speedMps * (float)Math.Sin((double)(currentHeadingRd + cornerCenterRd));

            // Adds one step of distance to the previous offset, with y as north and x as east.
            double lat_rad = preCoordinate.y + (speedNorth * refreshTimeSec);
            double lon_rad = preCoordinate.x + (speedEast * refreshTimeSec);

            return new GnssUtils.pointD(lon_rad, lat_rad, 0);
        }

    }

}
