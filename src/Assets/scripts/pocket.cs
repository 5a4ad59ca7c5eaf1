/*
 * When a ball enters a pocket's trigger, stores its name and sets pot in static fields. It sets
 * fal for a red potted while Controller.red is false, or for a colour potted while neither of that
 * colour's two Controller flags is set. The ball is destroyed in every case.
 */
using UnityEngine;

[System.Serializable]
public class pocket : MonoBehaviour {

	static public bool pot;
	static public bool fal;
	static public string naam;

	void OnTriggerEnter (Collider other)
	{
		naam = other.gameObject.name;
		pot = true;
		if (naam.StartsWith("red")) {
			if (!Controller.red)
				fal = true;
		} else if (naam != "manna(Clone)") {
			if ((naam == "yellow(Clone)" && !Controller.yel && !Controller.tyel) || (naam == "green(Clone)" && !Controller.gre && !Controller.tgre) || (naam == "brown(Clone)" && !Controller.bro && !Controller.tbro)
				|| (naam == "blue(Clone)" && !Controller.blu && !Controller.tblu) || (naam == "pink(Clone)" && !Controller.pin && !Controller.tpin) || (naam == "black(Clone)" && !Controller.bla && !Controller.tbla))
				fal = true;
		}
		Destroy(other.gameObject);
	}
}
