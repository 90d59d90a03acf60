/*
 * Runs the lobby gamble bet popup, and each button acts by its GameObject name. reward_value holds
 * the bet as text, starting at the saved Coins capped at 1000. right_button doubles the bet up to
 * the balance, and left_button resets it. gemble_ok deducts the bet from Coins and hands it to
 * gemble_total_value. replay_ok grants one free replay by setting rullrec.inapp_success itself and
 * later calls AndroidManager.Instance.Buy; its Update then restores the last gamble amount from
 * rullrec.temp_value.
 */
using UnityEngine;

public class lobby_betting : MonoBehaviour {

	public TextMesh reward_value;
	public TextMesh gemble_total_value;

	public GameObject gemble_popup;
	public GameObject active_manager;

	public AudioSource Audio;
	public AudioClip Sound;

	float coins;

	void Start () {

		coins = PlayerPrefs.GetFloat("Coins");

		// With 750 coins the bet shows "750"; with 5000 it shows "1000".
		if(coins<1000)
			reward_value.text = coins.ToString();
		else
			reward_value.text = "1000";
	}
	
	void Update () {

		if(name == "replay_ok")
		{
			if (rullrec.inapp_success)
			{
				Debug.Log("inapp event2");
				
				gemble_popup.SetActive(false);
				rullrec.inapp_success = false;
				gemble_total_value.text = rullrec.temp_value;
			}
		}
	}

	void OnMouseUp()
	{
		switch(name)
		{
			case "left_button":
				coins = PlayerPrefs.GetFloat("Coins");

				if(coins<1000)
					reward_value.text = coins.ToString();
				else
					reward_value.text = "1000";
				break;
			case "right_button":
				coins = PlayerPrefs.GetFloat("Coins");
				// With a bet of 1000: 3000 coins doubles it to "2000", and 1500 coins sets it to
				// "1500", as format "0" drops any fraction.
				if(coins >= int.Parse(reward_value.text)*2)
					reward_value.text = (int.Parse(reward_value.text)*2).ToString();
				else
					reward_value.text = coins.ToString("0");
				break;
			case "cancel":
				gemble_popup.SetActive(false);
				active_manager.SetActive(true);
				break;
			case "replay_cancel":
				gemble_popup.SetActive(false);
				active_manager.SetActive(true);

				GameObject gemblemanager = GameObject.Find ("gemblemanager");
				if(gemblemanager != null)
					gemblemanager.SetActive(false);

				break;
			case "replay_ok":
				// Only the exact string "0" counts as an unused free replay; it is then set to
				// "1", so later replays go through Buy.
				if( PlayerPrefs.GetString("GembleChance") == "0")
				{
					PlayerPrefs.SetString("GembleChance", "1");
					// Setting the shared flag here lets this object's own Update restore the total
					// on the next frame, the same path as a paid replay.
					rullrec.inapp_success = true;
				}
				else
				{
					AndroidManager.Instance.Buy ("newyork_replay");
				}
				break;
			case "gemble_ok":
				// A bet of "0" does nothing and leaves the popup open.
				if(reward_value.text != "0")
				{
					coins = PlayerPrefs.GetFloat("Coins");
					// The bet is taken off the saved Coins here, before any gamble result is
					// known.
					PlayerPrefs.SetFloat("Coins",coins - int.Parse(reward_value.text)); 

					gemble_total_value.text = reward_value.text;
					gemble_popup.SetActive(false);
					active_manager.SetActive(true);
				}
				break;
			case "GiftBonus":
				// The popup opens only from the main view, with the bet reset to the capped
				// balance.
				if(active_manager.activeSelf == true)
				{
					active_manager.SetActive(false);
					gemble_popup.SetActive(true);

					coins = PlayerPrefs.GetFloat("Coins");
					if(coins<1000)
						reward_value.text = coins.ToString();
					else
						reward_value.text = "1000";
				}
				break;
		}

		if(Audio != null)
		{
			Audio.PlayOneShot(Sound);
		}
	}
}
