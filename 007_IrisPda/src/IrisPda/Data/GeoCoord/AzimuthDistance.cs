/*
 * Computes the point reached by travelling a distance along an initial bearing from a
 * latitude/longitude start, treating the earth as a sphere of radius R metres; a second overload
 * accepts feet.
 */
using System;
using Pellavo.Data.Rules;

namespace IrisPda.Data.GeoCoord
{
    public static class AzimuthDistance
    {
        // This method is probably useable with most datums supported by proj.net as a distance is a distance regardless of datum (except if the datum is spheroidal)
        static public double[] GetDestCoord(double[] startlatlon, double distancemeter, double azimuth)
        {
            double[] outp = new double[2];
            double R = 6.378137E+06, d, Sd, Cd, lat1, lon1, a, cosLat1, sinLat1, Lat2, Lon2;
            d = distancemeter / R;
            Sd = System.Math.Sin(d);
            Cd = System.Math.Cos(d);
            lat1 = DegToRad(startlatlon[0]);
            lon1 = DegToRad(startlatlon[1]);
            a = DegToRad(azimuth);
            cosLat1 = System.Math.Cos(lat1);
            sinLat1 = System.Math.Sin(lat1);
            Lat2 = System.Math.Asin(sinLat1 * Cd + cosLat1 * Sd * System.Math.Cos(a));
            Lon2 = lon1 + System.Math.Atan2(System.Math.Sin(a) * Sd * cosLat1, Cd - sinLat1 * System.Math.Sin(Lat2));
            outp[0] = RadToDeg(Lat2);
            outp[1] = RadToDeg(Lon2);

            return outp;
        }
        static public double[] GetDestCoord(double[] startlatlon, double distance, double azimuth, AzimuthDistanceType type)
        {
            // Feet convert at 0.3048, so 1000 ft becomes 304.8 m. Any other type is taken as
            // metres.
            if (type == AzimuthDistanceType.InFeet)
                return GetDestCoord(startlatlon, distance * 0.3048, azimuth);
            return GetDestCoord(startlatlon, distance, azimuth);
        }
        private static double DegToRad(double deg)
        {
            return (deg / 180) * Math.PI;
        }
        private static double RadToDeg(double rad)
        {
            return (rad / Math.PI) * 180;
        }

    }
}
