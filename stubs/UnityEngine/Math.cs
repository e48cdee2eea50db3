// Stand-in for the Unity engine's math types (not the engine's code): written from the calls in src/,
// only the members the game uses, plus Matrix4x4.MultiplyPoint3x4 for the GUI and Random.InitState for tests.
// Unity conventions: left-handed, degrees, Euler order z then x then y (Ry * Rx * Rz).
using System;
using System.Globalization;

namespace UnityEngine;

/// <summary>
/// Computes the vector, rotation, matrix, geometry, colour and random-number results the game asks
/// for in plain managed code, with no engine behind it.
/// </summary>
public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public float magnitude => MathF.Sqrt(x * x + y * y);

	public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

	public static float Angle(Vector2 from, Vector2 to)
	{
		float d = MathF.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
		if (d < 1e-15f) return 0f;
		float c = Math.Clamp((from.x * to.x + from.y * to.y) / d, -1f, 1f);
		return MathF.Acos(c) * (180f / MathF.PI);
	}

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public static bool operator ==(Vector2 a, Vector2 b) { float dx = a.x - b.x, dy = a.y - b.y; return dx * dx + dy * dy < 1e-10f; }
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

	public override bool Equals(object o) => o is Vector2 v && x.Equals(v.x) && y.Equals(v.y);
	public override int GetHashCode() => HashCode.Combine(x, y);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero => new Vector3(0f, 0f, 0f);
	public static Vector3 up => new Vector3(0f, 1f, 0f);
	public static Vector3 forward => new Vector3(0f, 0f, 1f);
	public static Vector3 back => new Vector3(0f, 0f, -1f);

	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => Normalize(this);

	/// <summary>
	/// Dot is internal in this stub, unlike Unity, where Vector3.Dot is public.
	/// </summary>
	internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

	public static Vector3 Cross(Vector3 a, Vector3 b) =>
		new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

	public static Vector3 Normalize(Vector3 v)
	{
		float m = v.magnitude;
		return m > 1e-5f ? v / m : zero;
	}

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
	{
		Vector3 d = target - current;
		float sq = Dot(d, d);
		if (sq == 0f || (maxDistanceDelta >= 0f && sq <= maxDistanceDelta * maxDistanceDelta)) return target;
		return current + d / MathF.Sqrt(sq) * maxDistanceDelta;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return Dot(d, d) < 1e-10f; }
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

	public override bool Equals(object o) => o is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		Vector3 n = axis.normalized;
		double h = angle * Math.PI / 360.0, s = Math.Sin(h);
		return new Quaternion((float)(n.x * s), (float)(n.y * s), (float)(n.z * s), (float)Math.Cos(h));
	}

	public static Quaternion Euler(float x, float y, float z) =>
		AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);

	public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

	public Vector3 eulerAngles
	{
		get
		{
			// Rotation matrix of R = Ry * Rx * Rz has m12 = -sin x, m02/m22 = tan y, m10/m11 = tan z; x stays in -90..90.
			double qx = x, qy = y, qz = z, qw = w, n = qx * qx + qy * qy + qz * qz + qw * qw;
			double s = n > 0 ? 2.0 / n : 0;
			double m00 = 1 - s * (qy * qy + qz * qz), m02 = s * (qx * qz + qw * qy);
			double m10 = s * (qx * qy + qw * qz), m11 = 1 - s * (qx * qx + qz * qz), m12 = s * (qy * qz - qw * qx);
			double m20 = s * (qx * qz - qw * qy), m22 = 1 - s * (qx * qx + qy * qy);
			double cx = Math.Sqrt(m10 * m10 + m11 * m11), ex = Math.Atan2(-m12, cx), ey, ez;
			if (cx > 1e-9) { ey = Math.Atan2(m02, m22); ez = Math.Atan2(m10, m11); }
			else { ey = Math.Atan2(-m20, m00); ez = 0; } // x = +-90: only y - z or y + z is defined, z is taken as 0
			return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
		}
	}

	static float Wrap(double rad)
	{
		double d = rad * 180.0 / Math.PI % 360.0;
		if (d < 0) d += 360.0;
		float f = (float)d;
		return f >= 360f ? 0f : f;
	}

	public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

	public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
	{
		Vector3 f = forward.normalized;
		// A zero forward gives identity here with no console message, whereas Unity also logs that
		// the look rotation viewing vector is zero.
		if (f == Vector3.zero) return identity;
		Vector3 r = Vector3.Cross(upwards, f);
		if (r.magnitude < 1e-6f)
		{
			// Forward parallel to up: the shortest turn from +z onto forward.
			float d = f.z;
			if (d > 0.999999f) return identity;
			if (d < -0.999999f) return new Quaternion(0f, 1f, 0f, 0f);
			return AngleAxis(MathF.Acos(d) * (180f / MathF.PI), Vector3.Cross(Vector3.forward, f));
		}
		r = r.normalized;
		Vector3 u = Vector3.Cross(f, r);
		// Matrix columns are r, u, f.
		double m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
		double t = m00 + m11 + m22, qx, qy, qz, qw;
		if (t > 0)
		{
			double s = Math.Sqrt(t + 1) * 2;
			qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
		}
		else if (m00 > m11 && m00 > m22)
		{
			double s = Math.Sqrt(1 + m00 - m11 - m22) * 2;
			qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
		}
		else if (m11 > m22)
		{
			double s = Math.Sqrt(1 + m11 - m00 - m22) * 2;
			qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
		}
		else
		{
			double s = Math.Sqrt(1 + m22 - m00 - m11) * 2;
			qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
		}
		return new Quaternion((float)qx, (float)qy, (float)qz, (float)qw);
	}

	// Normalised lerp along the shorter arc; t is clamped to 0..1 as in the engine.
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
	{
		t = Math.Clamp(t, 0f, 1f);
		if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		float qx = a.x + (b.x - a.x) * t, qy = a.y + (b.y - a.y) * t, qz = a.z + (b.z - a.z) * t, qw = a.w + (b.w - a.w) * t;
		float n = MathF.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
		return n < 1e-6f ? identity : new Quaternion(qx / n, qy / n, qz / n, qw / n);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
		float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
		float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
		return new Vector3(
			(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
			(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
			(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
	}
}

public struct Matrix4x4
{
	// mRC: row R, column C.
	public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

	public static Matrix4x4 identity => new Matrix4x4 { m00 = 1f, m11 = 1f, m22 = 1f, m33 = 1f };

	public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
	{
		Vector3 c0 = q * new Vector3(s.x, 0f, 0f), c1 = q * new Vector3(0f, s.y, 0f), c2 = q * new Vector3(0f, 0f, s.z);
		return new Matrix4x4 {
			m00 = c0.x, m01 = c1.x, m02 = c2.x, m03 = pos.x,
			m10 = c0.y, m11 = c1.y, m12 = c2.y, m13 = pos.y,
			m20 = c0.z, m21 = c1.z, m22 = c2.z, m23 = pos.z,
			m33 = 1f };
	}

	public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(
		m00 * p.x + m01 * p.y + m02 * p.z + m03,
		m10 * p.x + m11 * p.y + m12 * p.z + m13,
		m20 * p.x + m21 * p.y + m22 * p.z + m23);
}

public struct Rect
{
	public float x { get; set; }
	public float y { get; set; }
	public float width { get; set; }
	public float height { get; set; }

	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public float xMin => x;
	public float yMin => y;
	public float xMax => x + width;
	public float yMax => y + height;
	public Vector2 center => new Vector2(x + width / 2f, y + height / 2f);

	public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
	public bool Contains(Vector3 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
}

public struct Bounds
{
	public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

	/// <summary>
	/// Center and extents are read-only in this stub, whereas Unity lets both be set.
	/// </summary>
	public Vector3 center { get; }
	public Vector3 extents { get; }
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;

	// Faces count as inside.
	public bool Contains(Vector3 p)
	{
		Vector3 lo = min, hi = max;
		return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
	}
}

public struct Ray
{
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

	/// <summary>
	/// Origin and direction are read-only in this stub, whereas Unity lets both be set.
	/// </summary>
	public Vector3 origin { get; }
	public Vector3 direction { get; }

	public Vector3 GetPoint(float distance) => origin + direction * distance;
}

public struct Plane
{
	/// <summary>
	/// The normal and distance are private in this stub; Unity exposes both as public, settable
	/// properties.
	/// </summary>
	Vector3 normal;
	float distance;

	public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

	// True when the ray hits the plane in front of its origin; enter is then the distance along the ray.
	public bool Raycast(Ray ray, out float enter)
	{
		float vdot = Vector3.Dot(ray.direction, normal);
		float ndot = -Vector3.Dot(ray.origin, normal) - distance;
		if (MathF.Abs(vdot) < 1e-6f) { enter = 0f; return false; }
		enter = ndot / vdot;
		return enter > 0f;
	}
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

	public static Color white => new Color(1f, 1f, 1f, 1f);
	public static Color red => new Color(1f, 0f, 0f, 1f);
	public static Color green => new Color(0f, 1f, 0f, 1f);
	public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f, 1f);
}

public static class Mathf
{
	public static float Abs(float f) => Math.Abs(f);
	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Random
{
	/// <summary>
	/// Numbers come from System.Random, so a seed passed to InitState gives a different sequence
	/// from the one Unity's own generator gives for that seed.
	/// </summary>
	static System.Random rng = new System.Random();

	public static void InitState(int seed) { rng = new System.Random(seed); }

	// min <= r < max; reversed bounds give max < r <= min; equal bounds give min.
	public static int Range(int min, int max)
	{
		if (min == max) return min;
		if (min < max) return (int)(min + rng.NextInt64((long)max - min));
		return (int)(min - rng.NextInt64((long)min - max));
	}

	// Both bounds included.
	public static float Range(float min, float max)
	{
		int k = rng.Next(0, (1 << 24) + 1);
		if (k == 1 << 24) return max;
		float r = min + (max - min) * (k / 16777216f);
		return min < max ? Math.Clamp(r, min, max) : Math.Clamp(r, max, min);
	}

	public static Vector2 insideUnitCircle
	{
		get
		{
			while (true)
			{
				float x = (float)(rng.NextDouble() * 2 - 1), y = (float)(rng.NextDouble() * 2 - 1);
				if (x * x + y * y <= 1f) return new Vector2(x, y);
			}
		}
	}
}
