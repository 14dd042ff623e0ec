// Stand-ins for UnityEngine's Vector2, Vector3, Color, Bounds, LayerMask, Mathf and Random: the
// members and operators that the scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.000") + ", " + y.ToString("0.000") + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Unity throws for an axis outside 0 to 2, but this stub returns z for any other index.
		/// </summary>
		public float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
		}

		public float magnitude
		{
			get { return (float)System.Math.Sqrt(Dot(this, this)); }
		}

		/// <summary>
		/// Unity gives the zero vector when the magnitude is too small, but here a zero vector is
		/// divided by zero and yields NaN components.
		/// </summary>
		public Vector3 normalized
		{
			get { return this * (1 / magnitude); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Mathf
	{
		// Goes from 0 up to length and back as t grows.
		public static float PingPong(float t, float length)
		{
			float repeated = t - (float)System.Math.Floor(t / (length * 2)) * length * 2;
			return length - System.Math.Abs(repeated - length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// Unity's float Range can return max; NextDouble here stays below 1, so this one never
		/// does.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
