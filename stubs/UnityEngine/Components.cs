// The engine's stand-in (Unity is not here): cameras, renderers, sound, text and the named placeholders for art.
using System;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public bool enabled = true;

		// A clone gets its own material
		internal override void Reset()
		{
			base.Reset();
			material = new Material { color = material.color, mainTexture = material.mainTexture };
		}
	}

	// The speaker's stand-in: prints the clip's name
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Console.WriteLine("Clip: " + (clip == null ? "none" : clip.name));
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Light : Behaviour { }

	// A perspective camera (field of view 60) at its transform; screen pixels from the bottom left
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		static float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((d.x / (d.z * Tan * Aspect) + 1) * Screen.width / 2, (d.y / (d.z * Tan) + 1) * Screen.height / 2, d.z);
		}
	}
}
