// Stand-in for the Unity engine (UnityEngine): plain components and assets that only keep their values (camera, audio, textures, meshes, renderers, particles, animation, GUIText, NavMeshAgent, WWW).
namespace UnityEngine {
	public class Camera : Behaviour {
		const float FieldOfView = 60f;
		// The enabled camera on an active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		// Pixels per world unit at distance 1 of a perspective view with a 60 degree vertical field of view.
		static float Focal { get { return Screen.height / 2f / (float)System.Math.Tan(FieldOfView / 2f * Mathf.Deg2Rad); } }
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + p.x * Focal / p.z, Screen.height / 2f + p.y * Focal / p.z, p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 p = new Vector3((position.x - Screen.width / 2f) * position.z / Focal, (position.y - Screen.height / 2f) * position.z / Focal, position.z);
			return transform.position + transform.rotation * p;
		}
	}

	// Its length in seconds is the host's to set (0 by default).
	public class AudioClip : Object {
		public float length { get; set; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		// A new object "One shot audio" there plays the clip and is destroyed when the clip ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AudioListener : Behaviour { }

	public enum TextureFormat { RGB24 = 3 }

	public class Texture : Object {
		public int width { get; set; }
		public int height { get; set; }
	}

	// A blank placeholder: pixels are not kept.
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class Material : Object {
		public Color color { get; set; } = Color.white;
	}

	public static class RenderSettings {
		public static Material skybox { get; set; }
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material[] materials { get; set; } = new Material[0];
		public Material material {
			get { if (materials.Length == 0) materials = new Material[] { new Material() }; return materials[0]; }
			set { materials = new Material[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component {
		public Mesh mesh { get; set; }
	}

	// One submesh: its triangles.
	public class Mesh : Object {
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public int subMeshCount { get { return 1; } }
		public int[] GetTriangles(int submesh) { return triangles; }
	}

	public class ParticleSystem : Component {
		public float emissionRate { get; set; } = 10f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component {
		public bool emit { get; set; } = true;
	}

	public class Animation : Behaviour {
		public bool Play(string animation) { return true; }
	}

	public class GUIText : Behaviour {
		public string text { get; set; }
	}

	// No path finding: the agent keeps its destination.
	public class NavMeshAgent : Behaviour {
		public Vector3 destination { get; set; }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}

	// Makes no network request: done at once, with an error and no texture.
	public class WWW {
		public string error { get; private set; }
		public Texture2D texture { get { return null; } }
		public WWW(string url) { error = "No network in the engine stand-in: " + url; }
	}
}
