// Stand-in for UnityEngine's value types, assets, renderers and platform classes, with the members
// that the game's scripts use. Nothing is drawn: renderers only keep what they are given.
using System;
using System.Globalization;
using System.Net;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		/// <summary>
		/// Japanese when the machine's UI culture is Japanese, else English.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	/// <summary>
	/// The host gives a tap for one frame (Engine.tap): the button is down in that frame only.
	/// </summary>
	public static class Input
	{
		internal static bool down;
		internal static Vector2 position;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static Vector2 mousePosition
		{
			get { return position; }
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// Screen and world share one plane here, so the point comes back unchanged.
		/// </summary>
		public Vector2 ScreenToWorldPoint(Vector2 position)
		{
			return position;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder { get; set; }

		public Color color { get; set; } = new Color(1f, 1f, 1f);

		public Sprite sprite { get; set; }
	}

	public class BoxCollider2D : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// No particles are drawn, so there is nothing to stop.
		/// </summary>
		public void Stop()
		{
		}
	}
}
