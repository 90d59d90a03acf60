/*
 * Flips between two slot-page panels. right_button1 hides manager[0] and shows manager[1], and
 * left_button2_1 does the reverse. Every click plays Sound if an AudioSource is assigned.
 */
using UnityEngine;

public class slotselect : MonoBehaviour {

	public AudioSource Audio;
	public AudioClip Sound;

	/// <summary>
	/// Only indexes 0 and 1 are used, so both slots must be assigned for the two buttons to work.
	/// </summary>
	public GameObject [] manager = new GameObject[2];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		if(name == "right_button1")
		{
			manager[0].SetActive(false);
			manager[1].SetActive(true);
		}
		else if(name == "left_button2_1")
		{
			manager[1].SetActive(false);
			manager[0].SetActive(true);
		}

		if(Audio != null)
		{
			Audio.PlayOneShot(Sound);
		}
	}
}
