// Stand-in for the Unity engine: plain physics, animation, rendering and sound components, and plain
// assets. Nothing draws or sounds; each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Its position is the transform's; each physics step moves it by its velocity, with gravity while useGravity. The ground is the plane y = 0.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		internal void Step(float dt)
		{
			if (useGravity)
				velocity.y -= 9.81f * dt;
			Vector3 next = position + velocity * dt;
			if (next.y < 0 && position.y >= 0)
			{
				next.y = 0;
				velocity.y = 0;
			}
			position = next;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>Holds parameters; the host sets the root motion (deltaPosition) that the playing clip gives.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool applyRootMotion;
		public Avatar avatar;
		public Quaternion rootRotation = Quaternion.identity;
		public Vector3 deltaPosition;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = enabled; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = enabled; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class TerrainData : Object
	{
		public Vector3 size;
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;

		public void SetNeighbors(Terrain left, Terrain top, Terrain right, Terrain bottom) { }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Shader : Object { }
	public class Font : Object { }
	public class GUISkin : ScriptableObject { }
	public class AudioClip : Object { }
	public class Avatar : Object { }
}
