/*
 * Drives the setup screen that Game.Build makes through the simulated player loop and checks what
 * Game.Show, PlayerPrefs and the console report afterwards. Handlers are called directly on
 * Selectscript, through GooglePlay_script.GetInstance, or by name through Game.Apply. Game time
 * only moves forward when a test runs frames with PlayerLoop.Run or PlayerLoop.Frame, so checks
 * that depend on the splash or on rising text run frames first. Time.time is never reset between
 * tests, so every wait is measured from the current clock.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scene that the start builds. The engine's state is static, so each test
/// starts from empty PlayerPrefs, signed out, and builds a new scene; none saves the prefs.
/// </summary>
public class SetupScreenTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor runs before every one of them.
	/// </summary>
	public SetupScreenTests()
	{
		// The Prefs getter reads the file before DeleteAll clears the dictionary, but the file
		// itself stays as it is because no test calls Save.
		PlayerPrefs.DeleteAll();
		// The platform is a static singleton, so a sign-in from an earlier test would otherwise
		// carry over into this one.
		PlayGamesPlatform.Instance.SignOut();
	}

	/// <summary>
	/// Show joins its lines with '\n': 0 is the screens, 1 the target, 2 the bow and arrow, 3 sound
	/// and music, 4 sign-in, and any rising texts come after those.
	/// </summary>
	static string Line(Selectscript s, int n) => Game.Show(s).Split('\n')[n];

	/// <summary>
	/// Collects what the action writes to Console, which is where OpenURL and the leaderboard and
	/// achievement views print.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// The finally block puts the console back even if the action throws, because
			// Console.Out is shared by every later test.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void First_launch_saves_defaults_and_leaves_the_splash_after_three_seconds()
	{
		Selectscript s = Game.Build();
		Assert.Equal((0, 25), (QualitySettings.vSyncCount, Application.targetFrameRate));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("targetpref"), PlayerPrefs.GetInt("bowarrowpref")));
		Assert.Equal("target target1, select button 1, glow 1, Left disabled, Right enabled", Line(s, 1));
		Assert.Equal("bow bow1, arrow arrow1, arrowhead arrowhead1, select button 1, glow 1, bowLeft disabled, bowright enabled", Line(s, 2));
		// "sound " with nothing after it means the Image has no sprite yet, since sprite?.name
		// gives null and interpolation prints null as empty.
		Assert.Equal("sound , music musicon, muted: bow False, arrow False, music False", Line(s, 3));
		// At 25 frames a second each frame adds 0.04 s, so this runs about 73 frames (2.92 s), and
		// the 0.2 s that follows adds about 5 more, which carries the clock past three seconds.
		PlayerLoop.Run(2.9f);
		Assert.True(s.Splashimage.activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.False(s.Splashimage.activeSelf);
		Assert.Equal("sound soundon, music musicon, muted: bow False, arrow False, music False", Line(s, 3));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("com.rendano.Archery Game", PlayerPrefs.GetString("Its_me"));
	}

	[Fact]
	public void Launch_restores_saved_choices()
	{
		// These are set before Build so the scene reads them as it starts; the sound and music
		// choices are stored as the strings "false" and "true".
		PlayerPrefs.SetInt("targetpref", 3);
		PlayerPrefs.SetInt("bowarrowpref", 4);
		PlayerPrefs.SetString("musicpref", "false");
		PlayerPrefs.SetString("soundpref", "false");
		Selectscript s = Game.Build();
		Assert.Equal("target target3, select button 3, glow 1, Left enabled, Right enabled", Line(s, 1));
		Assert.Equal("bow bow4, arrow arrow4, arrowhead arrowhead4, select button 4, glow 1, bowLeft enabled, bowright enabled", Line(s, 2));
		Assert.Equal("sound , music musiccut, muted: bow False, arrow False, music True", Line(s, 3));
		PlayerLoop.Run(3);
		// The sound sprite and the bow and arrow mutes only follow the saved choice once the
		// splash time has passed.
		Assert.Equal("sound soundcut, music musiccut, muted: bow True, arrow True, music True", Line(s, 3));
	}

	[Fact]
	public void TargetSelect_applies_and_saves_only_choices_one_to_five()
	{
		Selectscript s = Game.Build();
		// Moves the glow away first, so the check below shows that a pick puts the glow back on
		// the chosen button.
		s.Rightbutton();
		s.TargetSelect(4);
		Assert.Equal("target target4, select button 4, glow 1, Left enabled, Right enabled", Line(s, 1));
		Assert.Equal(4, PlayerPrefs.GetInt("targetpref"));
		// 7 is out of range, so the expected line and the saved pref stay exactly as they were
		// after the pick of 4.
		s.TargetSelect(7);
		Assert.Equal("target target4, select button 4, glow 1, Left enabled, Right enabled", Line(s, 1));
		Assert.Equal(4, PlayerPrefs.GetInt("targetpref"));
	}

	[Fact]
	public void Browsing_targets_moves_the_glow_and_stops_at_the_ends_without_saving()
	{
		PlayerPrefs.SetInt("targetpref", 3);
		Selectscript s = Game.Build();
		s.Leftbutton();
		// Browsing only moves the highlighted button; the glow alpha drops to 0 on any button
		// other than the saved one, and the target sprite and pref stay at 3.
		Assert.Equal("target target3, select button 2, glow 0, Left enabled, Right enabled", Line(s, 1));
		Assert.Equal(3, PlayerPrefs.GetInt("targetpref"));
		s.Rightbutton();
		Assert.Equal("target target3, select button 3, glow 1, Left enabled, Right enabled", Line(s, 1));
		s.Leftbutton();
		s.Leftbutton();
		Assert.Equal("target target3, select button 1, glow 0, Left disabled, Right enabled", Line(s, 1));
		s.Rightbutton();
		s.Rightbutton();
		s.Rightbutton();
		s.Rightbutton();
		Assert.Equal("target target3, select button 5, glow 0, Left enabled, Right disabled", Line(s, 1));
		Assert.Equal(3, PlayerPrefs.GetInt("targetpref"));
	}

	[Fact]
	public void BowArrowSelect_swaps_the_three_sprites_together_and_ignores_other_numbers()
	{
		Selectscript s = Game.Build();
		s.BowArrowSelect(3);
		Assert.Equal("bow bow3, arrow arrow3, arrowhead arrowhead3, select button 3, glow 1, bowLeft enabled, bowright enabled", Line(s, 2));
		Assert.Equal(3, PlayerPrefs.GetInt("bowarrowpref"));
		s.BowArrowSelect(0);
		Assert.Equal("bow bow3, arrow arrow3, arrowhead arrowhead3, select button 3, glow 1, bowLeft enabled, bowright enabled", Line(s, 2));
		Assert.Equal(3, PlayerPrefs.GetInt("bowarrowpref"));
	}

	[Fact]
	public void Browsing_sets_moves_the_glow_and_stops_at_the_ends_without_saving()
	{
		PlayerPrefs.SetInt("bowarrowpref", 2);
		Selectscript s = Game.Build();
		// Starting from 2, a single step left reaches button 1, so bowLeft turns disabled straight
		// away.
		s.Leftbutton_bow();
		Assert.Equal("bow bow2, arrow arrow2, arrowhead arrowhead2, select button 1, glow 0, bowLeft disabled, bowright enabled", Line(s, 2));
		s.Rightbutton_bow();
		Assert.Equal("bow bow2, arrow arrow2, arrowhead arrowhead2, select button 2, glow 1, bowLeft enabled, bowright enabled", Line(s, 2));
		s.Rightbutton_bow();
		s.Rightbutton_bow();
		s.Rightbutton_bow();
		Assert.Equal("bow bow2, arrow arrow2, arrowhead arrowhead2, select button 5, glow 0, bowLeft enabled, bowright disabled", Line(s, 2));
		Assert.Equal(2, PlayerPrefs.GetInt("bowarrowpref"));
	}

	[Fact]
	public void Options_bring_back_the_saved_choices_and_each_screen_opens_and_closes()
	{
		Selectscript s = Game.Build();
		s.Rightbutton();
		s.Rightbutton_bow();
		// The browsing done just above is undone here: each line shows saved choice 1 again, with
		// the glow back at 1.
		s.OnOptionEnable();
		s.targetoptionEnable();
		s.BowoptionEnable();
		Assert.Equal("splash shown, options shown, targets shown, bows and arrows shown", Line(s, 0));
		Assert.Equal("target target1, select button 1, glow 1, Left disabled, Right enabled", Line(s, 1));
		Assert.Equal("bow bow1, arrow arrow1, arrowhead arrowhead1, select button 1, glow 1, bowLeft disabled, bowright enabled", Line(s, 2));
		s.OnOptionDisable();
		s.targetoptionDisable();
		s.BowoptionDisable();
		Assert.Equal("splash shown, options hidden, targets hidden, bows and arrows hidden", Line(s, 0));
	}

	[Fact]
	public void Sound_and_music_buttons_toggle_and_save()
	{
		Selectscript s = Game.Build();
		PlayerLoop.Run(3);
		s.Soundbutton();
		s.Musicbutton();
		Assert.Equal("sound soundcut, music musiccut, muted: bow True, arrow True, music True", Line(s, 3));
		Assert.Equal(("false", "false"), (PlayerPrefs.GetString("soundpref"), PlayerPrefs.GetString("musicpref")));
		s.Soundbutton();
		s.Musicbutton();
		Assert.Equal("sound soundon, music musicon, muted: bow False, arrow False, music False", Line(s, 3));
		Assert.Equal(("true", "true"), (PlayerPrefs.GetString("soundpref"), PlayerPrefs.GetString("musicpref")));
	}

	[Fact]
	public void Leaderboard_posts_the_saved_score_and_signs_in_first_when_signed_out()
	{
		Game.Build();
		// The score is saved before the frames run, and the leaderboard report reads it from
		// there.
		PlayerPrefs.SetInt("Score", 2500);
		PlayerLoop.Run(3);
		GooglePlay_script play = GooglePlay_script.GetInstance();
		Assert.Equal("leaderboard YOUR_LEADERBOARD_ID: 2500\n", Output(play.show_full_Leaderboard));
		// Per the expected output, the next call still prints 2500 because ReportScore keeps
		// nothing while the user is signed out; that same call signs the user back in, so the call
		// after it keeps 3000, the new best.
		play._init_signout_fn();
		PlayerPrefs.SetInt("Score", 3000);
		Assert.Equal("leaderboard YOUR_LEADERBOARD_ID: 2500\n", Output(play.show_full_Leaderboard));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("leaderboard YOUR_LEADERBOARD_ID: 3000\n", Output(play.show_full_Leaderboard));
	}

	[Fact]
	public void Achievements_unlock_each_rank_that_the_saved_score_reaches()
	{
		Game.Build();
		PlayerLoop.Run(3);
		GooglePlay_script play = GooglePlay_script.GetInstance();
		// With no Score key, GetInt gives 0, nothing is recorded and ShowAchievementsUI prints
		// nothing.
		Assert.Equal("", Output(play.OnShowAchievement));
		PlayerPrefs.SetInt("Score", 2500);
		Assert.Equal("achievement YOUR_ACHIEVEMENT_ID_1: 100%\nachievement YOUR_ACHIEVEMENT_ID_2: 100%\nachievement YOUR_ACHIEVEMENT_ID_3: 100%\n", Output(play.OnShowAchievement));
	}

	[Fact]
	public void Sign_out_leaves_the_user_signed_out()
	{
		Game.Build();
		PlayerLoop.Run(3);
		Assert.True(Social.localUser.authenticated);
		// Apply finds the first active MonoBehaviour whose type is named GooglePlay_script and
		// invokes this public method without arguments.
		Game.Apply("GooglePlay_script._init_signout_fn");
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void Store_and_social_buttons_open_their_own_links()
	{
		Game.Build();
		Assert.Equal("open market://details?id=com.rendano.archerygames\n", Output(() => Game.Apply("Rate.Rate_")));
		Assert.Equal("open https://www.facebook.com/ExampleGamePage\n", Output(() => Game.Apply("Rate.facebook")));
		Assert.Equal("open https://plus.google.com/000000000000000000000\n", Output(() => Game.Apply("Rate.googleplus")));
	}

	[Fact]
	public void Rising_text_shows_the_points_rises_fades_turns_with_the_camera_and_goes()
	{
		Game.Build();
		Transform camera = GameObject.Find("Main Camera").transform;
		// (0, sin 45°, 0, cos 45°) is a quarter turn about y.
		camera.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
		// Apply adds the Renderer before RisingText and passes 50, 1 and 2 to setup.
		Game.Apply("rise:50,1,2");
		RisingText text = Object.FindObjectOfType<RisingText>();
		Game.Apply("wait:0.5");
		Assert.Equal("50", text.GetComponent<TextMesh>().text);
		Assert.InRange(text.GetComponent<Renderer>().material.color.a, 0.45f, 0.55f);
		Assert.InRange(text.transform.position.y, 0.9f, 1.1f);
		// Quaternion is a struct, so Assert.Equal compares its four fields by value.
		Assert.Equal(camera.rotation, text.transform.rotation);
		Game.Apply("wait:0.6");
		// Destroy removes the object from the scene, so FindObjectOfType finds nothing and returns
		// null.
		Assert.Null(Object.FindObjectOfType<RisingText>());
		Game.Apply("rise:50,0,1");
		// With arguments 0 and 1, a single frame is enough for the text to be gone.
		PlayerLoop.Frame();
		Assert.Null(Object.FindObjectOfType<RisingText>());
	}
}
