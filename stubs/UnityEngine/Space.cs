// Stands in for the Unity engine (not Unity's code): vectors, rotations and the transform hierarchy,
// only as far as the scripts in src/ call them. System.Numerics does the rotation arithmetic.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		internal N.Vector3 Numeric => new N.Vector3(x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion {
		internal N.Quaternion value;
		internal Quaternion (N.Quaternion value) { this.value = value; }

		/// <summary>The rotation whose forward (+Z) points along the direction, with no roll.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			double length = forward.magnitude;
			// A zero vector gives NaN here, where Unity logs a message and returns the identity.
			return Euler(-System.Math.Asin(forward.y / length), System.Math.Atan2(forward.x, forward.z), 0);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			double degrees = 2 * System.Math.Acos(System.Math.Min(1, System.Math.Abs(N.Quaternion.Dot(from.value, to.value)))) * 180 / System.Math.PI;
			if (degrees <= maxDegreesDelta) return to;
			return new Quaternion(N.Quaternion.Slerp(from.value, to.value, (float)(maxDegreesDelta / degrees)));
		}

		/// <summary>Unity's order: roll about Z, then pitch about X, then yaw about Y (radians here).</summary>
		internal static Quaternion Euler (double pitch, double yaw, double roll) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll((float)yaw, (float)pitch, (float)roll));
		internal static Quaternion Euler (Vector3 degrees) => Euler(degrees.x * Mathf.Deg2Rad, degrees.y * Mathf.Deg2Rad, degrees.z * Mathf.Deg2Rad);
		internal Vector3 Rotate (Vector3 v) => Vector3.From(N.Vector3.Transform(v.Numeric, value));
	}

	/// <summary>Only gizmos take colours, and nothing is drawn.</summary>
	public struct Color {
		/// <summary>
		/// Never assigned, so all three hold the same default value, unlike Unity's distinct
		/// colours.
		/// </summary>
		public static Color yellow, green, cyan;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(System.Math.PI / 180);
		public static float Sin (float f) => (float)System.Math.Sin(f);
		public static float Cos (float f) => (float)System.Math.Cos(f);
		public static float Max (float a, float b) => System.Math.Max(a, b);
	}

	/// <summary>Position and rotation kept relative to the parent, so children follow it.</summary>
	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Quaternion localRotation = new Quaternion(N.Quaternion.Identity);
		public Vector3 localPosition;

		/// <summary>
		/// No scale is kept: the world position is the parent's position plus its rotated local
		/// position, where Unity also applies the parents' scale.
		/// </summary>
		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation.Rotate(localPosition);
			set => localPosition = parentTransform == null ? value : new Quaternion(N.Quaternion.Inverse(parentTransform.rotation.value)).Rotate(value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : new Quaternion(parentTransform.rotation.value * localRotation.value);
			set => localRotation = parentTransform == null ? value : new Quaternion(N.Quaternion.Inverse(parentTransform.rotation.value) * value.value);
		}

		/// <summary>
		/// Set-only here; Unity's eulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 right => rotation.Rotate(Vector3.right);
		public Vector3 up => rotation.Rotate(Vector3.up);
		public Vector3 forward => rotation.Rotate(Vector3.forward);

		public void Translate (float x, float y, float z) => position += rotation.Rotate(new Vector3(x, y, z));
		public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = new Quaternion(localRotation.value * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle)).value);
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
