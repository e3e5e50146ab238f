// Stand-in for Unity's built-in components and assets: colliders, rigidbody, camera, audio,
// textures, materials and the legacy particle emitter. Nothing is drawn or heard: what a player
// would see or hear is printed as one line. Not Unity itself.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		bool gravity;

		/// <summary>Printed when it changes: the body starts or stops falling.</summary>
		public bool useGravity {
			get { return gravity; }
			set {
				if (gravity != value) Engine.Print ("[physics] " + name + (value ? " falls" : " stops falling"));
				gravity = value;
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera c = go.GetComponent<Camera> ();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>For an orthographic camera looking down z.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 local = position - transform.position;
			return new Vector3 (rect.x * Screen.width + (local.x / halfWidth + 1f) / 2f * pixelWidth,
			                    rect.y * Screen.height + (local.y / halfHeight + 1f) / 2f * pixelHeight, local.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
			if (clip != null) Report ("plays", clip);
		}

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) { Report ("one shot", clip); }

		void Report (string what, AudioClip sound)
		{
			Engine.Print ("[sound] " + name + " " + what + ": " + sound.name + (mute || AudioListener.volume == 0f ? " (silent)" : ""));
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object { }

	public class ParticleEmitter : Component
	{
		bool emitting;

		/// <summary>Printed when it changes.</summary>
		public bool emit {
			get { return emitting; }
			set {
				if (emitting != value) Engine.Print ("[particles] " + name + (value ? " on" : " off"));
				emitting = value;
			}
		}

		public void Emit () { Engine.Print ("[particles] " + name + " burst"); }
	}

	public class ParticleRenderer : Component
	{
		public Material material;
	}
}
