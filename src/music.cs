/*
 * Loops the bg clip on this object's AudioSource at start when the saved music setting is 0,
 * meaning on.
 */
using System;
using UnityEngine;

[Serializable]
public class music : MonoBehaviour
{
	public AudioClip bg;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("music") == 0)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = bg;
			GetComponent<AudioSource>().Play();
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
