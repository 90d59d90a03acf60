/*
 * Shows the stake's doubled and quadrupled payouts every frame. On click, it adds the stake to the
 * saved coin total, hides the gemble manager object, refreshes the user data display and shows the
 * slot icon.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
[Serializable]
public class Gemble : MonoBehaviour {
	
	public TextMesh Gemble_win2 ;
	public TextMesh Gemble_win4 ;
	public TextMesh Gemble_value ;
	public GameObject SlotIcon ;
	
	public AudioClip Button_click ;
	public AudioSource Audio ;
	
	private int InitCoins ;

	public void Start () {
		
		InitCoins = int.Parse (Gemble_value.text);
	
	}

	// Update is called once per frame
	public void Update () {
		// Gemble_value.text must hold an integer or int.Parse throws every frame; a stake of 50
		// shows $100 here and $200 below.
		Gemble_win2.text = "$" + (int.Parse(Gemble_value.text) * 2).ToString();
		Gemble_win4.text = "$" + (int.Parse(Gemble_value.text) * 4).ToString();
		
	}

	void OnMouseUp () {
		
		Debug.Log ("result ok");
		Audio.PlayOneShot(Button_click);
		

		GameObject manager_start = GameObject.Find("gemblemanager") ;
		manager_start.SetActive(false);

		// Coins are stored as a float, so the integer stake is added to it: 1000 plus a stake of
		// 50 saves 1050.
		float coin = PlayerPrefs.GetFloat("Coins");
		PlayerPrefs.SetFloat("Coins", coin + int.Parse(Gemble_value.text));

		
		// userdata 
		UserData userData = GameObject.Find ("UserData(Clone)").GetComponent<UserData>();
		if(userData!=null)
			userData.GetCoinUpdate();

		if (SlotIcon != null) {
			if(!SlotIcon.activeSelf) SlotIcon.SetActive(true);
		}
		
	}
}
