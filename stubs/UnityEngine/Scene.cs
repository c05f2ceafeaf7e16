// Stand-in of the Unity engine (not Unity itself): cameras, layers, raycasts, renderers, particles.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		/// <summary>The project's layers, by index.</summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NGUI", "TeXie", "talkRangerLayer", "listhenLayer", "Guider" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public class Camera : Behaviour
	{
		float _aspect = -1;
		public int cullingMask = -1;
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public float aspect { get { return _aspect > 0 ? _aspect : (float)Screen.width / Screen.height; } set { _aspect = value; } }

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// Half extents of the view at depth 1 (perspective) or at any depth (orthographic).
		Vector3 Half(float z)
		{
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * z;
			return new Vector3(h * aspect, h, 1);
		}
		/// <summary>
		/// Screen coordinates here always span the full Screen size; Unity maps them through the
		/// camera's pixel rectangle, which can be smaller.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector3 h = Half(l.z);
			return new Vector3((l.x / h.x + 1) / 2 * Screen.width, (l.y / h.y + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 h = Half(position.z);
			Vector3 l = new Vector3((position.x / Screen.width * 2 - 1) * h.x, (position.y / Screen.height * 2 - 1) * h.y, position.z);
			return transform.position + transform.rotation * l;
		}
	}

	public class Rigidbody : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
		public Rigidbody attachedRigidbody
		{
			get {
				Rigidbody body = null;
				for (Transform t = transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
				return body;
			}
		}
	}

	/// <summary>An axis-aligned box: rotation is not taken into account.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of an active object on a layer in the mask.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (BoxCollider b in Host.objects.ToArray().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled)) {
				Vector3 c = b.transform.position + b.center, s = Vector3.Scale(b.size, b.transform.lossyScale) / 2;
				// Because near starts at 0, a ray whose origin lies inside a box counts as a hit
				// at distance 0; Unity's Raycast does not report colliders that the ray starts
				// inside.
				float near = 0, far = best;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, half = { Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z) };
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Math.Abs(dir[i]) < 1e-8f) { if (Math.Abs(o[i]) > half[i]) near = far + 1; continue; }
					float t1 = (-half[i] - o[i]) / dir[i], t2 = (half[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = b, point = origin + d * near, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class ParticleSystemRenderer : Renderer
	{
		public float lengthScale = 2f, velocityScale;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f, playbackSpeed = 1f, time;
		/// <summary>Moves the effect on by t seconds (from 0 when restart), children too when asked.</summary>
		public void Simulate(float t, bool withChildren, bool restart)
		{
			// Only the time field moves here; Unity's Simulate also advances the particles
			// themselves.
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
				p.time = (restart ? 0 : p.time) + t;
		}
	}
}
