// A plain stand-in for the engine: placeholder art, renderers, text and audio. Nothing is drawn or heard.
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Placeholder assets and renderers whose bounds come only from sprite size, transform scale or
	/// a text-length estimate.
	/// </summary>
	public class Material : Object { }

	public class Sprite : Object
	{
		public Bounds bounds;

		/// <summary>A placeholder of the given size in world units.</summary>
		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
		}
	}

	public class Font : Object
	{
		public Material material = new Material();
		public Font(string name) { this.name = name; }
	}

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class Renderer : Behaviour
	{
		public Material material;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds => sprite == null ? base.bounds : new Bounds(transform.position,
			new Vector3(sprite.bounds.size.x * transform.localScale.x, sprite.bounds.size.y * transform.localScale.y, 0));
	}

	/// <summary>Beside a TextMesh: a plain estimate of the text's size.</summary>
	public class MeshRenderer : Renderer
	{
		public override Bounds bounds
		{
			get
			{
				TextMesh text = GetComponent<TextMesh>();
				float height = text == null ? 0 : (text.fontSize > 0 ? text.fontSize : 13) * text.characterSize * 0.1f;
				return new Bounds(transform.position, new Vector3((text?.text.Length ?? 0) * height * 0.6f * transform.localScale.x, height * transform.localScale.y, 0));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioListener : Behaviour { }

	public static class Resources
	{
		/// <summary>The file Resources/NAME.xml beside the program, or null.</summary>
		public static T Load<T>(string path) where T : Object
		{
			// Unity loads any asset type from Resources; this stub reads only NAME.xml as a
			// TextAsset, so any other T gives null.
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}
}
