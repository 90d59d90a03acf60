/*
 * On click, if Slot_icon is showing, plays the click, shows reward_manager and hides Slot_icon, so
 * collecting works once until the icon reappears.
 */
using UnityEngine;

public class bonus_collect : MonoBehaviour {
	public GameObject reward_manager;
	public AudioClip Button_click;
	public AudioSource Audio;
	public GameObject Slot_icon;

	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
	    if (Slot_icon.activeSelf) {
		    Audio.volume = 100;
						Audio.PlayOneShot (Button_click);
						reward_manager.SetActive (true);
						Slot_icon.SetActive (false);
				}
	}
}
