/*
 * Drives a coin gacha popup, and each instance acts by its GameObject name. CoinGacha opens the
 * popup and the coin animation object. The gacha_coin_manager instance counts two seconds and then
 * swaps to reward_manager. The box buttons pass a product id to AndroidManager.Instance.Buy. The
 * gacha_box1 instance, when it sees rullrec.inapp_success, draws a prize, credits Coins, shows
 * reward_manager and clears the flag.
 */
using UnityEngine;

public class gacha : MonoBehaviour {
	
	public GameObject gacha_popup;
	public GameObject active_manager;
	public GameObject reward_manager;

	public GameObject gacha_coin_manager;
	public TextMesh reward_value;

	float tm;
	int state;

	public AudioSource Audio;
	public AudioClip Sound;
	
	void Start () {
	
	}
	
	void Update () {
	
		if(name == "gacha_coin_manager")
		{
			// The timer runs only while this object is active, and it restarts from 0 after each
			// swap.
			tm+=Time.deltaTime;

			if(tm>2)
			{
				tm = 0;
				gacha_coin_manager.SetActive(false);
				reward_manager.SetActive(true);
			}
		}
		else if(name == "gacha_box1")
		{
			if (rullrec.inapp_success)
			{
				// Range(0,10) gives 0–9: 0–2 (3 in 10) pays 500,000, 3–4 (2 in 10) pays 5,000,000,
				// and 5–9 (5 in 10) pays 100,000, so every draw hits one branch.
				int num = Random.Range(0,10);

				if(num<3)
				{
					float coins = PlayerPrefs.GetFloat("Coins");
					PlayerPrefs.SetFloat("Coins", coins + 500000);
					reward_value.text = "500,000 $";
				}
				else if(num<5)
				{
					float coins = PlayerPrefs.GetFloat("Coins");
					PlayerPrefs.SetFloat("Coins", coins + 5000000);
					reward_value.text = "5,000,000 $";
				}
				else if(num>4)
				{
					float coins = PlayerPrefs.GetFloat("Coins");
					PlayerPrefs.SetFloat("Coins", coins + 100000);
					reward_value.text = "100,000 $";
				}
				
				gacha_popup.SetActive(false);
				reward_manager.SetActive(true);
				// Only gacha_box1 consumes the flag, so the prize is drawn once however many boxes
				// exist.
				rullrec.inapp_success = false;
			}
		}
	}
	
	void OnMouseUp()
	{
		switch(name)
		{
			case "gacha_box1":
			case "gacha_box2":
			case "gacha_box3":
				Debug.Log("gacha_in-app");
				AndroidManager.Instance.Buy ("newyork_gacha");
				break;
			case "CoinGacha":

				// The popup opens only from the main view; while active_manager is hidden the
				// click does nothing.
				if(active_manager.activeSelf == true)
				{
					gacha_popup.SetActive(true);
					active_manager.SetActive(false);
					reward_manager.SetActive(false);

					gacha_coin_manager.SetActive(true);
					tm = 0;
				
				}
				break;
			case "gacha_cancel":
				gacha_popup.SetActive(false);
				active_manager.SetActive(true);
				break;
			case "gacha_reward_ok":
				gacha_popup.SetActive(false);
				active_manager.SetActive(true);
				break;
		}

		// The sound plays after every click, including names with no case.
		if(Audio != null)
		{
			Audio.PlayOneShot(Sound);
		}
	}
}
