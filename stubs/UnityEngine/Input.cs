// Stand-in for the game engine (UnityEngine), which can't be had here: the screen, clock, platform and
// input that the host sets, the GUI calls (buttons answer touches; nothing is drawn), and the debug
// lines and sounds, which do nothing without a renderer or a sound device.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time;
		public static readonly float deltaTime = 1f / 30f;
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		public static RuntimePlatform platform;
	}

	public enum KeyCode { LeftControl }

	/// <summary>
	/// A touch in screen pixels, origin bottom-left.
	/// </summary>
	public struct Touch
	{
		public Vector2 position;
		internal bool began;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? heldKey;

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKey(KeyCode key) => heldKey == key;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		/// <summary>
		/// The text that Label was last given, so that the host can show it.
		/// </summary>
		public static string labelText;

		/// <summary>
		/// True in the frame in which a touch inside position begins. GUI rects have their origin
		/// top-left.
		/// </summary>
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Array.Exists(Input.touches, t => t.began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labelText = text;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
