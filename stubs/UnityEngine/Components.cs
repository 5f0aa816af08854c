// Stand-in for the Unity engine's components and assets (not Unity), with only the members that
// the game's scripts use; a sound played is printed with its clip's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;

		public void Play() { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }

		/// <summary>
		/// A disabled source, one on an inactive object, or a muted listener plays nothing.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot != null && enabled && gameObject.activeInHierarchy && AudioListener.volume > 0)
				Console.WriteLine("sound " + oneShot.name);
		}

		public void Stop() { }

		/// <summary>
		/// As in Unity, a source that plays on awake starts its clip when it is enabled.
		/// </summary>
		protected override void OnEnabledChanged()
		{
			if (enabled && playOnAwake)
				Play();
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer { }

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The scene's first active camera.
		/// </summary>
		public static Camera main
		{
			get { return EngineHost.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}
}
