/*
 * Runs the title-scene menu as an immediate-mode GUI state machine: private bool flags pick which
 * screen OnGUI draws, and each button press clears one flag and sets the next. Start restores the
 * saved names and flag picks into Global, may hold a splash for two seconds, and then calls
 * udfstart, which starts the music and opens the main menu. Practice goes straight to an info
 * screen. Two-player play steps through a name, a flag, a second name, a second flag and a versus
 * screen before loading the Play scene. Music and sound settings live in PlayerPrefs, where 0
 * means on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class main_menu : MonoBehaviour
{
	/// <summary>
	/// Virtual layout size. Every Rect in OnGUI is given in this 1280×800 space and scaled to the
	/// real screen.
	/// </summary>
	private float native_width;

	private float native_height;

	public GUIStyle sound_on;

	public GUIStyle sound_off;

	public GUIStyle music_on;

	public GUIStyle music_off;

	public GUIStyle help;

	public GUIStyle btn_practice;

	public GUIStyle btn_play;

	public GUIStyle btn_Privacy;

	public GUIStyle btn_rate;

	public GUIStyle btn_more_game;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle close;

	public GUIStyle labelStyle;

	public GUIStyle aus;

	public GUIStyle bel;

	public GUIStyle bra;

	public GUIStyle chi;

	public GUIStyle eng;

	public GUIStyle ger;

	public GUIStyle ire;

	public GUIStyle sco;

	public GUIStyle thi;

	public GUIStyle wal;

	public GUIStyle title;

	public Texture pbg;

	public Texture bg;

	public Texture obg;

	public Texture select_country_bg;

	public Texture quit_bg;

	public Texture help_bg;

	public Texture lod;

	public Texture splash;

	public Texture dark;

	public Texture kpp;

	/// <summary>
	/// Indexed by Global.p1 and Global.p2 on the versus screen. The flag buttons only write 0 to 9,
	/// so ten slots cover every pick.
	/// </summary>
	public Texture[] flags;

	public GUIStyle tbox1;

	public GUIStyle tbox2;

	public GUIStyle tboxtext1;

	public GUIStyle tboxtext2;

	public GUIStyle next;

	/// <summary>
	/// Screen flags, tested in OnGUI's else-if order. The first true flag wins, so a new flag set
	/// without clearing an earlier one leaves the earlier screen showing.
	/// </summary>
	private bool ishelp;

	private bool isplay;

	private bool isquit;

	private bool issplash;

	private bool kala;

	private bool loading;

	private bool pinfo;

	private bool nam1;

	private bool nam2;

	private bool c1;

	private bool c2;

	private bool vs;

	public AudioClip bg_music;

	public AudioClip click_sound;

	public GUIStyle exit_guistyle;

	public GameObject exit_popup;

	public bool isOff_mainue;

	public Exit_Controller exit_controller;

	private bool is_show_popup;

	public GameObject admobController;

	/// <summary>
	/// Field defaults. Values set in the Inspector for serialized public fields such as flags
	/// replace these after construction.
	/// </summary>
	public main_menu()
	{
		native_width = 1280f;
		native_height = 800f;
		flags = new Texture[10];
	}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the splash wait does not block frames.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Time.timeScale = 1f;
		// GetString and GetInt fall back to empty and 0 on a first run, so Global starts with
		// blank names and flag index 0.
		Global.name1 = PlayerPrefs.GetString("p1n", string.Empty);
		Global.name2 = PlayerPrefs.GetString("p2n", string.Empty);
		Global.p1 = PlayerPrefs.GetInt("p1c");
		Global.p2 = PlayerPrefs.GetInt("p2c");
		admobController = GameObject.FindGameObjectWithTag("ads");
		// When Controller.splash is already true, the splash is skipped and the menu opens in the
		// same frame.
		if (!Controller.splash)
		{
			// Set before the yield so that OnGUI draws the splash for the whole two seconds.
			issplash = true;
			isplay = false;
			ishelp = false;
			isquit = false;
			yield return new WaitForSeconds(2f);
		}
		// exit_controller is fetched right after udfstart in the same call, so it is set before
		// any OnGUI pass reaches the isplay branch that reads it.
		udfstart();
		Handheld.StopActivityIndicator();
		exit_controller = GetComponent<Exit_Controller>();
	}

	/// <summary>
	/// Starts looping background music only when the music setting is 0, then switches from the
	/// splash to the main menu.
	/// </summary>
	public virtual void udfstart()
	{
		if (PlayerPrefs.GetInt("music") == 0)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = bg_music;
			GetComponent<AudioSource>().Play();
		}
		issplash = false;
		isplay = true;
		ishelp = false;
		isquit = false;
	}

	public virtual void OnGUI()
	{
		GUI.depth = 1;
		// Per-axis scale from virtual to real pixels. On 1920×1200 both are 1.5; on a 16:9 screen
		// the two differ and the layout stretches.
		float dx = Screen.width / native_width;
		float dy = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(dx, dy, 1f));
		// Only one screen is drawn per pass, because the chain stops at the first true flag.
		if (issplash)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), splash);
		}
		else if (ishelp)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), help_bg);
			// Returns from help to the main menu. pinfo is cleared as well, so the practice info
			// screen cannot appear.
			if (GUI.Button(new Rect(1185f, 0f, 8f, 8f), string.Empty, close))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				isplay = true;
				ishelp = false;
				isquit = false;
				pinfo = false;
			}
		}
		else if (isplay && !exit_controller.is_popup)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			GUI.Label(new Rect(60f, 40f, 447f, 263f), string.Empty, title);
			if (GUI.Button(new Rect(1030f, 640f, 75f, 75f), string.Empty, exit_guistyle))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				// Asks the object tagged "ads" to show an interstitial, then raises the shared
				// popup flag that hides this menu.
				admobController.SendMessage("ShowInterstitial");
				is_show_popup = true;
				exit_controller.is_popup = true;
			}
			if (GUI.Button(new Rect(820f, 430f, 390f, 85f), string.Empty, btn_practice))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				// Mode 0 takes the single-screen path to pinfo; mode 1 below starts the two-player
				// setup.
				Global.mode = 0;
				isplay = false;
				pinfo = true;
			}
			if (GUI.Button(new Rect(820f, 320f, 390f, 85f), string.Empty, btn_play))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				Global.mode = 1;
				isplay = false;
				nam1 = true;
			}
			if (GUI.Button(new Rect(820f, 530f, 390f, 85f), string.Empty, btn_Privacy))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				Application.OpenURL("https://studio.example/privacy/");
			}
			if (GUI.Button(new Rect(995f, 620f, 343f, 79f), string.Empty, btn_rate) && PlayerPrefs.GetInt("sound") == 0)
			{
				GetComponent<AudioSource>().PlayOneShot(click_sound);
			}
			if (GUI.Button(new Rect(1130f, 640f, 75f, 75f), string.Empty, btn_more_game))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGames&hl=en");
			}
			// The button shows the current state: music_on while music is 0. Pressing it writes 1
			// and stops playback, and the other button writes 0 and restarts the loop.
			if (PlayerPrefs.GetInt("music") == 0)
			{
				if (GUI.Button(new Rect(830f, 640f, 75f, 75f), string.Empty, music_on))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					PlayerPrefs.SetInt("music", 1);
					GetComponent<AudioSource>().Stop();
				}
			}
			else if (GUI.Button(new Rect(830f, 640f, 75f, 75f), string.Empty, music_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("music", 0);
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().clip = bg_music;
				GetComponent<AudioSource>().Play();
			}
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				// No click plays when sound is turned off.
				if (GUI.Button(new Rect(930f, 640f, 75f, 75f), string.Empty, sound_on))
				{
					PlayerPrefs.SetInt("sound", 1);
				}
			}
			else if (GUI.Button(new Rect(930f, 640f, 75f, 75f), string.Empty, sound_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("sound", 0);
			}
		}
		else if (isquit)
		{
			Debug.Log("isquit true");
		}
		else if (pinfo)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), pbg);
			// Loads Play directly after requesting an interstitial.
			if (GUI.Button(new Rect(1010f, 720f, 230f, 60f), string.Empty, next))
			{
				admobController.SendMessage("ShowInterstitial");
				Application.LoadLevel("Play");
			}
		}
		else if (nam1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), obg);
			GUI.Label(new Rect(450f, 230f, 400f, 40f), string.Empty, tbox1);
			Global.name1 = GUI.TextField(new Rect(450f, 275f, 300f, 100f), Global.name1, tboxtext1);
			// The && means Next is only drawn once the name has at least three characters.
			if (Global.name1.Length > 2 && GUI.Button(new Rect(1010f, 720f, 230f, 60f), string.Empty, next))
			{
				// Longer names are cut to nine characters before saving; for example, ABCDEFGHIJ
				// becomes ABCDEFGHI.
				if (Global.name1.Length > 9)
				{
					Global.name1 = Global.name1.Substring(0, 9);
				}
				PlayerPrefs.SetString("p1n", Global.name1);
				c1 = true;
				nam1 = false;
			}
		}
		else if (c1)
		{
			// Ten flag buttons sit in two rows of five, 250 units apart starting at x 35. Each
			// writes its own index 0 to 9 into Global.p1 and moves on to the second name.
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), select_country_bg);
			if (GUI.Button(new Rect(35f, 220f, 212f, 146f), string.Empty, aus))
			{
				Global.p1 = 0;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(285f, 220f, 212f, 146f), string.Empty, eng))
			{
				Global.p1 = 4;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(535f, 220f, 212f, 146f), string.Empty, chi))
			{
				Global.p1 = 3;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(785f, 220f, 212f, 146f), string.Empty, sco))
			{
				Global.p1 = 7;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(1035f, 220f, 212f, 146f), string.Empty, wal))
			{
				Global.p1 = 9;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(35f, 420f, 212f, 146f), string.Empty, bel))
			{
				Global.p1 = 1;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(285f, 420f, 212f, 146f), string.Empty, thi))
			{
				Global.p1 = 8;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(535f, 420f, 212f, 146f), string.Empty, ire))
			{
				Global.p1 = 6;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(785f, 420f, 212f, 146f), string.Empty, ger))
			{
				Global.p1 = 5;
				nam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect(1035f, 420f, 212f, 146f), string.Empty, bra))
			{
				Global.p1 = 2;
				nam2 = true;
				c1 = false;
			}
		}
		else if (nam2)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), obg);
			GUI.Label(new Rect(450f, 230f, 400f, 40f), string.Empty, tbox2);
			// Same rules as the first name: three characters to continue, at most nine kept, saved
			// under p2n.
			Global.name2 = GUI.TextField(new Rect(450f, 275f, 300f, 100f), Global.name2, tboxtext2);
			if (Global.name2.Length > 2 && GUI.Button(new Rect(1010f, 720f, 230f, 60f), string.Empty, next))
			{
				if (Global.name2.Length > 9)
				{
					Global.name2 = Global.name2.Substring(0, 9);
				}
				PlayerPrefs.SetString("p2n", Global.name2);
				c2 = true;
				nam2 = false;
			}
		}
		else if (c2)
		{
			// Same grid and indices as for the first player, but it writes Global.p2 and moves to
			// the versus screen. Both players may pick the same flag.
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), select_country_bg);
			if (GUI.Button(new Rect(35f, 220f, 212f, 146f), string.Empty, aus))
			{
				Global.p2 = 0;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(285f, 220f, 212f, 146f), string.Empty, eng))
			{
				Global.p2 = 4;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(535f, 220f, 212f, 146f), string.Empty, chi))
			{
				Global.p2 = 3;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(785f, 220f, 212f, 146f), string.Empty, sco))
			{
				Global.p2 = 7;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(1035f, 220f, 212f, 146f), string.Empty, wal))
			{
				Global.p2 = 9;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(35f, 420f, 212f, 146f), string.Empty, bel))
			{
				Global.p2 = 1;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(285f, 420f, 212f, 146f), string.Empty, thi))
			{
				Global.p2 = 8;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(535f, 420f, 212f, 146f), string.Empty, ire))
			{
				Global.p2 = 6;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(785f, 420f, 212f, 146f), string.Empty, ger))
			{
				Global.p2 = 5;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect(1035f, 420f, 212f, 146f), string.Empty, bra))
			{
				Global.p2 = 2;
				vs = true;
				c2 = false;
			}
		}
		else if (vs)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), obg);
			// Both indices come from the flag grid, so they stay within the ten-slot flags array.
			GUI.DrawTexture(new Rect(180f, 254f, 420f, 292f), flags[Global.p1]);
			GUI.DrawTexture(new Rect(680f, 254f, 420f, 292f), flags[Global.p2]);
			GUI.Label(new Rect(0f, 0f, native_width, native_height), "VS", labelStyle);
			GUI.Label(new Rect(180f, 550f, 420f, 100f), Global.name1, labelStyle);
			GUI.Label(new Rect(680f, 550f, 420f, 100f), Global.name2, labelStyle);
			if (GUI.Button(new Rect(1010f, 720f, 230f, 60f), string.Empty, next))
			{
				admobController.SendMessage("ShowInterstitial");
				Application.LoadLevel("Play");
			}
		}
		// Drawn after the chain, so when set it covers whatever screen was drawn.
		if (loading)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), dark);
			// Centres the loading image. lod.width / 2 is integer division, so a 101-wide image is
			// offset by 50 from x 640.
			GUI.DrawTexture(new Rect(native_width / 2f - lod.width / 2, native_height / 2f - lod.height / 2, lod.width, lod.height), lod);
		}
	}

	/// <summary>
	/// Puts the menu back on the main screen and clears help and the practice info screen; the
	/// other setup flags keep their values.
	/// </summary>
	public virtual void not_end()
	{
		isplay = true;
		ishelp = false;
		isquit = false;
		pinfo = false;
	}

	public virtual void Main()
	{
	}
}
