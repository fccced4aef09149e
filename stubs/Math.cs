// Stand-in for Unity's math types: Vector2, Vector3, Mathf, Color and Random (over System.Random).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public float sqrMagnitude { get { return x * x + y * y; } }

		public Vector2 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static float Distance(Vector2 _a, Vector2 _b)
		{
			return (_a - _b).magnitude;
		}

		// Lands exactly on the target when the remaining distance is within the step.
		public static Vector2 MoveTowards(Vector2 _current, Vector2 _target, float _maxDistanceDelta)
		{
			Vector2 delta = _target - _current;
			float dist = delta.magnitude;
			if (dist <= _maxDistanceDelta || dist == 0f)
				return _target;
			return _current + delta / dist * _maxDistanceDelta;
		}

		public static Vector2 Lerp(Vector2 _a, Vector2 _b, float _t)
		{
			_t = Mathf.Clamp01(_t);
			return new Vector2(_a.x + (_b.x - _a.x) * _t, _a.y + (_b.y - _a.y) * _t);
		}

		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator -(Vector2 _a) { return new Vector2(-_a.x, -_a.y); }
		public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }
		public static Vector2 operator *(float _d, Vector2 _a) { return new Vector2(_a.x * _d, _a.y * _d); }
		public static Vector2 operator /(Vector2 _a, float _d) { return new Vector2(_a.x / _d, _a.y / _d); }

		// Unity's == is approximate; Equals is exact.
		public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }

		public override bool Equals(object _other)
		{
			return _other is Vector2 && x.Equals(((Vector2)_other).x) && y.Equals(((Vector2)_other).y);
		}

		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }

		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0f); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public Vector3(float _x, float _y) : this(_x, _y, 0f)
		{
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator -(Vector3 _a) { return new Vector3(-_a.x, -_a.y, -_a.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator *(float _d, Vector3 _a) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }

		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }

		public override bool Equals(object _other)
		{
			if (!(_other is Vector3))
				return false;
			Vector3 o = (Vector3)_other;
			return x.Equals(o.x) && y.Equals(o.y) && z.Equals(o.z);
		}

		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float _f)
		{
			return Math.Abs(_f);
		}

		public static float Clamp01(float _value)
		{
			return _value < 0f ? 0f : (_value > 1f ? 1f : _value);
		}

		public static float Lerp(float _a, float _b, float _t)
		{
			return _a + (_b - _a) * Clamp01(_t);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random();

		public static void InitState(int _seed)
		{
			mRandom = new System.Random(_seed);
		}

		// int: max exclusive; float: max inclusive.
		public static int Range(int _min, int _max)
		{
			return _max <= _min ? _min : mRandom.Next(_min, _max);
		}

		public static float Range(float _min, float _max)
		{
			return _min + (float)mRandom.NextDouble() * (_max - _min);
		}

		[Obsolete("Use Random.Range instead")]
		public static int RandomRange(int _min, int _max)
		{
			return Range(_min, _max);
		}

		[Obsolete("Use Random.Range instead")]
		public static float RandomRange(float _min, float _max)
		{
			return Range(_min, _max);
		}
	}
}
