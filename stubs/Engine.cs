// Stand-in for the engine: the members that src/ calls.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    }

    public static class Mathf
    {
        // A half rounds to the even integer: 12.5 gives 12.
        public static int RoundToInt(float f) => (int)System.Math.Round(f);
    }

    public static class Random
    {
        static System.Random random = new();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
