// Stand-in for the Unity engine (UnityEngine): its value types, with only the members that the
// game's scripts and the console example use. Not Unity's code.
namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// <summary>Colours compare by value.</summary>
	public record struct Color(float r, float g, float b, float a)
	{
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
	}

	public record struct Rect(float x, float y, float width, float height);
}
