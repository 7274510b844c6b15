namespace LANREVEX.Common.Data
{
    /// <summary>
    /// Two float components; the default value is (0, 0).
    /// </summary>
    public struct Vector2
    {
        public Vector2(float x, float y) {

            X = x;
            Y = y;

        }

        /// <summary>
        /// Doubles are narrowed to float.
        /// </summary>
        public Vector2(double x, double y) : this((float)x, (float)y) { }

        public float X { get; }

        public float Y { get; }
    }
}
