/*
 * Drives an options menu for an archery game, saving the chosen target and bow-and-arrow set in
 * PlayerPrefs as integers 1 to 5, and the sound and music switches as the strings "true" or
 * "false". Start reads the saved choices and passes them through TargetSelect and BowArrowSelect,
 * which set the scene sprites, show one preview panel and save the value again; it then copies
 * them into the browsing counters current and currentbow. The Left and Right handlers move those
 * counters one step without saving, only changing which panel is shown and lighting the glow when
 * the viewed entry equals the saved one. A splash coroutine hides the splash image after three
 * seconds, applies the sound switch and then starts the Google Play setup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class Selectscript : MonoBehaviour
{
	/// <summary>
	/// Cached by GetInstance on its first call; it stays null until then.
	/// </summary>
	static Selectscript instance;

	/// <summary>
	/// bowaudio and arrowaudio are muted and unmuted together by the sound switch, while musicaudio
	/// follows the music switch alone.
	/// </summary>
	public AudioSource bowaudio;
	public AudioSource arrowaudio;
	public AudioSource musicaudio;

	/// <summary>
	/// The two "cut" sprites and the two "on" sprites are swapped onto soundbutton and musicbutton
	/// so each button shows the current state of its switch.
	/// </summary>
	public Sprite soundcut;
	public Sprite musiccut;
	public Sprite soundon;
	public Sprite musicon;
	public Button soundbutton;
	public Button musicbutton;
	public GameObject Splashimage;

	/// <summary>
	/// Indexed by choice minus one, so a saved targetpref of 3 shows targetsprites[2]; TargetSelect
	/// needs at least five entries here.
	/// </summary>
	public Sprite[] targetsprites;
	public GameObject selectglow;
	public GameObject selectglowbow;
	/// <summary>
	/// bow, arrow and arrowhead are parallel arrays: BowArrowSelect reads the same index from all
	/// three, so each needs at least five entries in matching order.
	/// </summary>
	public Sprite[] bow;
	public Sprite[] arrow;
	public Sprite[] arrowhead;

	public GameObject MainTarget;
	public GameObject MainBow;
	public GameObject MianArrow;
	public GameObject MianArrowHead;

	public GameObject OptionScreen;
	public GameObject TargetScreen;
	public GameObject BowArrowScreen;

	/// <summary>
	/// Preview panels for the five choices. The handlers below activate exactly one of them and
	/// deactivate the others they touch.
	/// </summary>
	public GameObject[] targetselectbuttons;
	public GameObject[] bowarrowselectbuttons;
	/// <summary>
	/// Choice currently being viewed, from 1 to 5. It can differ from the saved targetpref while
	/// the player browses with Left and Right; currentbow plays the same role for bowarrowpref.
	/// </summary>
	int current = 0;
	int currentbow = 0;
	/// <summary>
	/// Disabling these buttons at the ends of the range is what keeps current and currentbow inside
	/// 1 to 5, because the handlers themselves do no range check.
	/// </summary>
	public Button Left;
	public Button Right;
	public Button bowLeft;
	public Button bowright;

	/// <summary>
	/// Returns the cached instance, or searches the loaded scene for one on the first call.
	/// FindObjectOfType returns null when no Selectscript exists, so callers then get null.
	/// </summary>
	public static Selectscript GetInstance()
	{
		if (instance == null)
		{
			instance = FindObjectOfType<Selectscript>();
		}
		return instance;
	}

	void Awake()
	{
		// Unity ignores targetFrameRate while vSync is on, so vSync is turned off first to let the
		// 25 frames per second limit take effect.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 25;
		// Turns off logging through Debug for the rest of the run.
		Debug.logger.logEnabled = false;


	}

	void Start()
	{
		// A missing key counts as "on", so on a first run music plays and the button shows
		// musicon; any stored string other than "true" counts as off.
		if (!PlayerPrefs.HasKey("musicpref") || PlayerPrefs.GetString("musicpref") == "true")
		{
			musicbutton.GetComponent<Image>().sprite = musicon;
			musicaudio.mute = false;
		}
		else
		{
			musicbutton.GetComponent<Image>().sprite = musiccut;
			musicaudio.mute = true;
		}
		// The saved value is passed to TargetSelect before current is set, because current is only
		// the browsing position and has to start at the saved choice.
		if (PlayerPrefs.HasKey("targetpref"))
		{
			TargetSelect(PlayerPrefs.GetInt("targetpref"));
			current = PlayerPrefs.GetInt("targetpref");
		}
		else
		{
			// First run: choice 1 is stored as the default before it is read back, so the branch
			// below always finds a value.
			PlayerPrefs.SetInt("targetpref", 1);
			TargetSelect(PlayerPrefs.GetInt("targetpref"));
			current = PlayerPrefs.GetInt("targetpref");
		}
		// Same pattern as the target block, for the bow-and-arrow set.
		if (PlayerPrefs.HasKey("bowarrowpref"))
		{
			BowArrowSelect(PlayerPrefs.GetInt("bowarrowpref"));
			currentbow = PlayerPrefs.GetInt("bowarrowpref");
		}
		else
		{
			PlayerPrefs.SetInt("bowarrowpref", 1);
			BowArrowSelect(PlayerPrefs.GetInt("bowarrowpref"));
			currentbow = PlayerPrefs.GetInt("bowarrowpref");
		}
		// Starts the splash timer. The sound switch and the Google Play setup wait inside it, not
		// here in Start.
		StopCoroutine(Splash());
		StartCoroutine(Splash());

	}

	/// <summary>
	/// Waits three seconds, hides the splash image, then applies the saved sound switch. Until then
	/// bowaudio and arrowaudio keep the mute state they had at scene load.
	/// </summary>
	IEnumerator Splash()
	{
		yield return new WaitForSeconds(3f);
		Splashimage.SetActive(false);
		// Same default as music: with no stored key, sound starts unmuted and soundbutton shows
		// soundon.
		if (!PlayerPrefs.HasKey("soundpref") || PlayerPrefs.GetString("soundpref") == "true")
		{
			soundbutton.GetComponent<Image>().sprite = soundon;
			bowaudio.mute = false;
			arrowaudio.mute = false;
		}
		else
		{
			soundbutton.GetComponent<Image>().sprite = soundcut;
			bowaudio.mute = true;
			arrowaudio.mute = true;
		}
		// Called only after the splash has closed, once per run of the coroutine.
		GooglePlay_script.GetInstance().google_init_fn();
		StopCoroutine(Splash());
	}

	/// <summary>
	/// Resets both browsing counters and panels to the saved choices before showing the screen, so
	/// browsing left over from an earlier visit is dropped. For example, if 2 is saved and the
	/// player browsed to 4 and closed the screen, reopening it shows 2 again.
	/// </summary>
	public void OnOptionEnable()
	{
		if (PlayerPrefs.HasKey("targetpref"))
		{
			TargetSelect(PlayerPrefs.GetInt("targetpref"));
			current = PlayerPrefs.GetInt("targetpref");
		}
		if (PlayerPrefs.HasKey("bowarrowpref"))
		{
			BowArrowSelect(PlayerPrefs.GetInt("bowarrowpref"));
			currentbow = PlayerPrefs.GetInt("bowarrowpref");
		}
		OptionScreen.SetActive(true);
	}

	public void OnOptionDisable()
	{
		OptionScreen.SetActive(false);
	}

	/// <summary>
	/// The target and bow screens are shown and hidden only through these toggles; none of them
	/// change the saved choices.
	/// </summary>
	public void targetoptionEnable()
	{
		TargetScreen.SetActive(true);
	}

	public void targetoptionDisable()
	{
		TargetScreen.SetActive(false);
	}

	public void BowoptionEnable()
	{
		BowArrowScreen.SetActive(true);
	}

	public void BowoptionDisable()
	{
		BowArrowScreen.SetActive(false);
	}

	/// <summary>
	/// Applies choice 1 to 5: it sets the target sprite, shows the matching panel, sets Left and
	/// Right for the ends of the range, shows the glow and saves the choice. Any other number falls
	/// through the switch and changes nothing. For example, TargetSelect(5) shows targetsprites[4]
	/// and panel 4, disables Right and stores 5.
	/// </summary>
	public void TargetSelect(int buttonnumber)
	{
		switch (buttonnumber)
		{
			case 1:
				MainTarget.GetComponent<SpriteRenderer>().sprite = targetsprites[0];
				targetselectbuttons[0].SetActive(true);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				Left.interactable = false;
				Right.interactable = true;
				// Full alpha, because the entry in view is the one just saved.
				selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				// Saved inside each case, so only the values 1 to 5 are ever written by this
				// method.
				PlayerPrefs.SetInt("targetpref", 1);
				break;
			case 2:
				MainTarget.GetComponent<SpriteRenderer>().sprite = targetsprites[1];
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(true);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				Left.interactable = true;
				Right.interactable = true;
				selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("targetpref", 2);
				break;
			case 3:
				MainTarget.GetComponent<SpriteRenderer>().sprite = targetsprites[2];
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(true);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				Left.interactable = true;
				Right.interactable = true;
				selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("targetpref", 3);
				break;
			case 4:
				MainTarget.GetComponent<SpriteRenderer>().sprite = targetsprites[3];
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(true);
				targetselectbuttons[4].SetActive(false);
				Left.interactable = true;
				Right.interactable = true;
				selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("targetpref", 4);
				break;
			case 5:
				MainTarget.GetComponent<SpriteRenderer>().sprite = targetsprites[4];
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(true);
				Left.interactable = true;
				Right.interactable = false;
				selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("targetpref", 5);
				break;
		}
	}

	/// <summary>
	/// Moves the view one choice down without saving. The glow is shown only when the new position
	/// equals the stored targetpref. For example, with 3 saved and current at 4, a press makes
	/// current 3 and the glow gets alpha 255; a second press makes it 2 and the glow gets alpha 0.
	/// </summary>
	public void Leftbutton()
	{
		current--;
		switch (current)
		{
			case 1:
				targetselectbuttons[0].SetActive(true);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				// The saved value is read from PlayerPrefs on every press, so a save made by
				// TargetSelect counts right away.
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					// Alpha 0 hides the glow while leaving its object active.
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				// At the first choice Left is disabled, so current cannot be decreased below 1.
				Left.interactable = false;
				Right.interactable = true;
				break;
			case 2:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(true);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 3:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(true);
				targetselectbuttons[3].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 4:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(true);
				targetselectbuttons[4].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 5:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(true);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = false;
				break;
		}
	}


	/// <summary>
	/// Moves the view one choice up without saving, with the same glow rule as Leftbutton. For
	/// example, with 1 saved and current at 1, a press makes current 2 and hides the glow.
	/// </summary>
	public void Rightbutton()
	{
		current++;
		switch (current)
		{
			case 1:
				targetselectbuttons[0].SetActive(true);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = false;
				Right.interactable = true;
				break;
			case 2:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(true);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 3:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(true);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 4:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(true);
				targetselectbuttons[4].SetActive(false);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				Right.interactable = true;
				break;
			case 5:
				targetselectbuttons[0].SetActive(false);
				targetselectbuttons[1].SetActive(false);
				targetselectbuttons[2].SetActive(false);
				targetselectbuttons[3].SetActive(false);
				targetselectbuttons[4].SetActive(true);
				if (current == PlayerPrefs.GetInt("targetpref"))
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				Left.interactable = true;
				// At the last choice Right is disabled, so current cannot be increased above 5.
				Right.interactable = false;
				break;
		}
	}



	/// <summary>
	/// Applies bow-and-arrow set 1 to 5 in the same way TargetSelect applies a target, except that
	/// three sprites change together from one shared index. A number outside 1 to 5 changes
	/// nothing. For example, BowArrowSelect(2) uses bow[1], arrow[1] and arrowhead[1] and stores 2.
	/// </summary>
	public void BowArrowSelect(int buttonnumber)
	{
		switch (buttonnumber)
		{
			case 1:
				MainBow.GetComponent<SpriteRenderer>().sprite = bow[0];
				MianArrow.GetComponent<SpriteRenderer>().sprite = arrow[0];
				MianArrowHead.GetComponent<SpriteRenderer>().sprite = arrowhead[0];
				bowarrowselectbuttons[0].SetActive(true);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				bowLeft.interactable = false;
				bowright.interactable = true;
				// Full alpha, because the set in view has just been saved.
				selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("bowarrowpref", 1);
				break;
			case 2:
				MainBow.GetComponent<SpriteRenderer>().sprite = bow[1];
				MianArrow.GetComponent<SpriteRenderer>().sprite = arrow[1];
				MianArrowHead.GetComponent<SpriteRenderer>().sprite = arrowhead[1];
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(true);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				bowLeft.interactable = true;
				bowright.interactable = true;
				selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("bowarrowpref", 2);
				break;
			case 3:
				MainBow.GetComponent<SpriteRenderer>().sprite = bow[2];
				MianArrow.GetComponent<SpriteRenderer>().sprite = arrow[2];
				MianArrowHead.GetComponent<SpriteRenderer>().sprite = arrowhead[2];
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(true);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				bowLeft.interactable = true;
				bowright.interactable = true;
				selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("bowarrowpref", 3);
				break;
			case 4:
				MainBow.GetComponent<SpriteRenderer>().sprite = bow[3];
				MianArrow.GetComponent<SpriteRenderer>().sprite = arrow[3];
				MianArrowHead.GetComponent<SpriteRenderer>().sprite = arrowhead[3];
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(true);
				bowarrowselectbuttons[4].SetActive(false);
				bowLeft.interactable = true;
				bowright.interactable = true;
				selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("bowarrowpref", 4);
				break;
			case 5:
				MainBow.GetComponent<SpriteRenderer>().sprite = bow[4];
				MianArrow.GetComponent<SpriteRenderer>().sprite = arrow[4];
				MianArrowHead.GetComponent<SpriteRenderer>().sprite = arrowhead[4];
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(true);
				bowLeft.interactable = true;
				bowright.interactable = false;
				selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				PlayerPrefs.SetInt("bowarrowpref", 5);
				break;
		}
	}

	/// <summary>
	/// Moves the bow-and-arrow view one set down without saving. selectglowbow is shown only when
	/// currentbow equals the stored bowarrowpref. For example, with 4 saved and currentbow at 5, a
	/// press gives 4 and alpha 255.
	/// </summary>
	public void Leftbutton_bow()
	{
		currentbow--;
		switch (currentbow)
		{
			case 1:
				bowarrowselectbuttons[0].SetActive(true);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				// Read fresh on each press, so it matches whatever BowArrowSelect last saved.
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				// At the first set bowLeft is disabled, which keeps currentbow at 1 or above.
				bowLeft.interactable = false;
				bowright.interactable = true;
				break;
			case 2:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(true);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 3:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(true);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 4:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(true);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 5:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(true);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = false;
				break;
		}
	}


	/// <summary>
	/// Moves the bow-and-arrow view one set up without saving, with the same glow rule as
	/// Leftbutton_bow.
	/// </summary>
	public void Rightbutton_bow()
	{
		currentbow++;
		switch (currentbow)
		{
			case 1:
				bowarrowselectbuttons[0].SetActive(true);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				// Alpha 255 here only when the set just reached is the saved one; for example,
				// with 3 saved, stepping from 2 to 3 shows the glow.
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = false;
				bowright.interactable = true;
				break;
			case 2:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(true);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 3:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(true);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 4:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(true);
				bowarrowselectbuttons[4].SetActive(false);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				bowright.interactable = true;
				break;
			case 5:
				bowarrowselectbuttons[0].SetActive(false);
				bowarrowselectbuttons[1].SetActive(false);
				bowarrowselectbuttons[2].SetActive(false);
				bowarrowselectbuttons[3].SetActive(false);
				bowarrowselectbuttons[4].SetActive(true);
				if (currentbow == PlayerPrefs.GetInt("bowarrowpref"))
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				}
				else
				{
					selectglowbow.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
				}
				bowLeft.interactable = true;
				// At the last set bowright is disabled, which keeps currentbow at 5 or below.
				bowright.interactable = false;
				break;
		}
	}

	/// <summary>
	/// Flips the sound switch using the same rule as Splash: a missing key or "true" counts as on,
	/// so the first press mutes and stores "false". A second press finds "false", unmutes and
	/// stores "true".
	/// </summary>
	public void Soundbutton()
	{
		if (!PlayerPrefs.HasKey("soundpref") || PlayerPrefs.GetString("soundpref") == "true")
		{
			// Both effect sources are muted together, so they never disagree with the stored
			// switch.
			bowaudio.mute = true;
			arrowaudio.mute = true;
			soundbutton.GetComponent<Image>().sprite = soundcut;
			// The stored string is the only record of the switch; Splash and this method both read
			// it back.
			PlayerPrefs.SetString("soundpref", "false");
		}
		else
		{
			bowaudio.mute = false;
			arrowaudio.mute = false;
			soundbutton.GetComponent<Image>().sprite = soundon;
			PlayerPrefs.SetString("soundpref", "true");
		}
	}

	/// <summary>
	/// Flips the music switch with the same rule as Soundbutton: a missing key or "true" means
	/// music is on, so the press mutes it and stores "false", and the next press restores "true".
	/// </summary>
	public void Musicbutton()
	{
		if (!PlayerPrefs.HasKey("musicpref") || PlayerPrefs.GetString("musicpref") == "true")
		{
			musicaudio.mute = true;
			musicbutton.GetComponent<Image>().sprite = musiccut;
			PlayerPrefs.SetString("musicpref", "false");
		}
		else
		{
			// Unmuting sets only the mute flag, so whatever musicaudio was doing while muted
			// carries on audibly.
			musicaudio.mute = false;
			musicbutton.GetComponent<Image>().sprite = musicon;
			PlayerPrefs.SetString("musicpref", "true");
		}
	}
}
