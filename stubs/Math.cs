// Stand-in for the Unity engine, not Unity itself: vector and rotation maths in Unity's conventions
// (left-handed, degrees, Euler applied z, then x, then y), random numbers, rays and debug lines.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public float magnitude => (float)Math.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();
	internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 ClampMagnitude(Vector3 v, float maxLength) => v.magnitude > maxLength ? v.normalized * maxLength : v;
	public static Vector3 Reflect(Vector3 direction, Vector3 normal) => direction - normal * (2 * Dot(direction, normal));
	public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion {
	public float x, y, z, w;

	internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
	private static Quaternion AngleAxis(float degrees, Vector3 axis) {
		double half = degrees * Math.PI / 360;
		Vector3 v = axis * (float)Math.Sin(half);
		return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
	}
	public static Quaternion Euler(float x, float y, float z) =>
		AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
	private static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
	public Vector3 eulerAngles => new Vector3(
		Degrees(Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
		Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
		Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
	public static Quaternion LookRotation(Vector3 forward) => forward.magnitude < 1e-5f ? identity :
		Euler(-Degrees(Math.Asin(forward.y / forward.magnitude)), Degrees(Math.Atan2(forward.x, forward.z)), 0);
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0, 1);
		float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = cos < 0 ? -1 : 1;
		double angle = Math.Acos(Math.Min(cos * sign, 1)), sin = Math.Sin(angle);
		float wa = sin < 1e-4 ? 1 - t : (float)(Math.Sin((1 - t) * angle) / sin);
		float wb = (sin < 1e-4 ? t : (float)(Math.Sin(t * angle) / sin)) * sign;
		return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
	}
}

public static class Random {
	/// <summary>
	/// Seeded with 0, and reseeded by Engine.Clear, so runs draw the same numbers, unlike Unity,
	/// which seeds differently each run.
	/// </summary>
	internal static System.Random generator = new System.Random(0);
	// The upper bound is left out, as in Unity's integer Range.
	public static int Range(int min, int max) => min < max ? generator.Next(min, max) : min;
}

public struct RaycastHit {
	public Vector3 point, normal;
}

public static class Physics {
	// Hits the nearest CapsuleCollider, taken as a sphere of its radius, that the ray enters from outside.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
		hit = new RaycastHit();
		Vector3 d = direction.normalized;
		float nearest = float.MaxValue;
		foreach (GameObject o in Engine.objects) {
			CapsuleCollider c = o.GetComponent<CapsuleCollider>();
			if (!c || !o.activeInHierarchy) continue;
			Vector3 m = origin - o.transform.position;
			float b = Vector3.Dot(m, d), outside = Vector3.Dot(m, m) - c.radius * c.radius;
			if (outside <= 0 || b > 0 || b * b < outside) continue;
			float distance = -b - (float)Math.Sqrt(b * b - outside);
			if (distance < nearest) {
				nearest = distance;
				hit.point = origin + d * distance;
				hit.normal = (hit.point - o.transform.position).normalized;
			}
		}
		return nearest < float.MaxValue;
	}
}

public struct Color {
	/// <summary>
	/// Both colours are all zero and equal here, unlike Unity, where red and green hold their own
	/// values.
	/// </summary>
	public static readonly Color red = new Color(), green = new Color();
}

// Nothing is drawn: there is no renderer here.
public static class Debug {
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
}
}
