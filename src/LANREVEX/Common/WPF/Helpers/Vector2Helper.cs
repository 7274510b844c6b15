/*
 * Extension conversions between the project's Vector2 and the WPF Point, Size and Vector structs,
 * mapping X and Y to X and Y, or to Width and Height for Size.
 */
using System.Windows;
using LANREVEX.Common.Data;

namespace LANREVEX.Common.WPF.Helpers
{
    public static class Vector2Helper
    {
        public static Point ToPoint(this Vector2 vector2)
        {

            return new Point(vector2.X, vector2.Y);

        }

        /// <summary>
        /// Size rejects negative dimensions, so a Vector2 with a negative component throws here.
        /// </summary>
        public static Size ToSize(this Vector2 vector2) {

            return new Size(vector2.X, vector2.Y);

        }

        public static Vector ToVector(this Vector2 vector2) {

            return new Vector(vector2.X, vector2.Y);

        }

        public static Vector2 ToVector2(this Point point) {

            return new Vector2(point.X, point.Y);

        }

        public static Vector2 ToVector2(this Size size) {

            return new Vector2(size.Width, size.Height);

        }

        public static Vector2 ToVector2(this Vector vector) {

            return new Vector2((float)vector.X, (float)vector.Y);

        }

    }
}
