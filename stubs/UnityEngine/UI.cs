// Stand-in for Unity's engine: UI graphics, buttons, events and scene loading. Nothing is drawn;
// the host reads the values.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class CanvasRenderer
	{
		float alpha = 1f;

		public void SetAlpha(float value)
		{
			alpha = value;
		}

		public float GetAlpha() => alpha;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners)
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		internal class Tween
		{
			public float from, to, duration, elapsed;
			public bool unscaled;
		}

		internal static readonly Dictionary<Graphic, Tween> fades = new Dictionary<Graphic, Tween>();

		public Color color = Color.white;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

		/// <summary>Brings the canvasRenderer's alpha to the target, at once or over the duration.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fades.Remove(this);
			if (duration <= 0f)
				canvasRenderer.SetAlpha(alpha);
			else
				fades[this] = new Tween { from = canvasRenderer.GetAlpha(), to = alpha, duration = duration, unscaled = ignoreTimeScale };
		}

		/// <summary>
		/// Tweens advance only when the host calls Fade, where Unity runs CrossFadeAlpha by itself
		/// each frame.
		/// </summary>
		internal static void Fade()
		{
			foreach (KeyValuePair<Graphic, Tween> pair in new List<KeyValuePair<Graphic, Tween>>(fades))
			{
				Tween t = pair.Value;
				t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
				float done = Mathf.Clamp(t.elapsed / t.duration, 0f, 1f);
				pair.Key.canvasRenderer.SetAlpha(t.from + (t.to - t.from) * done);
				if (done >= 1f)
					fades.Remove(pair.Key);
			}
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class RawImage : Graphic
	{
	}

	public class Button : Component
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}
	}
}
