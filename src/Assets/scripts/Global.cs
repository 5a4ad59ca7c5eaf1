/*
 * Static fields hold state any script can read or set without a Global instance.
 */
using UnityEngine;

[System.Serializable]
public class Global : MonoBehaviour {

	static public int mode=1;
	static public bool player1;
	static public bool mnum;
	static public int p1;
	static public int p2;
	static public string name1;
	static public string name2;
}
