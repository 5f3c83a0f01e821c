// The host's command reader: turns typed lines into frames, taps, touches and tilts, and shows the
// screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shell
{
	/// <summary>
	/// A wait is turned into whole frames of this length: 0.1 s is 3 frames.
	/// </summary>
	public const float FrameLength = 1f / 30f;

	/// <summary>Registers the scenes and loads the menu, as the player does at launch.</summary>
	public Shell()
	{
		Scenes.Register();
		SceneManager.LoadScene(Scenes.Menu);
		// A zero-length frame, so the menu load, which takes effect at the end of a frame, is
		// finished before the first command.
		Engine.Frame(0f);
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public string Run(string line)
	{
		// At most two parts: the command, then the rest unsplit, so a name given to click keeps
		// any spaces it has.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (command)
		{
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				// A wait under half a frame runs no frame at all. The loop also stops as soon as
				// the game quits.
				for (int frames = (int)Math.Round(seconds / FrameLength); frames > 0 && !Application.quitRequested; frames--)
					Engine.Frame(FrameLength);
				return "";
			case "click":
				return Click(argument);
			case "touch" when argument == "left" || argument == "right":
				// Quarter or three-quarter width at mid height: (270, 960) or (810, 960) on the
				// default 1080 x 1920 screen.
				Input.Press(new Vector2(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2f));
				return "";
			case "release":
				Input.Release();
				return "";
			case "tilt" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
				Input.acceleration = new Vector3(x, 0f, 0f);
				return "";
			case "show":
				return Show();
			default:
				return "Not a command: " + line.Trim() + " (wait S, click NAME, touch left|right, release, tilt X, show)\n";
		}
	}

	static string Click(string name)
	{
		GameObject shown = GameObject.Find(name);
		Button button = shown?.GetComponent<Button>();
		// A button that is not shown gives this message too, as the tests check.
		if (button == null)
			return "No button " + name + " is shown.\n";
		try
		{
			// A handler that throws is reported and the command goes on; listeners after it in the
			// same event are not run.
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			Engine.Report("click " + name, e);
		}
		return Application.quitRequested ? "The game has quit.\n" : "";
	}

	static string Show()
	{
		StringBuilder screen = new StringBuilder("Scene: " + Engine.sceneName + "\n");
		StringBuilder buttons = new StringBuilder();
		StringBuilder others = new StringBuilder();
		GameObject car = null;
		foreach (GameObject o in Engine.Objects)
		{
			// This check comes before the active test, so a crashed, inactive car still gets its
			// line.
			if (o.tag == "Player")
				car = o;
			if (!o.activeInHierarchy)
				continue;
			Text text = o.GetComponent<Text>();
			float alpha = text?.canvasRenderer.GetAlpha() ?? 1f;
			if (text != null)
				screen.Append("  \"" + text.text.Replace("\n", " ") + "\"" + (alpha < 1f ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:0.00})", alpha) : "") + "\n");
			if (o.GetComponent<Button>() != null)
				buttons.Append(" [" + o.name + "]");
			others.Append(Sight(o));
		}
		screen.Append("Buttons:" + buttons + "\n" + others);
		if (car != null)
			screen.Append(string.Format(CultureInfo.InvariantCulture, "Car x: {0:0.00}{1}\n", car.transform.position.x, car.activeSelf ? "" : " (crashed)"));
		return screen.ToString();
	}

	/// <summary>
	/// A line for an object with a sprite, raw image or animator (name, tag, place, alpha below 1,
	/// animator state and trigger), the road's texture and offset, or the light's intensity.
	/// </summary>
	static string Sight(GameObject o)
	{
		Renderer renderer = o.GetComponent<Renderer>();
		Light light = o.GetComponent<Light>();
		Animator animator = o.GetComponent<Animator>();
		float? alpha = (renderer as SpriteRenderer)?.color.a ?? o.GetComponent<RawImage>()?.color.a;
		// "(Clone)" is dropped so instances print under their prefab's name; the default tag is
		// left out.
		string line = "  " + o.name.Replace("(Clone)", "") + (o.tag == "Untagged" ? "" : " <" + o.tag + ">");
		if (light != null)
			return line + string.Format(CultureInfo.InvariantCulture, ": light {0:0.00}\n", light.intensity);
		// A renderer with neither a sprite colour nor a raw image, which here is the road, prints
		// its texture instead.
		if (alpha == null && renderer != null)
			return line + string.Format(CultureInfo.InvariantCulture, ": texture {0}, offset {1:0.00}\n", renderer.material.mainTexture?.name, renderer.material.mainTextureOffset.y);
		if (alpha == null && animator == null)
			return "";
		line += string.Format(CultureInfo.InvariantCulture, " at {0:0.00}, {1:0.00}", o.transform.position.x, o.transform.position.y);
		if (alpha < 1f)
			line += string.Format(CultureInfo.InvariantCulture, ", alpha {0:0.00}", alpha);
		if (animator?.state != null)
			line += ", state " + animator.state;
		if (animator?.lastTrigger != null)
			line += ", trigger " + animator.lastTrigger;
		return line + "\n";
	}
}
