using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's commands, as the engine would pass them on: taps to colliders, presses to the
/// methods that UI buttons are wired to, frames of game time, and what the screen shows.
/// </summary>
public static class Commands
{
	public static void start()
	{
		Scenes.register();
		SceneManager.LoadScene("HomeScene");
		// LoadScene only queues the load, so this frame builds HomeScene and runs Start on its
		// objects.
		Engine.runFrame();
	}

	/// <summary>
	/// Runs one command line, then one frame, so that what it loaded has started.
	/// </summary>
	public static void run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line returns without running a frame.
		if (words.Length == 0)
		{
			return;
		}
		// tap needs exactly one integer, so "tap x" falls through to the usage line.
		if (words[0] == "tap" && words.Length == 2 && int.TryParse(words[1], out int eventNo))
		{
			tap(eventNo);
		}
		else if (words[0] == "press" && words.Length >= 2)
		{
			press(words[1], words.Length > 2 ? words[2] : null);
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			Engine.run(seconds);
		}
		else if (words[0] == "show")
		{
			show();
		}
		else
		{
			Console.WriteLine("commands: tap N, press Type.method [object], wait S, show");
			// A malformed command runs no frame.
			return;
		}
		Engine.runFrame();
	}

	private static IEnumerable<GameObject> inView()
	{
		return Engine.objects.Where(obj => obj.activeSelf);
	}

	private static void tap(int eventNo)
	{
		// If no active object carries the number, or Engine.tap refuses it (destroyed, inactive,
		// or no enabled BoxCollider2D), the message prints; a refused tap still runs its frame.
		GameObject target = inView().LastOrDefault(obj => obj.GetComponent<EventSpriteCommon>()?.myEventNo == eventNo);
		if (target == null || !Engine.tap(target))
		{
			Console.WriteLine("tap " + eventNo + ": nothing takes it");
		}
	}

	private static void press(string button, string argument)
	{
		string[] names = button.Split('.');
		// For "HomeCommon.onBtn2", names is ["HomeCommon", "onBtn2"], and the component comes from
		// the first active object that has that class.
		Component component = inView().Select(obj => obj.GetComponent(names[0])).FirstOrDefault(c => c != null);
		// A button without exactly one dot leaves method null, so the press is refused.
		MethodInfo method = names.Length == 2 ? component?.GetType().GetMethod(names[1]) : null;
		// With no argument, the button object is looked up in Scenes.buttons under the full
		// "Type.method" text; with one, it is the first active object with that name.
		GameObject wired = argument == null ? Scenes.buttons.GetValueOrDefault(button) : inView().FirstOrDefault(obj => obj.name == argument);
		// A registered button must be active. An unregistered button with no argument counts as
		// shown, while a named argument that matched nothing counts as hidden.
		bool hidden = wired == null ? argument != null : !inView().Contains(wired);
		if (method == null || hidden)
		{
			Console.WriteLine("press " + button + ": no such button in view");
			return;
		}
		try
		{
			// The object is passed only to a method that takes a parameter.
			method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { wired });
		}
		catch (TargetInvocationException e)
		{
			// Rethrows the script's own exception with its stack, not the reflection wrapper.
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>
	/// The loaded scenes, each live active object that has a sprite, image or text, and the music.
	/// </summary>
	private static void show()
	{
		Console.WriteLine("scenes: " + string.Join(", ", Engine.scenes));
		foreach (GameObject obj in inView())
		{
			SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
			Image image = obj.GetComponent<Image>();
			Text text = obj.GetComponent<Text>();
			Animator anim = obj.GetComponent<Animator>();
			BoxCollider2D collider = obj.GetComponent<BoxCollider2D>();
			List<string> parts = new List<string>();
			if (renderer != null || image != null)
			{
				Sprite sprite = renderer != null ? renderer.sprite : image.sprite;
				float alpha = renderer != null ? renderer.color.a : image.color.a;
				// An animated sprite counts as hidden when NowAct is 0, whatever its alpha;
				// otherwise alpha 0 hides it, and alpha below 1 shows it as "dim".
				bool hidden = renderer != null && anim != null ? anim.GetInteger("NowAct") == 0 : alpha == 0;
				parts.Add("sprite " + (sprite == null ? "none" : sprite.name));
				parts.Add(hidden ? "hidden" : alpha < 1 ? "dim" : "shown");
			}
			if (collider != null)
			{
				parts.Add(collider.enabled ? "clickable" : "not clickable");
			}
			if (renderer != null && anim != null)
			{
				parts.Add("NowAct " + anim.GetInteger("NowAct"));
			}
			if (text != null)
			{
				parts.Add("text \"" + text.text + "\"");
			}
			// Objects with none of these components are left out.
			if (parts.Count > 0)
			{
				Console.WriteLine("  " + obj.name + ": " + string.Join(", ", parts));
			}
		}
		// Searches every live object, active or not, and prints the volume with two decimals, e.g.
		// 0.50.
		IEnumerable<string> music = Engine.objects.SelectMany(obj => obj.GetComponents<AudioSource>())
			.Where(source => source.isPlaying && source.loop)
			.Select(source => source.clip.name + " " + source.volume.ToString("0.00", CultureInfo.InvariantCulture));
		Console.WriteLine("music: " + (music.Any() ? string.Join(", ", music) : "none"));
	}
}
