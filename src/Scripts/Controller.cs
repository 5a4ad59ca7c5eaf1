/*
 * Runs a two-player snooker table on touch input. It spawns and freezes the balls and lets the
 * player drag the cue ball inside a half-disc zone. It turns the camera and danda around the cue
 * ball to aim, charges a power meter and strikes. Update reads flags from pocket and ball
 * (pocket.pot with pocket.naam, ball.next, ball.foul, pocket.fal), updates the static target flags
 * and the pending minus/plus, and calls regen. regen applies the score, switches turns and
 * re-poses the camera and danda for the next shot. OnGUI draws all screens in a 1280x800 virtual
 * space and starts action() when the hit button is let go.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour
{
	

	public void Awake()
	{
	}

	/// <summary>
	/// Prefabs instantiated in Start and again whenever a pocketed colour is respotted; Unity names
	/// each copy with a "(Clone)" suffix, which the Find calls and the pocket.naam checks below
	/// rely on.
	/// </summary>
	public GameObject ball_pre;
	public GameObject yellow_pre;
	public GameObject green_pre;
	public GameObject brown_pre;
	public GameObject blue_pre;
	public GameObject pink_pre;
	public GameObject black_pre;
	
	public GameObject dup;
	public GameObject laal;
	public GameObject tble;
	
	/// <summary>
	/// Looked up by name in Start, replace_cue_ball and the placement Done button; a ball that is
	/// not found stays null, and every freeze or unfreeze step skips it.
	/// </summary>
	private GameObject red1;
	private GameObject red2;
	private GameObject red3;
	private GameObject red4;
	private GameObject red5;
	private GameObject red6;
	private GameObject red7;
	private GameObject red8;
	private GameObject red9;
	private GameObject red10;
	private GameObject yellow;
	private GameObject green;
	private GameObject brown;
	private GameObject blue;
	private GameObject pink;
	private GameObject black;
	
	/// <summary>
	/// Current cue ball; replace_cue_ball overwrites it with a new instance, and aiming, the
	/// trajectory ray and regen's camera pose all read its position.
	/// </summary>
	private GameObject ball_main;
	private GameObject ball_yellow;
	private GameObject ball_green;
	private GameObject ball_brown;
	private GameObject ball_blue;
	private GameObject ball_pink;
	private GameObject ball_black;
	
	public GameObject danda;
	public GameObject top_cam;
	
	/// <summary>
	/// Shot direction taken from the main camera's forward vector on release and again in action();
	/// only its x and z feed the cue force.
	/// </summary>
	[System.NonSerialized] public static Vector3 dir;
	
	private Vector2 startPos;
	private Vector2 endPos;
	private Vector2 force;
	
	/// <summary>
	/// Only x and z are ever assigned, so y stays 0 and the trajectory ray is always horizontal.
	/// </summary>
	private Vector3 fwd;
	
	/// <summary>
	/// Camera pose saved in Start; regen restores it first, then re-poses relative to the cue ball.
	/// </summary>
	private Vector3 cam_pos;
	private Vector3 cam_rot;
	
	private RaycastHit hit;
	private RaycastHit ray_hit;
	private RaycastHit mid_hit;
	/// <summary>
	/// Radius of the half-disc around (-20.3, -1.535591, 6.15) that FixedUpdate keeps the cue ball
	/// in while mset is set.
	/// </summary>
	public float radius=4;
	private float distance;
	
	private float foul_time;
	private float foul_width;
	private float foul_height;
	
	/// <summary>
	/// Chalk level: each shot in action() steps it 900, 800, 600, 400, and the chalk button sets it
	/// back to 900; here it only selects which of the l1 to l4 button styles is drawn.
	/// </summary>
	[System.NonSerialized] public static float clevel;
	
	private int cbcount;

	public LineRenderer lr;			//For middle cue ball line animation
	public LineRenderer blr;

	/// <summary>
	/// Set by action() for the whole shot and cleared by regen; while it is set the trajectory line
	/// is hidden.
	/// </summary>
	private bool shooting;
	/// <summary>
	/// False while the hit button is held or after Once(); Update only aims while it is true, and
	/// OnGUI fires the shot on the first Repaint after it went false with the button up.
	/// </summary>
	private bool hit_released;
	private bool shot=false;
	private bool flik;
	private bool daction=false;
	
	private bool isGameOver=false;
	private bool isGamePaused=false;

	/// <summary>
	/// Shot controls visible; regen sets it when a turn is ready and action() clears it once the
	/// cue is pushed.
	/// </summary>
	private bool btn=false;
	private bool cue_point=false;
	/// <summary>
	/// Starts the foul banner in OnGUI, which clears it again when the banner's time runs out.
	/// </summary>
	private bool fol;
	
	/// <summary>
	/// Cue-ball placement mode: FixedUpdate moves the ball by touch, the object balls stay frozen
	/// and regen skips scoring.
	/// </summary>
	[System.NonSerialized] public static bool mset;
	
	/// <summary>
	/// Target flags: the HUD shows the first set one in the order red, any, yel, gre, bro, blu,
	/// pin, bla. A pot of the ball whose flag is set, with no pending penalty, scores and moves the
	/// flag on.
	/// </summary>
	[System.NonSerialized] public static bool red;
	[System.NonSerialized] public static bool any=false;
	[System.NonSerialized] public static bool yel=false;
	[System.NonSerialized] public static bool gre=false;
	[System.NonSerialized] public static bool bro=false;
	[System.NonSerialized] public static bool blu=false;
	[System.NonSerialized] public static bool pin=false;
	[System.NonSerialized] public static bool bla=false;
	
	/// <summary>
	/// Read when sizing a penalty while any is set; Start and regen clear all of them.
	/// </summary>
	[System.NonSerialized] public static bool tyel=false;
	[System.NonSerialized] public static bool tgre=false;
	[System.NonSerialized] public static bool tbro=false;
	[System.NonSerialized] public static bool tblu=false;
	[System.NonSerialized] public static bool tpin=false;
	[System.NonSerialized] public static bool tbla=false;
	
	[System.NonSerialized] public static bool splash;
	
	/// <summary>
	/// Kept in step with the camera height in Update, so vertical drags only move the camera while
	/// y is between 1 and 10.
	/// </summary>
	private bool can_lower;
	private bool can_raise;
	/// <summary>
	/// Set by regen after a foul in mode 1; shows the play-again prompt and blocks aiming and the
	/// shot controls until it is answered.
	/// </summary>
	private bool wari_change=false;
	
	/// <summary>
	/// The camu_t and camu_3d buttons set tcam and mycam together. When mycam is true the top
	/// camera stays on and aiming uses the raw finger delta. When it is false, regen switches
	/// top_cam off and aiming uses the total drag.
	/// </summary>
	private bool tcam=false;
	private bool mycam=false;
	private bool camo=false;

	/// <summary>
	/// Virtual GUI size; OnGUI scales everything from this to the real screen.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	
	/// <summary>
	/// Progress of the current rise or fall of the power meter; the Lerp clamps it to 0..1.
	/// </summary>
	private float meter_time=0;
	/// <summary>
	/// Shot power in 0..5. It keeps its last meter value after release, and action() multiplies it
	/// by 400 and 1000.
	/// </summary>
	[System.NonSerialized] public static float power;
	private float stime;
	private float svalue;
	private float tip_y;
	private float tip_x;
	private float aim_time;

	/// <summary>
	/// Foul banner countdown: it starts at 5 and the banner is dropped once it falls below 1, so
	/// the banner shows for about 4 s.
	/// </summary>
	private float rem_time=5;
	
	private float Radius=2;
	
	private float Dist;
	
	/// <summary>
	/// Budget for the "Turn..." label. It drains at half speed, so the label shows for about 6 s,
	/// and it is reset to 3 whenever the shot controls are hidden.
	/// </summary>
	private float turn_time=3;
	
	/// <summary>
	/// Even while the meter rises and odd while it falls; reset to 0 on release.
	/// </summary>
	private int inc_dec;
	private int nor;
	
	/// <summary>
	/// Pending penalty for the current shot, set by the foul checks in Update. regen applies it and
	/// zeroes it, and any non-zero value stops a pot from scoring.
	/// </summary>
	[System.NonSerialized] public static int minus;
	/// <summary>
	/// Points from the latest legal pot; regen adds them to the current player's score and zeroes
	/// this.
	/// </summary>
	private int plus=0;
	private int camscene;
	
	/// <summary>
	/// Penalties are subtracted from the shooter's own score, so these can go negative.
	/// </summary>
	private int score1;
	private int score2;
	
	public GUIStyle hit_btn;
	public GUIStyle point;	
	public GUIStyle labelStyle;
	public GUIStyle cStyle;
	public GUIStyle camu_t;
	public GUIStyle camu_3d;
	public GUIStyle done;
	
	public GUIStyle pause;
	public GUIStyle yes;
	public GUIStyle no;
	
	public Texture pb_bg;
	public Texture pb;
	
	public Texture dark;
	public Texture game_pause;
	public Texture game_over;
	public Texture dot;
	
	public Texture nany;
	public Texture nred;
	public Texture nyellow;
	public Texture ngreen;
	public Texture nbrown;
	public Texture nblue;
	public Texture npink;
	public Texture nblack;
	public Texture patti;
	public Texture gpatti;
	public Texture spatti;
	public Texture teer;
	
	public Texture[] flags=new Texture[10];
	
	public Texture kpp;
	
	public Texture gameover;
	public Texture gamepaused;
	public Texture fool;
	
	public GUIStyle l1;
	public GUIStyle l2;
	public GUIStyle l3;
	public GUIStyle l4;
	
	public GUIStyle pont;
	
	public GUIStyle mainmenu;
	public GUIStyle resume;
	public GUIStyle restart;
	
	/// <summary>
	/// Bounciness set from the cue-point overlay; Start and regen put it back to 0.5.
	/// </summary>
	public PhysicMaterial metal;
	public AudioClip chalk;
	public AudioClip hit_sound;
	
	[System.NonSerialized] public static bool admobbannerController = false;
	
	/// <summary>
	/// Found by its "ads" tag in Start; the pause and game-over buttons send it named messages.
	/// </summary>
	public GameObject admobController;

	/// <summary>
	/// Lets the pause screen send its ShowUnityAd and RequestBanner messages only once per scene
	/// load.
	/// </summary>
	public bool One_time = false;
	
	public void Start()
	{
		// The pause button sets the time scale to 0, and that setting outlives a scene load, so a
		// restart from the pause menu would otherwise begin frozen.
		Time.timeScale = 1f;
		One_time = true;
		splash=true;
		cam_pos=this.transform.position;
		cam_rot=this.transform.eulerAngles;
		// The game opens in cue-ball placement; the Done button in OnGUI ends it.
		mset=true;
		clevel=900;
		power=0;
		
		isGameOver=false;
		isGamePaused=false;
		hit_released=true;
		btn=false;
		
		
		Global.mnum=false;
		score1=0;
		score2=0;
		minus=0;
		plus=0;
		// The Done button and then regen each flip this, so player 1 still takes the first shot
		// (true, then false, then true).
		Global.player1=true;
		can_lower=true;
		can_raise=true;
		red=true;
		// These statics keep their values across a scene reload, so every game must reset them
		// here.
		any=false;
		yel=false;
		gre=false;
		bro=false;
		blu=false;
		pin=false;
		bla=false;
		
		tyel=false;
		tgre=false;
		tbro=false;
		tblu=false;
		tpin=false;
		tbla=false;
		
		// Colour copies created here get names such as "yellow(Clone)", which the Find calls below
		// match.
		ball_main=Instantiate(ball_pre);
		ball_yellow=Instantiate(yellow_pre);
		ball_green=Instantiate(green_pre);
		ball_brown=Instantiate(brown_pre);
		ball_blue=Instantiate(blue_pre);
		ball_pink=Instantiate(pink_pre);
		ball_black=Instantiate(black_pre);
		// The cue stays hidden until regen shows it for the first shot.
		danda.SetActive(false);
		top_cam.SetActive(true);
		
		metal.bounciness=0.5f;
		// Freezing every ball keeps the pack still while the cue ball is dragged into place; the
		// placement Done button unfreezes them.
		red1=GameObject.Find("red1");
		red2=GameObject.Find("red2");
		red3=GameObject.Find("red3");
		red4=GameObject.Find("red4");
		red5=GameObject.Find("red5");
		red6=GameObject.Find("red6");
		red7=GameObject.Find("red7");
		red8=GameObject.Find("red8");
		red9=GameObject.Find("red9");
		red10=GameObject.Find("red10");
		yellow=GameObject.Find("yellow(Clone)");
		green=GameObject.Find("green(Clone)");
		brown=GameObject.Find("brown(Clone)");
		blue=GameObject.Find("blue(Clone)");
		pink=GameObject.Find("pink(Clone)");
		black=GameObject.Find("black(Clone)");
		
		if(red1!=null)
			red1.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red2!=null)
			red2.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red3!=null)
			red3.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red4!=null)
			red4.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red5!=null)
			red5.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red6!=null)
			red6.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red7!=null)
			red7.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red8!=null)
			red8.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red9!=null)
			red9.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red10!=null)
			red10.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(yellow!=null)
			yellow.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(green!=null)
			green.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(brown!=null)
			brown.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(blue!=null)
			blue.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(pink!=null)
			pink.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(black!=null)
			black.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		
		Handheld.StopActivityIndicator ();

		admobbannerController = true;

		admobController = GameObject.FindGameObjectWithTag ("ads");
	}

	public void FixedUpdate()
	{

		//=====for cue ball===============

		if(mset)
		{
			//checks if any touch performed
			foreach (Touch touch in Input.touches)
			
				if (touch.phase == TouchPhase.Moved)
			{
				// Each moved touch steps the ball 0.08 along x and/or z by the sign of the finger
				// delta, not its size.
				if (touch.deltaPosition.x > 0)
			{
				ball_main.transform.position = new Vector3(ball_main.transform.position.x+0.08f,ball_main.transform.position.y,ball_main.transform.position.z);
			}

				else if (touch.deltaPosition.x < 0)
			{
				ball_main.transform.position=new Vector3(ball_main.transform.position.x-0.08f,ball_main.transform.position.y,ball_main.transform.position.z);
			}
				
				if (touch.deltaPosition.y > 0)
			{
				ball_main.transform.position = new Vector3(ball_main.transform.position.x,ball_main.transform.position.y,ball_main.transform.position.z+0.08f);
			}

				else if (touch.deltaPosition.y < 0)
			{
				ball_main.transform.position=new Vector3(ball_main.transform.position.x,ball_main.transform.position.y,ball_main.transform.position.z-0.08f);
			}
					// Distance to the zone centre, with y included.
					distance=Vector3.Distance(ball_main.transform.position,new Vector3(-20.3f,-1.535591f,6.15f));
				// Capping x at -20.3 cuts the circle in half, giving a half-disc.
				if(ball_main.transform.position.x>-20.3f)
					ball_main.transform.position=new Vector3(-20.3f,ball_main.transform.position.y,ball_main.transform.position.z);
				// Moves the ball back toward the centre by exactly the overshoot. Example: radius
				// 4 and the ball 5 units out along -x gives a delta of length 1 toward the centre,
				// so the ball ends 4 units out.
				if(distance>radius)
			{
					Vector3 delta=new Vector3(-20.3f,-1.535591f,6.15f)-ball_main.transform.position;
					delta=delta.normalized;
					delta *= ((distance-radius));
					ball_main.transform.position=ball_main.transform.position+delta;
				}
			}
		}
	}

	public IEnumerator replace_cue_ball()
	{

		// WaitForSeconds uses scaled time, so this wait stalls while the game is paused.
		yield return new WaitForSeconds(2f);
		// The new cue ball starts a fresh placement phase, and the balls are frozen again so they
		// stay still meanwhile.
		ball_main=Instantiate(ball_pre);
		mset=true;
		
		red1=GameObject.Find("red1");
		red2=GameObject.Find("red2");
		red3=GameObject.Find("red3");
		red4=GameObject.Find("red4");
		red5=GameObject.Find("red5");
		red6=GameObject.Find("red6");
		red7=GameObject.Find("red7");
		red8=GameObject.Find("red8");
		red9=GameObject.Find("red9");
		red10=GameObject.Find("red10");
		yellow=GameObject.Find("yellow(Clone)");
		green=GameObject.Find("green(Clone)");
		brown=GameObject.Find("brown(Clone)");
		blue=GameObject.Find("blue(Clone)");
		pink=GameObject.Find("pink(Clone)");
		black=GameObject.Find("black(Clone)");
		
		if(red1!=null)
			red1.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red2!=null)
			red2.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red3!=null)
			red3.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red4!=null)
			red4.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red5!=null)
			red5.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red6!=null)
			red6.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red7!=null)
			red7.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red8!=null)
			red8.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red9!=null)
			red9.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(red10!=null)
			red10.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(yellow!=null)
			yellow.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(green!=null)
			green.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(brown!=null)
			brown.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(blue!=null)
			blue.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(pink!=null)
			pink.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		if(black!=null)
			black.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		
		
		// With mset set, regen only flips Global.player1. A penalty still pending is applied when
		// Done ends placement. Example: player 1 pots the cue ball and minus becomes 4. This regen
		// flips to player 2, and Done flips back to player 1. The scoring regen then takes 4 from
		// score1 and passes the turn to player 2.
		regen();
	}

	void cbb()
	{

	}
	
	
	// Update is called once per frame
	public void Update()
	{

		//==============================Ball pocketed==============================
		
		if(pocket.pot && pocket.naam == "manna(Clone)")
	{
		
		// Cue ball pocketed. This block does not wait for ball.next and does not clear it.
		pocket.pot=false;
		cbcount++;
		if(cbcount%3==0)
			cbb();
		fol=true;
		
		// The penalty is the value of the current target, at least 4, and the minus<N guards keep
		// a larger one. Example: with blu set and minus 0, minus becomes 5. With red set and minus
		// already 6, every branch fails and minus stays 6.
		if((minus<4) && (red || yel || gre || bro || (any && (tyel || tgre || tbro))))
			minus=4;
		
		else if( (minus<5) && (blu  ||  (any && tblu) ))
			minus=5;
		
		
		else if(  (minus<6) && (pin  || (any && tpin)  ) )
			minus=6;
		
		
		else if(bla  || (any && tbla))
			minus=7;
		else if(minus<4)
			minus=4;
		
		
		// Scoring waits for replace_cue_ball and the later Done press.
		StartCoroutine(replace_cue_ball());
	}
		
		
		
		
		
		//==============================Ball pocketed==============================

		
		
		if(pocket.pot && pocket.naam == "yellow(Clone)" && ball.next)
	{
		
		// Like every object-ball block, this needs ball.next as well as pocket.pot, so a pot
		// flagged earlier waits until ball.next is set. Each block clears pocket.pot, so the
		// blocks after it skip this frame.
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Yellow was the target and nothing is pending: 2 points, green becomes the target and the
		// yellow stays off the table.
		if(yel && minus==0)
		{
			yel=false;
			gre=true;
			plus=2;
		}
		else if(any && tyel)
		{
			// Yellow taken while any and tyel are set: 2 points, the target goes back to red and a
			// new yellow instance is respotted.
			any=false;
			tyel=false;
			red=true;
			plus=2;
			
			ball_yellow=Instantiate(yellow_pre);
		}
		else
		{
			
			// Any other yellow pot is a foul. A set t flag assigns its value directly, otherwise
			// minus is raised to at least 4, and the ball is respotted.
			if(any && tblu)
				minus=5;
			else if(any && tpin)
				minus=6;
			else if(any && tbla)
				minus=7;
			else if(minus<4)
				minus=4;
			
			ball_yellow=Instantiate(yellow_pre);
		}
		
		ball.next=false;
		pocket.pot=false;
		regen();
	}
		
		if(pocket.pot && pocket.naam == "green(Clone)" && ball.next)
	{	
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Same pattern as yellow, worth 3, with brown next.
		if(gre && minus==0)
		{
			gre=false;
			bro=true;
			plus=3;
		}
		else if(any && tgre)
		{
			any=false;
			tgre=false;
			red=true;
			plus=3;
			ball_green=Instantiate(green_pre);
		}
		else
		{
			if(any && tblu)
				minus=5;
			else if(any && tpin)
				minus=6;
			else if(any && tbla)
				minus=7;
			else if(minus<4)
				minus=4;
			
			ball_green=Instantiate(green_pre);
		}
		
		ball.next=false;
		pocket.pot=false;

		regen();
	}
		
		if(pocket.pot && pocket.naam == "brown(Clone)" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Same pattern, worth 4, with blue next.
		if(bro && minus==0)
		{
			bro=false;
			blu=true;
			plus=4;
		}
		else if(any && tbro)
		{
			any=false;
			tbro=false;
			red=true;
			plus=4;
			ball_brown=Instantiate(brown_pre);
		}
		else
		{
			if(any && tblu)
				minus=5;
			else if(any && tpin)
				minus=6;
			else if(any && tbla)
				minus=7;
			else if(minus<4)
				minus=4;
			
			ball_brown=Instantiate(brown_pre);
		}
		
		ball.next=false;
		pocket.pot=false;

		regen();
	}
		
		if(pocket.pot && pocket.naam == "blue(Clone)" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Same pattern, worth 5; a foul here is at least 5.
		if(blu && minus==0)
		{
			blu=false;
			pin=true;
			plus=5;
		}
		else if(any && tblu)
		{
			any=false;
			tblu=false;
			red=true;
			plus=5;
			ball_blue=Instantiate(blue_pre);
		}
		else
		{
			if(any && tpin)
				minus=6;
			else if(any && tbla)
				minus=7;
			else if(minus<5)
				minus=5;
			
			ball_blue=Instantiate(blue_pre);
		}
		
		ball.next=false;
		pocket.pot=false;

		regen();
	}
		
		if(pocket.pot && pocket.naam == "pink(Clone)" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Same pattern, worth 6; a foul here is at least 6 and black is next.
		if(pin && minus==0)
		{
			pin=false;
			bla=true;
			plus=6;
		}
		else if(any && tpin)
		{
			any=false;
			tpin=false;
			red=true;
			plus=6;
			ball_pink=Instantiate(pink_pre);
		}
		else
		{
			if(any && tbla)
				minus=7;
			else if(minus<6)
				minus=6;
			
			ball_pink=Instantiate(pink_pre);
		}
		
		ball.next=false;
		pocket.pot=false;

		regen();
	}
		
		if(pocket.pot && pocket.naam == "black(Clone)" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		// Potting the black as the final target adds 7 through regen and sets isGameOver, so OnGUI
		// switches to the result screen; the black is not respotted.
		if(bla)
		{
			bla=false;
			plus=7;
			isGameOver=true;
		}
		else if(any && tbla)
		{
			any=false;
			tbla=false;
			red=true;
			plus=7;
			ball_black=Instantiate(black_pre);
		}
		else
		{
			// Any other black pot is a 7-point foul, and the black is respotted.
			minus=7;
			
			ball_black=Instantiate(black_pre);
		}
		
		ball.next=false;
		pocket.pot=false;

		regen();
	}
		
		
		// The ten red blocks are identical apart from the name they match.
		if(pocket.pot && pocket.naam == "red1" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		// With any set a colour was due, so the red is a foul sized by the t flag. With no t flag
		// set, minus is left as it is. The target returns to red.
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			// regen runs before the flags switch to any, because regen turns a set any back into
			// red. While red is still set, an empty laal makes regen set yel, and the lines below
			// overwrite that. After the last red the player therefore still gets one colour.
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		
		if(pocket.pot && pocket.naam == "red2" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		
		if(pocket.pot && pocket.naam == "red3" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red4" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		if(pocket.pot && pocket.naam == "red5" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red6" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red7" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red8" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red9" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		if(pocket.pot && pocket.naam == "red10" && ball.next)
	{
		
		cbcount++;
			if(cbcount%3==0)
				cbb();
		ball.next=false;
		pocket.pot=false;
		
		if(any)
		{
			//the red ball pocketed
			
			if(tyel || tgre || tbro)
				minus=4;
			else if(tblu)
				minus=5;
			else if(tpin)
				minus=6;
			else if(tbla)
				minus=7;
			
			red=true;
			any=false;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
			
			regen();
		}
		else if(red && minus==0)
		{
			plus=1;
			regen();
			red=false;
			any=true;
			yel=false;
			gre=false;
			bro=false;
			blu=false;
			pin=false;
			bla=false;
		}
		else
			regen();
	}
		
		// ball.next still being set here means no pocket block above consumed it; regen ends the
		// shot.
		if(ball.next)
	{
		ball.next=false;

		regen();
	}
		
		// These flags only start the foul banner; they do not change minus here.
		if(ball.foul)
		{
			ball.foul=false;
			fol=true;
		}
		
		if(pocket.fal)
		{
			pocket.fal=false;
			fol=true;
		}
		
		if(transform.position.y<10)
			can_raise=true;
		else can_raise=false;
		
		if(transform.position.y>1)
			can_lower=true;
		else can_lower=false;
		
		
		// hit_released is false while the meter is charging, so aiming stops during a charge.
		if (Input.touchCount > 0 && btn && !cue_point && hit_released && !wari_change)
    {
			//checks if any touch performed
        Touch touch = Input.GetTouch(0);
			
			if(touch.phase==TouchPhase.Began)
				startPos = touch.position;
			
			else if(touch.phase == TouchPhase.Moved)
			{

				endPos=touch.position;
				// Total drag since the touch began, not the change in this frame.
				force=endPos-startPos;
				
				if(!mset)
				{
					if(mycam==true)
					{
						aim_time+=Time.deltaTime;
						// Lerp clamps t to 0..1, so the turn per frame ramps up from 0 to the full
						// finger delta (x+y, as degrees) over the first second of a drag.
						transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,touch.deltaPosition.y+touch.deltaPosition.x,aim_time));
						danda.transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,touch.deltaPosition.y+touch.deltaPosition.x,aim_time));
					}
					
					else
					{
						// Vertical moves of more than 3 pixels step the camera 0.2 up or down
						// within the can_raise/can_lower window.
						if(touch.deltaPosition.y>3 && can_raise )
							transform.position=new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z);
						else if(touch.deltaPosition.y<-3 && can_lower)
							transform.position=new Vector3(transform.position.x,transform.position.y-0.2f,transform.position.z);
						
						
						aim_time+=Time.deltaTime;
						
						// Example: a drag of 200 px to the right held for 0.5 s gives Lerp(0, 10,
						// 0.5) = 5 degrees this frame. The camera and danda turn by the same angle
						// about the cue ball, so the cue stays lined up with the view.
						transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,force.x/20,aim_time));
						danda.transform.RotateAround(ball_main.transform.position,Vector3.up,Mathf.Lerp(0,force.x/20,aim_time));
						
					}
				}
			}
			
			else if(touch.phase == TouchPhase.Ended)
				aim_time=0;

}

		// The camera's horizontal heading, used as the aim line.
		fwd.x = Camera.main.transform.TransformDirection(Vector3.forward).x;
		fwd.z = Camera.main.transform.TransformDirection(Vector3.forward).z;
		
		
		// The line is drawn in the 3D view or in the top view with tcam set. Its vertex count is
		// set to 0 while shooting, and regen sets it back to 2.
		if(!top_cam.active || (tcam && mycam))
		{
				if(!shooting)
				{
					if(Physics.Raycast(ball_main.transform.position,fwd,out mid_hit))
					{
						//Draw cue trajectory
						lr.SetPosition(0,ball_main.transform.position);	
						lr.SetPosition(1,mid_hit.point);
					}
				}
			
			else lr.SetVertexCount(0);

		}

		}
	
	void cammove()
	{
		// A yaw in [0,90) or [270,360) means the camera faces +z. iTween then moves it to z=32
		// over 3 s and turns it to yaw 180 over 1 s, looking back along the shot from above.
		// Otherwise it goes to z=-20 facing yaw 0.
		if((transform.eulerAngles.y>=0 && transform.eulerAngles.y<90) || ((transform.eulerAngles.y>=270 && transform.eulerAngles.y<360)))
		{	
			iTween.MoveTo (gameObject, new Vector3(-6.5f,45,32), 3);
			
			iTween.RotateTo(gameObject,new Vector3(60,180,0),1);
			
		}
		
		else 
		{
			iTween.MoveTo (gameObject, new Vector3(-6.5f,45,-20), 3);
			
			iTween.RotateTo(gameObject,new Vector3(60,0,0),1);
		}
		
	}
	
	
	IEnumerator action()
	{
		shooting=true;
		// The aim is re-read at strike time in case the view moved after release.
		dir=Camera.main.transform.forward;
		
		// In the 3D view the camera flies overhead; in the top view the top camera is simply
		// switched on.
		if(!mycam)
		{
			cammove();
			camo=true;
		}
		else		top_cam.SetActive(true);
		// The cue is pulled back and, after 0.4 s, pushed forward harder, on x and z only. At
		// power 5 that is 2000 back and then 5000 forward.
		danda.GetComponent<Rigidbody>().AddForce(-dir.x*power*400,0.0f,-dir.z*power*400);
		
		yield return new WaitForSeconds(0.4f);
		
		danda.GetComponent<Rigidbody>().AddForce(dir.x*power*1000,0.0f,dir.z*power*1000);
		
		tcam=false;
		// Hides the shot controls until regen prepares the next turn.
		btn=false;

		// The chalk level wears down one step per shot and stays at 400 once it gets there.
		if(clevel==900)
			clevel=800;
		else if(clevel==800)
			clevel=600;
		else if(clevel==600)
			clevel=400;
	}
	
	void regen()
	{
		// Stops the overhead glide from cammove, so a running tween cannot override the reset pose
		// set below.
		iTween.Stop();

				transform.position=cam_pos;
		transform.eulerAngles=cam_rot;
		camo=false;
		
		
		shooting=false;
		
		if(mset)
			top_cam.SetActive(true);
		
		// Scoring. Example: player 1 pots a red (plus 1, minus 0), so score1 goes up by 1 and
		// player 1 shoots again. A miss with both at zero passes the turn. A 4-point foul takes 4
		// from the shooter and passes the turn.
		if(!mset)
		{
			//Score calculations
			
			if(minus==0 && plus==0)
			{if(Global.player1)
				Global.player1=false;
			else
				Global.player1=true;}
			else if(minus==0)
			{
				if(Global.player1)
					score1=score1+plus;
				else
					score2=score2+plus;
				plus=0;
			}
			else
			{
				if(Global.player1)
					score1=score1-minus;
				else
					score2=score2-minus;
				
				minus=0;
				if(Global.player1)
					Global.player1=false;
				else
					Global.player1=true;
				
				// In mode 1 the incoming player is asked whether the fouler should play again.
				if(Global.mode==1)
					wari_change=true;
			}
			
			
			// The t flags only apply to a single shot.
			tyel=false;
			tgre=false;
			tbro=false;
			tblu=false;
			tpin=false;
			tbla=false;
			
			
			// Undoes any cue-point setting made for the last shot.
			metal.bounciness=0.5f;
			
			
			
			// If any is still set when a shot ends, the colour after a red was not taken, so the
			// target reverts to red.
			if(any)
			{
				any=false;
				red=true;
				
			}
			
			// Once laal has no children and red is the target, the target moves on to yellow.
			if(laal.transform.childCount==0 && red && !any)
			{
				red=false;
				yel=true;
			}
			
			
			// Restores the trajectory line that was hidden while shooting.
			lr.SetVertexCount(2);
			
			// Each of these assignments changes one Euler component. The net camera pose is
			// rotation (20, 90, 0), 12 units toward -x from the cue ball at its z, with the height
			// kept.
			transform.eulerAngles=new Vector3(20,transform.eulerAngles.y,transform.eulerAngles.z);
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,90,transform.eulerAngles.z);
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
			transform.position=new Vector3(ball_main.transform.position.x-12f,transform.position.y,ball_main.transform.position.z);
			transform.position=new Vector3(transform.position.x,transform.position.y,ball_main.transform.position.z);
			
			// The cue gets the matching pose: rotation (357, 270, 0) at the same x and z offset,
			// at a fixed height of -0.8254167.
			danda.transform.eulerAngles=new Vector3(357,danda.transform.eulerAngles.y,danda.transform.eulerAngles.z);
			danda.transform.eulerAngles=new Vector3(danda.transform.eulerAngles.x,270,danda.transform.eulerAngles.z);
			danda.transform.eulerAngles=new Vector3(danda.transform.eulerAngles.x,danda.transform.eulerAngles.y,0);
			danda.transform.position=new Vector3(ball_main.transform.position.x-12f,danda.transform.position.y,danda.transform.position.z);
			danda.transform.position=new Vector3(danda.transform.position.x,-0.8254167f,danda.transform.position.z);
			danda.transform.position=new Vector3(danda.transform.position.x,danda.transform.position.y,ball_main.transform.position.z);
			
			
			// In the 3D view the top camera is turned off for aiming; in the top view tcam
			// re-enables the trajectory line.
			if(mycam==false)
				top_cam.SetActive(false);
			else
				tcam=true;
			
			danda.SetActive(true);
			// Shows the shot controls for the next turn.
			btn=true;
		}
		else
		{
			// During placement only the turn flips; points wait for the Done press.
			if(Global.player1)
				Global.player1=false;
			else
				Global.player1=true;
		}
	}
	
	public void OnGUI()
	{
		
		// Scale factors from the 1280x800 layout. Example: a 2560x1600 screen gives dx = dy = 2.
		float dx = Screen.width / native_width; 
		float dy= Screen.height / native_height;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(dx, dy, 1));
		
		if(isGameOver)
		{
			GUI.DrawTexture(new Rect(250,150,740,540),game_over);
			// Scores are shown as they stand after the final regen.
			GUI.Label(new Rect(0,275,native_width,100),Global.name1+" : "+score1.ToString()+ "   "+ Global.name2+" : "+score2.ToString(),cStyle);
			
			if(score1>score2)
				GUI.Label(new Rect(0,375,native_width,100), Global.name1+" Wins", cStyle);
			else if(score2>score1)
				GUI.Label(new Rect(0,375,native_width,100), Global.name2+" Wins", cStyle);
			else
				GUI.Label(new Rect(0,375,native_width,100), "Match Draw...", cStyle);
			
			if(GUI.Button(new Rect(510,470,260,60),string.Empty,mainmenu))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				// Reloading runs Start again, which resets the statics.
				Application.LoadLevel("main_menu");			
			}
			
			if(GUI.Button(new Rect(510,570,260,60),string.Empty,restart))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				admobController.SendMessage("ShowInterstitial");
				Application.LoadLevel(Application.loadedLevelName);		
			}
		}
		
		else if(isGamePaused)
		{
			// Sends the messages only on the first paused frame, not on every OnGUI call.
			if(One_time){
				Debug.Log ("Pause Done");
				admobController.SendMessage("ShowUnityAd");
				admobController.SendMessage("RequestBanner");
				One_time=false;}
			GUI.DrawTexture(new Rect(250,245,700,350),game_pause);
			if(GUI.Button(new Rect(730,420,180,65),string.Empty,mainmenu))
			{
				admobController.SendMessage("ShowInterstitial");
				admobController.SendMessage("HideBanner");
				
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				Application.LoadLevel("main_menu");			
				
			}
			if(GUI.Button(new Rect(510,420,180,65),string.Empty,restart))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				admobController.SendMessage("ShowInterstitial");
				admobController.SendMessage("HideBanner");
				
				Application.LoadLevel(Application.loadedLevelName);	
				
			}
			
			if(GUI.Button(new Rect(285,420,180,65),string.Empty,resume))
			{
				if(PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(hit_sound);
				}
				isGamePaused=false;
				admobController.SendMessage("HideBanner");
				// Undoes the pause button's time scale of 0, which also lets the WaitForSeconds
				// calls run again.
				Time.timeScale = 1;
			}
		}
		
		else
		{
			if(cue_point)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				
				if(GUI.RepeatButton (new Rect (native_width/2-200, native_height/2-200, 400, 400), "",pont))
					if (Input.touchCount > 0)
				{
					//checks if any touch performed
					Touch touch = Input.GetTouch(0);

					// The touch position is in screen pixels with the origin at the bottom, and it
					// is used without the dx/dy scaling; the drawing flips y with 740 - tip_y.
					if(touch.phase==TouchPhase.Moved)
					{		
						endPos=touch.position;
						tip_y=endPos.y;
						tip_x=endPos.x;
					}
				}
				
				// The tip stays within a 220x300 box.
				tip_y=Mathf.Clamp(tip_y,220,520);
				tip_x=Mathf.Clamp(tip_x,500,720);
				GUI.DrawTexture(new Rect(tip_x,740-tip_y,60,60),dot);
				
				if(GUI.Button(new Rect(10,650,180,80),string.Empty,done))
				{
					// Maps tip height to bounciness. Example: 370 gives 50/300 + 0.33 ≈ 0.50, 520
					// gives ≈ 1.0, and 220 gives ≈ 0.0.
					metal.bounciness=(tip_y-320)/300+0.33f;
					cue_point=false;
				}
			}
			
			
			if(mset)
			{
				GUI.Label(new Rect(0,40,native_width,100),"Place your CueBall...",cStyle);
				if(GUI.Button(new Rect(1070,30,180,80),string.Empty,done))
				{
					// Ending placement unfreezes the pack, then flips the turn before regen flips
					// it back.
					mset=false;


					red1=GameObject.Find("red1");
					red2=GameObject.Find("red2");
					red3=GameObject.Find("red3");
					red4=GameObject.Find("red4");
					red5=GameObject.Find("red5");
					red6=GameObject.Find("red6");
					red7=GameObject.Find("red7");
					red8=GameObject.Find("red8");
					red9=GameObject.Find("red9");
					red10=GameObject.Find("red10");
					yellow=GameObject.Find("yellow(Clone)");
					green=GameObject.Find("green(Clone)");
					brown=GameObject.Find("brown(Clone)");
					blue=GameObject.Find("blue(Clone)");
					pink=GameObject.Find("pink(Clone)");
					black=GameObject.Find("black(Clone)");
					
					if(red1!=null)
						red1.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red2!=null)
						red2.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red3!=null)
						red3.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red4!=null)
						red4.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red5!=null)
						red5.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red6!=null)
						red6.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red7!=null)
						red7.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red8!=null)
						red8.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red9!=null)
						red9.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(red10!=null)
						red10.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(yellow!=null)
						yellow.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(green!=null)
						green.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(brown!=null)
						brown.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(blue!=null)
						blue.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(pink!=null)
						pink.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					if(black!=null)
						black.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
					
					if(Global.player1)
						Global.player1=false;
					else
						Global.player1=true;
					
					regen();
				}
			}
			
			
			//------------------------------------------------------------------------
			if(!mset)
				if(Global.mode==1)
			{
				if(Global.player1)
					GUI.DrawTexture(new Rect(330,50,630,55),patti);
				else
					GUI.DrawTexture(new Rect(330,45,630,65),gpatti);
				
				GUI.Label(new Rect(240,18,200,200),Global.name1, labelStyle);
				// labelStyle is shared by all labels, so the alignment is set to right only for
				// name2 and put back before the scores are drawn.
				labelStyle.alignment = TextAnchor.UpperRight;
				GUI.Label(new Rect(840,18,200,200),Global.name2, labelStyle);
				labelStyle.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(570,60,200,200),score1.ToString(),labelStyle);
				GUI.Label(new Rect(650,60,200,200),score2.ToString(),labelStyle);
				
				// The target icon sits on the side of the player whose turn it is.
				if(Global.player1)
				{
					if(red)
						GUI.DrawTexture(new Rect(495,54,50,50),nred);
					else if(any)
						GUI.DrawTexture(new Rect(495,54,50,50),nany);
					else if(yel)
						GUI.DrawTexture(new Rect(495,54,50,50),nyellow);
					else if(gre)
						GUI.DrawTexture(new Rect(495,54,50,50),ngreen);
					else if(bro)
						GUI.DrawTexture(new Rect(495,54,50,50),nbrown);
					else if(blu)
						GUI.DrawTexture(new Rect(495,54,50,50),nblue);
					else if(pin)
						GUI.DrawTexture(new Rect(495,54,50,50),npink);
					else if(bla)
						GUI.DrawTexture(new Rect(495,54,50,50),nblack);
				}
				else
				{
					if(red)
						GUI.DrawTexture(new Rect(740,54,50,50),nred);
					else if(any)
						GUI.DrawTexture(new Rect(740,54,50,50),nany);
					else if(yel)
						GUI.DrawTexture(new Rect(740,54,50,50),nyellow);
					else if(gre)
						GUI.DrawTexture(new Rect(740,54,50,50),ngreen);
					else if(bro)
						GUI.DrawTexture(new Rect(740,54,50,50),nbrown);
					else if(blu)
						GUI.DrawTexture(new Rect(740,54,50,50),nblue);
					else if(pin)
						GUI.DrawTexture(new Rect(740,54,50,50),npink);
					else if(bla)
						GUI.DrawTexture(new Rect(740,54,50,50),nblack);
				}
				//competition flags
				
				GUI.DrawTexture(new Rect(260,50,80,54),flags[Global.p1]);
				// Global.p1 and Global.p2 index flags, so they must be within its length.
				GUI.DrawTexture(new Rect(965,50,80,54),flags[Global.p2]);
				
			}
			else
			{
				// Modes other than 1 show a single combined score.
				GUI.DrawTexture(new Rect(462,0,356,90),spatti);
				GUI.Label(new Rect(755,28,200,200),(score2+score1).ToString(),labelStyle);
			}
			
			if(btn && !cue_point && !wari_change)
			{
				if(GUI.Button(new Rect(10,550,100,100),string.Empty,point))
				{
					// The tip opens at the middle of the clamp box (610 is the midpoint of
					// 500..720, 370 of 220..520), which gives a bounciness of about 0.5.
					tip_y=370;
					tip_x=610;
					cue_point=true;
				}
				
				if(GUI.Button(new Rect(1170,35,70,74),string.Empty,pause))
				{
					// Sets the time scale to 0, which freezes physics and the WaitForSeconds
					// coroutines until Resume.
					PlayerPrefs.SetInt("showVideo", 1);
					Time.timeScale = 0;
					isGamePaused=true;
				}

				if(Global.mode==1)
					if(Global.player1)
				{
					// OnGUI runs several events per frame; draining only on Repaint counts each
					// frame once.
					if(Event.current.type==EventType.Repaint)
						turn_time-=Time.deltaTime/2;
					if(turn_time>0)
						GUI.Label(new Rect(0,100,native_width,100),Global.name1+" Turn...", cStyle);
					}
				else
				{
						if(Event.current.type==EventType.Repaint)
							turn_time-=Time.deltaTime/2;
						if(turn_time>0)
					GUI.Label(new Rect(0,100,native_width,100),Global.name2+" Turn...", cStyle);
				}
				
				if(clevel==900)
				{
					// Any chalk button restores 900; only its style shows the current level.
					if(GUI.Button(new Rect(15,690,100,100),string.Empty,l1))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(chalk);
						}
						clevel=900;
					}
				}
				
				else if(clevel==800)
				{
					if(GUI.Button(new Rect(15,690,100,100),string.Empty,l2))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(chalk);
						}
						clevel=900;
					}
				}
				
				else if(clevel==600)
				{
					if(GUI.Button(new Rect(15,690,100,100),string.Empty,l3))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(chalk);
						}
						clevel=900;
					}
				}
				
				else if(clevel==400)
				{
					if(GUI.Button(new Rect(15,690,100,100),string.Empty,l4))
					{
						if(PlayerPrefs.GetInt("sound") == 0)
						{
							GetComponent<AudioSource>().PlayOneShot(chalk);
						}
						clevel=900;
					}
				}
				
				if(top_cam.active)
				{
					if(GUI.Button(new Rect(10,30,110,72),string.Empty,camu_t))
					{
						top_cam.SetActive(false);
						tcam=false;
						mycam=false;
					}
				}
				
				else
				{
					if(GUI.Button(new Rect(10,30,110,72),string.Empty,camu_3d))
					{
						top_cam.SetActive(true);
						tcam=true;
						mycam=true;
					}
				}
				
				//meter layout
				GUI.DrawTexture(new Rect(1228,195,20,410),pb_bg);
				// While the button is held, power rises from 0 to 5 and then falls three times as
				// fast, over and over. The bar grows 82 per unit of power up from y=605, so at 5
				// it fills the 410-high background exactly.
				if (GUI.RepeatButton (new Rect (native_width-168, native_height-168, 128, 128),"",hit_btn) && !flik) 
				{
					hit_released=false;
					//meter speed increase and decrease
					if(inc_dec%2==0)
					{
						// Once meter_time reaches 1, the Lerp clamps power to exactly 5, which
						// flips the direction.
						meter_time+=Time.deltaTime;
						power=Mathf.Lerp(0,5,meter_time);
						
						if(power==5)
						{
							meter_time=0;
							inc_dec++;
						}
					}
					
					else
					{
						meter_time+=Time.deltaTime*3;
						power=Mathf.Lerp(5,0,meter_time);
						
						if(power==0)
						{
							meter_time=0;
							inc_dec++;
						}
					}
					
					//meter maintained when released detected
					GUI.DrawTexture(new Rect(1230,605,20,-82*power),pb);
				}
				
				else if(Event.current.type==EventType.Repaint && !hit_released)
				{
					Debug.Log("Y0");
					
					// The first Repaint with the button up after a charge resets the meter but
					// keeps power, then strikes.
					hit_released=true;
					
					meter_time=0;
					inc_dec=0;
					stime=0;
					dir=Camera.main.transform.forward;
					if(!flik)
						StartCoroutine(action());
				}
			}
			else
				turn_time=3;
			
			// The banner grows from nothing to 270x100 over about 2 s, centred, and disappears
			// once rem_time drops below 1.
			if(fol && Event.current.type==EventType.Repaint)
			{
				rem_time-=Time.deltaTime;
				if(rem_time<1)
				{
					foul_time=0;
					fol=false;
					rem_time=5;
				}
				else
				{
					foul_time+=Time.deltaTime/2;
					foul_width=Mathf.Lerp(0,270,foul_time);
					foul_height=Mathf.Lerp(0,100,foul_time);
					GUI.DrawTexture(new Rect(native_width/2-foul_width/2,native_height/2-foul_height/2,foul_width,foul_height),fool);
				}
			}
			
			if(wari_change)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),dark);
				
				// After a foul the turn has already passed. If player1 is now set, the fouler was
				// player 2, so the prompt names name2. Yes flips the turn back to the fouler, and
				// No leaves it as it is.
				if(Global.player1)
					GUI.Label(new Rect(170,280,940,100),"Do you Want " +Global.name2+" to Play Again?", cStyle);
				else
					GUI.Label(new Rect(170,280,940,100),"Do you Want " +Global.name1+" to Play Again?", cStyle);
				
				if(GUI.Button(new Rect(300,450,262,66),string.Empty,no))
					wari_change=false;
				
				if(GUI.Button(new Rect(720,450,262,66),string.Empty,yes))
				{
					if(Global.player1)
						Global.player1=false;
					else
						Global.player1=true;
					
					wari_change=false;
				}
			}
		}
	}

	
	public void Once()
	{
		// Blocks aiming in Update. While the shot controls are showing, it also makes the next
		// Repaint with the hit button up start action().
		hit_released=false;
	}
	
	public void Main(){}
	
}
