// Stands in for the Unity engine: Quaternion, a rotation with Unity's conventions (left-handed, degrees, Euler Z then X then Y).
using System;

namespace UnityEngine;

/// <summary>
/// Unlike Unity's Quaternion, this struct has no == or != operator (Unity's compares by dot
/// product) and no ToString, so quaternions here can only be compared field by field through
/// Equals.
/// </summary>
public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
		float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
		float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
		return new Vector3(
			(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
			(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
			(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
	}

	public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized;
		double half = angle * Mathf.Deg2Rad * 0.5;
		float s = (float)Math.Sin(half);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
	}

	// Unity applies Z, then X, then Y.
	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	}

	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	public Vector3 eulerAngles {
		get {
			Quaternion q = Normalized(this);
			double m12 = 2.0 * (q.y * q.z - q.w * q.x);
			double sx = Math.Max(-1.0, Math.Min(1.0, -m12));
			double ex = Math.Asin(sx), ey, ez;
			if (Math.Abs(sx) < 0.99999) {
				ey = Math.Atan2(2.0 * (q.x * q.z + q.w * q.y), 1.0 - 2.0 * (q.x * q.x + q.y * q.y));
				ez = Math.Atan2(2.0 * (q.x * q.y + q.w * q.z), 1.0 - 2.0 * (q.x * q.x + q.z * q.z));
			}
			else {
				ey = Math.Atan2(-2.0 * (q.x * q.z - q.w * q.y), 1.0 - 2.0 * (q.y * q.y + q.z * q.z));
				ez = 0.0;
			}
			return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
		}
		set { this = Euler(value); }
	}

	static float Wrap(double radians) {
		double d = radians * (180.0 / Math.PI) % 360.0;
		if (d < 0) d += 360.0;
		float f = (float)d;
		return f >= 360f || f == 0f ? 0f : f;
	}

	static Quaternion Normalized(Quaternion q) {
		float m = (float)Math.Sqrt(Dot(q, q));
		if (m < Mathf.Epsilon) return identity;
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}

	public static Quaternion Inverse(Quaternion q) {
		float n = Dot(q, q);
		if (n < Mathf.Epsilon) return q;
		return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
	}

	/// <summary>
	/// Only the one-argument form exists here; Unity's LookRotation also takes an up vector, so
	/// calls that pass one don't compile against this struct.
	/// </summary>
	public static Quaternion LookRotation(Vector3 forward) {
		Vector3 f = forward.normalized;
		if (f.sqrMagnitude < 1e-10f) return identity;
		Vector3 r = Vector3.Cross(Vector3.up, f);
		if (r.sqrMagnitude < 1e-10f) r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f);
		r = r.normalized;
		Vector3 u = Vector3.Cross(f, r);
		return FromBasis(r, u, f);
	}

	// Rotation whose matrix has columns r, u, f.
	static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f) {
		float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
		float trace = m00 + m11 + m22;
		Quaternion q;
		if (trace > 0f) {
			float s = (float)Math.Sqrt(trace + 1f) * 2f;
			q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
		}
		else if (m00 > m11 && m00 > m22) {
			float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
			q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
		}
		else if (m11 > m22) {
			float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
			q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
		}
		else {
			float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
			q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
		}
		return Normalized(q);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		a = Normalized(a); b = Normalized(b);
		float cos = Dot(a, b);
		if (cos < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); cos = -cos; }
		float k0, k1;
		if (cos > 0.9995f) { k0 = 1f - t; k1 = t; }
		else {
			double angle = Math.Acos(cos), sin = Math.Sin(angle);
			k0 = (float)(Math.Sin((1 - t) * angle) / sin);
			k1 = (float)(Math.Sin(t * angle) / sin);
		}
		return Normalized(new Quaternion(a.x * k0 + b.x * k1, a.y * k0 + b.y * k1, a.z * k0 + b.z * k1, a.w * k0 + b.w * k1));
	}

	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		if (Dot(a, b) < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		return Normalized(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
	}
}
