// Stand-in for the game engine's host loop, which can't be had here: the host clears the scene, then
// runs frames with its input. A frame calls Start once for each new script, then Update, advances the
// animations, runs the due Invokes and Destroys, and calls OnGUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();

		public static void Clear()
		{
			GameObject.all.Clear();
			invokes.Clear();
			destroys.Clear();
			Time.time = 0f;
			Application.platform = RuntimePlatform.Android;
		}

		/// <summary>
		/// Runs frames for that many seconds, at least one, while holding the touch (begun in the first
		/// of them) and Left Control if asked.
		/// </summary>
		public static void Run(float seconds, Vector2? touch, bool leftControl)
		{
			for (int frame = 0; frame < Math.Max(1, (int) Math.Round(seconds / Time.deltaTime)); frame++)
			{
				Input.touches = touch == null ? new Touch[0] : new[] { new Touch { position = touch.Value, began = frame == 0 } };
				Input.heldKey = leftControl ? KeyCode.LeftControl : null;
				Frame();
			}
		}

		private static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			Scripts().ForEach(s => Call(s, "Update"));
			GameObject.all.ForEach(g => g.animation?.Advance());
			foreach (var invoke in invokes.Where(i => Due(i.due)).ToList())
			{
				invokes.Remove(invoke);
				Call(invoke.script, invoke.method);
			}
			foreach (var destroy in destroys.Where(d => Due(d.due)).ToList())
			{
				destroys.Remove(destroy);
				GameObject.all.Remove(destroy.obj);
			}
			Scripts().ForEach(s => Call(s, "OnGUI"));
		}

		private static bool Due(float due) => Time.time >= due - 0.001f;

		private static List<MonoBehaviour> Scripts()
		{
			return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		private static void Call(MonoBehaviour script, string method)
		{
			script.GetType().GetMethod(method)?.Invoke(script, null);
		}
	}
}
