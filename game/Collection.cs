/*
 * Shows nine collectable item counts from PlayerPrefs keys Item_1 to Item_9, white when owned and
 * gray when not, and pays 10,000,000 coins for a full set by taking one of each item; buttons act
 * by object name.
 */
using UnityEngine;

public class Collection : MonoBehaviour {

	public AudioClip Button_click;
	public AudioSource Audio;
	public GameObject active_manager;
	public SpriteRenderer[] img_manager = new SpriteRenderer[9];
	public TextMesh[] value_manager = new TextMesh[9];
	private bool Reward_OK =false;
	public SpriteRenderer Reward_Button;
	private int Cnt = 0;

	// Use this for initialization
	void Start () {
		if (this.name == "reward_button") {
						for (int i=0; i<value_manager.Length; i++) {
								value_manager [i].text = (PlayerPrefs.GetInt ("Item_" + (i + 1))).ToString ();
								if (value_manager [i].text != "0") {
					img_manager[i].material.color = Color.white;
										Cnt++;
								} else {
										img_manager [i].material.color = Color.gray;
								}
						}
						// All nine slots must be nonzero; with eight of nine the reward button is
						// grayed and clicks on it do nothing.
						if (Cnt >= 9) {
								Reward_OK = true;
								Cnt = 0;
						} else {
								Reward_Button.material.color = Color.gray;
						}
				}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		switch (this.name) {
		case "reward_button":
			if(Reward_OK) {
				float fcoin=PlayerPrefs.GetFloat("Coins");

				PlayerPrefs.SetFloat("Coins", fcoin + 10000000);
				// Each count drops by one, so a player holding two of every item can claim again
				// after the scene reloads.
				for (int i=0; i<value_manager.Length; i++) {
					int tmp_val =  PlayerPrefs.GetInt ("Item_" + (i + 1));
					PlayerPrefs.SetInt ("Item_" + (i + 1),tmp_val-1);
				}

				for (int i=0; i<value_manager.Length; i++) {
					value_manager [i].text = (PlayerPrefs.GetInt ("Item_" + (i + 1))).ToString ();
					if (value_manager [i].text != "0") {
						img_manager[i].material.color = Color.white;
						Cnt++;
					} else {
						img_manager [i].material.color = Color.gray;
					}
				}
				Reward_OK=false;
				active_manager.SetActive(true);
			}
			break;
			
		case "cancel":
			Audio.PlayOneShot (Button_click);
			active_manager.SetActive(true);
			Application.LoadLevel ("Lobby");
			break;

		case "s_ok":
			Audio.PlayOneShot (Button_click);
		    active_manager.SetActive(false);
			// Reloading the scene reruns Start, which recounts items and re-evaluates the reward.
			Application.LoadLevel ("Collection");
			break;

		}
	}
}
