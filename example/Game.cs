// The start: does the engine's part for the setup screen. It builds the scene as the engine would
// load it, runs its frames and relays button clicks given as arguments (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
	public static void Main(string[] args)
	{
		Selectscript select = Build();
		Console.WriteLine(Show(select));
		foreach (string arg in args)
		{
			Apply(arg);
			Console.WriteLine("> " + arg);
			Console.WriteLine(Show(select));
		}
		// As the engine does on quit, so the next start restores the choices.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Empties the scene, builds the setup screen with every public field of Selectscript wired,
	/// and runs the first frame.
	/// </summary>
	public static Selectscript Build()
	{
		PlayerLoop.Clear();
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);
		Selectscript s = new GameObject("Setup").AddComponent<Selectscript>();
		s.bowaudio = Add<AudioSource>("bowaudio");
		s.arrowaudio = Add<AudioSource>("arrowaudio");
		s.musicaudio = Add<AudioSource>("musicaudio");
		s.soundon = Art("soundon");
		s.soundcut = Art("soundcut");
		s.musicon = Art("musicon");
		s.musiccut = Art("musiccut");
		s.targetsprites = Arts("target");
		s.bow = Arts("bow");
		s.arrow = Arts("arrow");
		s.arrowhead = Arts("arrowhead");
		s.soundbutton = Add<Image>("soundbutton").gameObject.AddComponent<Button>();
		s.musicbutton = Add<Image>("musicbutton").gameObject.AddComponent<Button>();
		s.Left = Add<Button>("Left");
		s.Right = Add<Button>("Right");
		s.bowLeft = Add<Button>("bowLeft");
		s.bowright = Add<Button>("bowright");
		s.Splashimage = new GameObject("Splashimage");
		s.selectglow = Add<Image>("selectglow").gameObject;
		s.selectglowbow = Add<Image>("selectglowbow").gameObject;
		s.MainTarget = Add<SpriteRenderer>("MainTarget").gameObject;
		s.MainBow = Add<SpriteRenderer>("MainBow").gameObject;
		s.MianArrow = Add<SpriteRenderer>("MianArrow").gameObject;
		s.MianArrowHead = Add<SpriteRenderer>("MianArrowHead").gameObject;
		s.OptionScreen = Hidden("OptionScreen");
		s.TargetScreen = Hidden("TargetScreen");
		s.BowArrowScreen = Hidden("BowArrowScreen");
		s.targetselectbuttons = Buttons("targetselect");
		s.bowarrowselectbuttons = Buttons("bowarrowselect");
		new GameObject("GooglePlay").AddComponent<GooglePlay_script>();
		new GameObject("Rate").AddComponent<Rate>();
		PlayerLoop.Frame();
		return s;
	}

	static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
	static Sprite Art(string name) => new Sprite { name = name };
	static Sprite[] Arts(string name) => FiveOf(i => Art(name + i));
	static GameObject[] Buttons(string name) => FiveOf(i => new GameObject(name + i));
	static T[] FiveOf<T>(Func<int, T> make) => Enumerable.Range(1, 5).Select(make).ToArray();

	static GameObject Hidden(string name)
	{
		GameObject screen = new GameObject(name);
		screen.SetActive(false);
		return screen;
	}

	/// <summary>
	/// "wait:S" runs S seconds of frames; "rise:P,D,V" makes a rising score text as the game's
	/// prefab would be made and sets it up; "Type.Method" or "Type.Method:N" clicks a handler.
	/// </summary>
	public static void Apply(string arg)
	{
		string[] parts = arg.Split(':');
		if (parts[0] == "wait")
		{
			PlayerLoop.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
		}
		else if (parts[0] == "rise")
		{
			float[] p = parts[1].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			GameObject text = new GameObject("RisingText");
			text.AddComponent<Renderer>();
			text.AddComponent<RisingText>().setup((int)p[0], p[1], p[2]);
		}
		else
		{
			string[] call = parts[0].Split('.');
			MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().First(b => b.GetType().Name == call[0]);
			object[] number = parts.Length > 1 ? new object[] { int.Parse(parts[1]) } : null;
			target.GetType().GetMethod(call[1]).Invoke(target, number);
		}
	}

	/// <summary>
	/// What the player sees, in a few lines.
	/// </summary>
	public static string Show(Selectscript s)
	{
		string screen = $"splash {Shown(s.Splashimage)}, options {Shown(s.OptionScreen)}, targets {Shown(s.TargetScreen)}, bows and arrows {Shown(s.BowArrowScreen)}\n"
			+ $"target {SpriteOf(s.MainTarget)}, select button {Which(s.targetselectbuttons)}, glow {Alpha(s.selectglow)}, Left {Enabled(s.Left)}, Right {Enabled(s.Right)}\n"
			+ $"bow {SpriteOf(s.MainBow)}, arrow {SpriteOf(s.MianArrow)}, arrowhead {SpriteOf(s.MianArrowHead)}, select button {Which(s.bowarrowselectbuttons)}, glow {Alpha(s.selectglowbow)}, bowLeft {Enabled(s.bowLeft)}, bowright {Enabled(s.bowright)}\n"
			+ $"sound {s.soundbutton.GetComponent<Image>().sprite?.name}, music {s.musicbutton.GetComponent<Image>().sprite?.name}, muted: bow {s.bowaudio.mute}, arrow {s.arrowaudio.mute}, music {s.musicaudio.mute}\n"
			+ $"signed in {Social.localUser.authenticated}";
		foreach (RisingText text in Object.FindObjectsOfType<RisingText>())
		{
			screen += FormattableString.Invariant($"\nrising text {text.GetComponent<TextMesh>().text} at height {text.transform.position.y:0.00}, alpha {text.GetComponent<Renderer>().material.color.a:0.00}");
		}
		return screen;
	}

	static string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
	static string SpriteOf(GameObject g) => g.GetComponent<SpriteRenderer>().sprite?.name;
	static string Which(GameObject[] buttons) => string.Join(" ", Enumerable.Range(1, buttons.Length).Where(i => buttons[i - 1].activeSelf));
	static string Alpha(GameObject glow) => glow.GetComponent<Image>().color.a.ToString("0.##", CultureInfo.InvariantCulture);
	static string Enabled(Button button) => button.interactable ? "enabled" : "disabled";
}
