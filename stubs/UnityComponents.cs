// Stand-in for the game engine's built-in components that the scripts only set or read back:
// renderers, materials, meshes, lights, cameras (one plain screen mapping), particles, sound and
// animation (timed or recorded, nothing played), and the navigation agent (no navigation is built).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D (int width, int height) { } }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material (string contents) { name = contents; }
		public Material (Material source) { name = source.name; textures = new Dictionary<string, Texture>(source.textures); }
		public void SetTexture (string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture (string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[System.NonSerialized] Material instance;
		// As in the engine, reading material gives this renderer its own copy of the shared one.
		public Material material {
			get { if (instance == null && sharedMaterial != null) instance = new Material(sharedMaterial); return instance; }
			set { instance = sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition (int index) { return positions[index]; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
	}
	public class MeshFilter : Component
	{
		Mesh m;
		public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
	}

	public class Light : Behaviour { }

	// An orthographic mapping, 100 pixels to the unit, centred on the camera and looking along its forward.
	public class Camera : Behaviour
	{
		const float unitsPerPixel = 0.01f;
		public float far = 1000f;
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return transform.position + transform.right * ((p.x - Screen.width / 2f) * unitsPerPixel)
				+ transform.up * ((p.y - Screen.height / 2f) * unitsPerPixel) + transform.forward * p.z;
		}
		public Vector3 ViewportToWorldPoint (Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public Ray ScreenPointToRay (Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
		public Vector3 WorldToScreenPoint (Vector3 w) {
			Vector3 d = w - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) / unitsPerPixel + Screen.width / 2f,
				Vector3.Dot(d, transform.up) / unitsPerPixel + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
	}

	// Plays for its duration from when its object comes to life.
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		float end;
		public bool isPlaying { get { return Time.time < end; } }
		internal override void OnLive () { end = Time.time + duration; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}
	public class AudioSource : Behaviour
	{
		float end;
		public int shots;
		public bool isPlaying { get { return Time.time < end; } }
		public void PlayOneShot (AudioClip clip) { shots++; if (clip != null) end = Mathf.Max(end, Time.time + clip.length); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public int playing;
		public static int StringToHash (string name) { int h = 17; foreach (char c in name) h = h * 31 + c; return h; }
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool b; return bools.TryGetValue(name, out b) && b; }
		public void Play (int stateNameHash) { playing = stateNameHash; }
	}
	public class Animation : Behaviour
	{
		string playing;
		public bool Play (string animation) { playing = animation; return true; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float stoppingDistance, remainingDistance;
		public bool pathPending, hasPath, stopped;
		public Vector3 velocity;
		public void Stop () { stopped = true; velocity = Vector3.zero; }
	}
}
