/*
 * Judges each cue-ball shot and enforces first-contact rules for a snooker-style table. A
 * cue-stick trigger in OnTriggerEnter pushes the ball and, half a second later, sets the shared
 * stop flag; Update then waits for every ball to settle, zeroes all motion, schedules next through
 * end_shot and flags a foul if the first contact never came. OnCollisionEnter classifies that
 * first contact against Controller's target flags, setting foul and raising Controller.minus. The
 * ball references are filled only by Main, so settling and zeroing skip any ball it has not found.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ball : MonoBehaviour
{
	/// <summary>
	/// Holds the cue stick found by name on contact; it is used to stop and hide the stick after
	/// the strike.
	/// </summary>
	private GameObject danda;
	/// <summary>
	/// The references from here to black stay null until Main runs; every use of them checks for
	/// null first.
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
	/// Clips for ball-on-ball contact, cue-on-ball strike and cushion contact, played only when the
	/// "sound" preference is 0.
	/// </summary>
	public AudioClip b2b;
	public AudioClip b2s;
	public AudioClip side;
	/// <summary>
	/// Shared between instances: true from half a second after a strike until all balls settle.
	/// </summary>
	static public bool stop;
	/// <summary>
	/// Shared; becomes true two seconds after a shot settles, and Start may also set it for the
	/// first instance in a run.
	/// </summary>
	static public bool next;
	/// <summary>
	/// Per instance; true once the current shot has made a classified contact, which locks out
	/// later contacts until the shot settles.
	/// </summary>
	private bool tch;
	/// <summary>
	/// Shared; set by a wrong first contact or by no contact at all, and cleared only in Start.
	/// </summary>
	static public bool foul;

	/// <summary>
	/// Resets the shot flags when the component starts.
	/// </summary>
	public virtual void  Start ()
	{
		stop = false;
		// Only the first instance to start while Global.mnum is false gets next set to true; it
		// also sets Global.mnum so later starts get false.
		if ( ! (Global.mnum)) {
			next = true;
			Global.mnum = true;
		} else
			next = false;
		foul = false;
	}

	/// <summary>
	/// Runs the end-of-shot check every frame while a shot is in progress.
	/// </summary>
	public virtual void  Update ()
	{
		// A shot counts as settled only when the cue ball is below 0.2 and every found ball is
		// below 0.5; any ball at 0.5 or faster returns early and the check repeats next frame.
		if (stop)
		if (GetComponent<Rigidbody>().velocity.magnitude < 0.2f) {
			if (red1 != null)
			if (red1.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red2 != null)
			if (red2.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red3 != null)
			if (red3.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red4 != null)
			if (red4.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red5 != null)
			if (red5.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red6 != null)
			if (red6.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red7 != null)
			if (red7.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red8 != null)
			if (red8.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red9 != null)
			if (red9.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (red10 != null)
			if (red10.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (yellow != null)
			if (yellow.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (green != null)
			if (green.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (brown != null)
			if (brown.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (blue != null)
			if (blue.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (pink != null)
			if (pink.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			if (black != null)
			if (black.GetComponent<Rigidbody>().velocity.magnitude >= 0.5f)
				return;
			// Clearing stop first makes this settle block run once per shot.
			stop = false;
			// Slow balls are stopped outright so that none keeps drifting after the shot is
			// judged.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			if (red1 != null) {
			red1.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red2 != null) {
			red2.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red3 != null) {
			red3.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red4 != null) {
			red4.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red5 != null) {
			red5.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red5.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red6 != null) {
			red6.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red6.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red7 != null) {
			red7.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red7.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red8 != null) {
			red8.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red8.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red9 != null) {
			red9.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red9.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (red10 != null) {
			red10.GetComponent<Rigidbody>().velocity = Vector3.zero;
			red10.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (yellow != null) {
			yellow.GetComponent<Rigidbody>().velocity = Vector3.zero;
			yellow.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (green != null) {
			green.GetComponent<Rigidbody>().velocity = Vector3.zero;
			green.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (brown != null) {
			brown.GetComponent<Rigidbody>().velocity = Vector3.zero;
			brown.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (blue != null) {
			blue.GetComponent<Rigidbody>().velocity = Vector3.zero;
			blue.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (pink != null) {
			pink.GetComponent<Rigidbody>().velocity = Vector3.zero;
			pink.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			if (black != null) {
			black.GetComponent<Rigidbody>().velocity = Vector3.zero;
			black.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			}
			// end_shot runs on its own, so next turns true two seconds later while the foul check
			// below finishes in this frame.
			StartCoroutine(end_shot());
			// If tch is still false, the cue ball touched no listed ball: that is a foul whose
			// penalty depends on the target. Otherwise tch is reset for the next shot.
			if ( ! (tch)) {
				Debug.Log ("FOULLLLL");
				foul = true;
				// Target blue with minus at 0: the first test fails because blue is not in its
				// list, the second gives minus = 5. Target red with minus already 4 matches no
				// branch, so minus stays 4.
				if (Controller.minus < 4 && (Controller .red || Controller .yel ||Controller .gre || Controller .bro || Controller .any)) {
						Controller.minus = 4;
					} else if (Controller.minus < 5 && Controller .blu)
						Controller.minus = 5;
					else if (Controller.minus < 6 && Controller .pin)
						Controller.minus = 6;
					else if (Controller .bla)
						Controller.minus = 7;
			} else
				tch = false;
		}
	}

	/// <summary>
	/// Coroutine that delays the next signal by two seconds after a shot settles.
	/// </summary>
	public IEnumerator end_shot()
	{
		yield return new WaitForSeconds(2);
		next = true;
	}

	/// <summary>
	/// Plays contact sounds, then judges the first contact of a shot against the target colour
	/// chosen in Controller.
	/// </summary>
	virtual public void  OnCollisionEnter ( Collision collision )
	{
		// Ball-on-ball sound plays only while Controller.mset is false; the cushion sound does not
		// depend on it.
		if (PlayerPrefs.GetInt ("sound")==0) {
			// Balls are recognised by exact scene name; the colours carry the "(Clone)" suffix of
			// instantiated objects, the reds do not.
			if (!Controller.mset && (collision.gameObject.name == "red1" || collision.gameObject.name == "red2" || collision.gameObject.name == "red3" || collision.gameObject.name == "red4" || collision.gameObject.name == "red5" || collision.gameObject.name == "red6" || collision.gameObject.name == "red7" || collision.gameObject.name == "red8" || collision.gameObject.name == "red9" || collision.gameObject.name == "red10" || collision.gameObject.name == "yellow(Clone)" || collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)" || collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)")) {
					GetComponent<AudioSource>().PlayOneShot (b2b);
				} else if (collision.gameObject.name == "border")
					GetComponent<AudioSource>().PlayOneShot (side);
		}
		// Only the first classified contact of a shot is judged, and none while Controller.mset is
		// true. Branches are tested in the order red, any, yellow, green, brown, blue, pink,
		// black, so the first true flag wins.
		if(!tch && !Controller.mset)
		if (Controller .red) {
			// Any red is a legal first contact when red is the target.
			if (collision.gameObject.name == "red1" || collision.gameObject.name == "red2" || collision.gameObject.name == "red3" || collision.gameObject.name == "red4" || collision.gameObject.name == "red5" || collision.gameObject.name == "red6" || collision.gameObject.name == "red7" || collision.gameObject.name == "red8" || collision.gameObject.name == "red9" || collision.gameObject.name == "red10") {
				Debug.Log("SAHI SHOTTT");
                tch=true;
			} else if (collision.gameObject.name == "yellow(Clone)" || collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)" || collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				// A wrong colour raises minus to its value, keeping a higher one: 4 for yellow,
				// green and brown, 5 for blue, 6 for pink, 7 for black. Red target, minus 4, hits
				// pink: minus becomes 6.
				if (collision.gameObject.name == "yellow(Clone)" || collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)") {
					if (Controller.minus < 4)
						Controller.minus = 4;
				} else if (collision.gameObject.name == "blue(Clone)") {
					if (Controller.minus < 5)
						Controller.minus = 5;
				} else if (collision.gameObject.name == "pink(Clone)") {
					if (Controller.minus < 6)
						Controller.minus = 6;
				} else if (collision.gameObject.name == "black(Clone)")
					Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul = true;
			}
		} else if (Controller .any) {
			// With any colour allowed, a colour contact is legal and the ball hit is recorded in
			// the matching Controller t-flag.
			if (collision.gameObject.name == "yellow(Clone)" || collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)" || collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch = true;
				if (collision.gameObject.name == "yellow(Clone)")
					Controller.tyel=true;
				else if (collision.gameObject.name == "green(Clone)")
					Controller.tgre=true;
				else if (collision.gameObject.name == "brown(Clone)")
					Controller.tbro=true;
				else if (collision.gameObject.name == "blue(Clone)")
					Controller.tblu=true;
				else if (collision.gameObject.name == "pink(Clone)")
					Controller.tpin=true;
				else if (collision.gameObject.name == "black(Clone)")
					Controller.tbla=true;
			} else  if (collision.gameObject.name == "red1" || collision.gameObject.name == "red2" || collision.gameObject.name == "red3" || collision.gameObject.name == "red4" || collision.gameObject.name == "red5" || collision.gameObject.name == "red6" || collision.gameObject.name == "red7" || collision.gameObject.name == "red8" || collision.gameObject.name == "red9" || collision.gameObject.name == "red10") {
				// A red contact here sets minus to 4 outright, without the comparison the other
				// branches use.
				Controller.minus = 4;
				Debug.Log("GALAT SHOTTT");
				tch=true;
				foul=true;
			}
		}  else if (Controller .yel) {
			// Yellow target: a red contact matches neither list, so tch stays false and a later
			// contact in the same shot can still be judged.
			if (collision.gameObject.name == "yellow(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch=true;
			} else if (collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)" || collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				// Same raise-to-value rule as for a red target, over the colours after yellow.
				if (collision.gameObject.name == "green(Clone)" || collision.gameObject.name == "brown(Clone)") {
					if (Controller.minus < 4)
						Controller.minus = 4;
				} else if (collision.gameObject.name == "blue(Clone)") {
					if (Controller.minus < 5)
						Controller.minus = 5;
				} else if (collision.gameObject.name == "pink(Clone)") {
					if (Controller.minus < 6)
						Controller.minus = 6;
				} else if (collision.gameObject.name == "black(Clone)")
					Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul=true;
			}
		} else if (Controller .gre) {
			// Green target; only brown, blue, pink and black count as wrong contacts.
			if (collision.gameObject.name == "green(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch=true;
			} else if (collision.gameObject.name == "brown(Clone)" || collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				if (collision.gameObject.name == "brown(Clone)") {
					if (Controller.minus < 4)
						Controller.minus = 4;
				} else if (collision.gameObject.name == "blue(Clone)") {
					if (Controller.minus < 5)
						Controller.minus = 5;
				} else if (collision.gameObject.name == "pink(Clone)") {
					if (Controller.minus < 6)
						Controller.minus = 6;
				} else if (collision.gameObject.name == "black(Clone)")
					Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul=true;
			}
		} else if (Controller .bro) {
			// Brown target; blue raises minus to at least 5, pink to at least 6, black sets 7.
			if (collision.gameObject.name == "brown(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch=true;
			} else if (collision.gameObject.name == "blue(Clone)" || collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				if (collision.gameObject.name == "blue(Clone)") {
					if (Controller.minus < 5)
						Controller.minus = 5;
				} else if (collision.gameObject.name == "pink(Clone)") {
					if (Controller.minus < 6)
						Controller.minus = 6;
				} else if (collision.gameObject.name == "black(Clone)")
					Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul=true;
			}
		} else if (Controller .blu) {
			// Blue target; pink or black are the only wrong contacts handled.
			if (collision.gameObject.name == "blue(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch=true;
			} else if (collision.gameObject.name == "pink(Clone)" || collision.gameObject.name == "black(Clone)") {
				if (collision.gameObject.name == "pink(Clone)") {
					if (Controller.minus < 6)
						Controller.minus = 6;
				} else if (collision.gameObject.name == "black(Clone)")
					Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul=true;
			}
		} else if (Controller .pin) {
			// Pink target; black sets minus to 7 and flags a foul.
			if (collision.gameObject.name == "pink(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch = true;
			} else if (collision.gameObject.name == "black(Clone)") {
				Controller.minus = 7;
				Debug.Log("GALAT SHOTTT");
				tch = true;
				foul=true;
			}
		} else if (Controller .bla) {
			// Black target: only a black contact is judged; anything else leaves tch false.
			if (collision.gameObject.name == "black(Clone)") {
				Debug.Log("SAHI SHOTTT");
				tch=true;
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so the half-second wait can follow the strike.
	/// </summary>
	virtual public IEnumerator  OnTriggerEnter ( Collider collision )
	{
		// The trigger acts only for the object named exactly "Cue Stick".
		if (collision.gameObject.name == "Cue Stick") {
			danda = GameObject.Find("Cue Stick");
			if (PlayerPrefs.GetInt ("sound")==0)
			GetComponent<AudioSource>().PlayOneShot (b2s);
			// The force is horizontal, with each component dir * power * clevel / 1.5; dir.x 0.6,
			// power 10, clevel 3 gives 12 on x.
			GetComponent<Rigidbody>().AddForce (Controller.dir.x * Controller.power * Controller.clevel/1.5f,0,Controller.dir.z*Controller.power*Controller.clevel/1.5f);
			// Stopping and disabling the stick keeps it from striking the ball again during the
			// shot.
			danda.GetComponent<Rigidbody>().velocity = Vector3.zero;
			danda.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		    danda.SetActive(false);
			// The delay gives the ball time to pick up speed, so Update does not find it below 0.2
			// and end the shot at once.
			yield return new WaitForSeconds(0.5f);
			stop = true;
		}
	}

	/// <summary>
	/// Looks up every object ball by exact name; any not found stays null and is skipped by Update.
	/// </summary>
	public virtual void  Main ()
	{
		red1 = GameObject.Find("red1");
		red2 = GameObject.Find("red2");
		red3 = GameObject.Find("red3");
		red4 = GameObject.Find("red4");
		red5 = GameObject.Find("red5");
		red6 = GameObject.Find("red6");
		red7 = GameObject.Find("red7");
		red8 = GameObject.Find("red8");
		red9 = GameObject.Find("red9");
		red10 = GameObject.Find("red10");
		// Colours are found under their "(Clone)" names, matching the names tested in
		// OnCollisionEnter.
		yellow = GameObject.Find("yellow(Clone)");
		green = GameObject.Find("green(Clone)");
		brown = GameObject.Find("brown(Clone)");
		blue = GameObject.Find("blue(Clone)");
		pink = GameObject.Find("pink(Clone)");
		black = GameObject.Find("black(Clone)");
	}

}
