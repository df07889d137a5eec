// Stand-in for Unity's value types (UnityEngine): vectors, colours, rectangles and rotations, with
// the operators the scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0F, 0F);
		public static Vector2 up => new Vector2(0F, 1F);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0F, 0F, 0F);
		public static Vector3 one => new Vector3(1F, 1F, 1F);
		public static Vector3 left => new Vector3(-1F, 0F, 0F);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;

		/// <summary>
		/// No alpha here; Unity's three-value constructor sets alpha to 1.
		/// </summary>
		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color red => new Color(1F, 0F, 0F);
		public static Color blue => new Color(0F, 0F, 1F);
		public static Color black => new Color(0F, 0F, 0F);
	}

	public struct Rect
	{
		/// <summary>
		/// Discards all four values, unlike Unity's Rect, which keeps position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}
}
