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
		} else if (naam != "manna(Clone)" && !Controller.any) {
			if ((naam == "yellow(Clone)" && !Controller.yel) || (naam == "green(Clone)" && !Controller.gre) || (naam == "brown(Clone)" && !Controller.bro)
				|| (naam == "blue(Clone)" && !Controller.blu) || (naam == "pink(Clone)" && !Controller.pin) || (naam == "black(Clone)" && !Controller.bla))
				fal = true;
		}
		Destroy(other.gameObject);
	}
}
