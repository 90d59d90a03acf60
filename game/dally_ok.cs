/*
 * Handles the daily reward popup buttons by object name. ok adds the number shown in reward_value
 * to Coins and hides the popup. cancel hides it and returns to Lobby. inapp_ok passes an id to
 * AndroidManager.Instance.Buy, and its Update pays the shown value once rullrec.inapp_success is
 * true.
 */
using UnityEngine;

public class dally_ok : MonoBehaviour {

	public TextMesh reward_value;
	public GameObject reward_obj;

	public AudioClip Button_click;
	public AudioSource Audio;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(name == "inapp_ok")
		{
			if (rullrec.inapp_success)
			{
				Debug.Log("inapp event1");
				Audio.PlayOneShot(Button_click);
				
				float coins = PlayerPrefs.GetFloat("Coins");
				// int.Parse needs reward_value to hold plain digits such as "2000000"; anything
				// else makes it throw before Coins is saved.
				PlayerPrefs.SetFloat("Coins", coins + int.Parse(reward_value.text));

				reward_obj.SetActive(false);
				// The flag is cleared before Lobby loads, so no other script sees this payment.
				rullrec.inapp_success = false;

                Application.LoadLevel("Lobby");
			}
		}

	}

	void OnMouseUp()
	{
		if(name == "inapp_ok")
		{
			AndroidManager.Instance.Buy ("newyork_daily");
		}
		else if(name == "ok")
		{
			Audio.PlayOneShot(Button_click);

			float coins = PlayerPrefs.GetFloat("Coins");
			PlayerPrefs.SetFloat("Coins", coins + int.Parse(reward_value.text));

			reward_obj.SetActive(false);
		}
		else if(name == "cancel")
		{
			reward_obj.SetActive(false);

            Application.LoadLevel("Lobby");
        }
	}
}
