// iTween: small working replacement of the iTween tweening library, written for this project:
// MoveTo and RotateTo move or turn an object to a position or Euler angles over the given seconds,
// frame by frame; Stop ends every running tween.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static List<iTween> running = new List<iTween>();
	private bool turn;
	private Vector3 from;
	private Vector3 to;
	private float time;
	private float spent;

	static public void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = Add(target, time);
		tween.from = target.transform.position;
		tween.to = position;
	}

	static public void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		iTween tween = Add(target, time);
		tween.turn = true;
		tween.from = target.transform.eulerAngles;
		tween.to = rotation;
	}

	static public void Stop()
	{
		foreach (iTween tween in running)
			Destroy(tween);
		running.Clear();
	}

	static iTween Add(GameObject target, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		running.Add(tween);
		return tween;
	}

	// the angle from a toward b the short way round, a part t of the way
	static float Turn(float a, float b, float t)
	{
		return a + (((b - a) % 360 + 540) % 360 - 180) * t;
	}

	void Update()
	{
		spent += Time.deltaTime;
		float t = Mathf.Clamp01(spent / time);
		if (turn)
			transform.eulerAngles = new Vector3(Turn(from.x, to.x, t), Turn(from.y, to.y, t), Turn(from.z, to.z, t));
		else
			transform.position = Vector3.Lerp(from, to, t);
		if (spent >= time)
		{
			running.Remove(this);
			Destroy(this);
		}
	}
}
