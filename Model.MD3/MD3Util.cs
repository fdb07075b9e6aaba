/*
 * Converts between a 16-bit packed direction and a three-float unit vector. The high byte holds
 * the angle around z and the low byte the angle from +z.
 */
using System;

namespace Model.MD3
{
    public static class MD3Util
    {
        /// <summary>
        /// Each unit is π/128. n &gt;&gt; 8 sign-extends, so a high byte of 128 or more becomes lat
        /// − 256, the same angle modulo 2π. For example, n = 64 gives lat 0 and lng π/2, which
        /// decodes to (1, 0, 0).
        /// </summary>
        public static float[] LatLngToNormal(short n)
        {
            float lat = n >> 8;
            float lng = n & 255;

            lat *= (float)System.Math.PI / 128;
            lng *= (float)System.Math.PI / 128;

            return new float[] {
                (float)(System.Math.Cos(lat) * System.Math.Sin(lng)), // x
				(float)(System.Math.Sin(lat) * System.Math.Sin(lng)), // y
				(float)System.Math.Cos(lng)                           // z
			};
        }

        /// <summary>
        /// Only an exact zero x and y counts as a pole: +z packs to 0, and anything else packs to
        /// 128, which decodes to (0, 0, -1). Angles scale at 255/360 per degree and truncate toward
        /// zero, so (1, 0, 0) gives acos 0 = 90°, then 63.75, then 63.
        /// </summary>
        public static short NormalToLatLng(float[] n)
        {
            short val = 0;

            if (0 == n[0] && 0 == n[1])
            {
                if (n[2] > 0)
                {
                    val = 0;
                }
                else
                {
                    val = 128;
                }
            }
            else
            {
                ushort lat = unchecked((ushort)(Math.Atan2(n[1], n[0]) * 180.0 / Math.PI * (255.0 / 360.0)));
                char lng = unchecked((char)(Math.Acos(n[2]) * 180.0 / Math.PI * (255.0 / 360.0)));
                val = (short)((lat << 8) + lng);
            }

            return val;
        }
    }
}
