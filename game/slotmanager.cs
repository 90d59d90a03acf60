/*
 * Serves the slot-selection buttons and an optional rolling jackpot display. When jackpot_text is
 * assigned, Start picks a value from 100,000,000 to 919,999,999. Every 0.2 seconds, Update then
 * adds 100–29,999 on a coin flip while the value is below 1,000,000,000. A click, only while
 * slot_manager is active, loads the slot scene chosen by the object's name, gated by the saved
 * Level or an Unlock flag. For the two slots with unlock products, a locked click calls
 * AndroidManager.Instance.Buy instead.
 */
using UnityEngine;

public class slotmanager : MonoBehaviour {

	public GameObject loading;

	public GameObject slot_manager;

	public AudioSource Audio;
	public AudioClip Sound;
	public TextMesh jackpot_text;
	float jackpot_time;
	int jackpot_value;

	// Use this for initialization
	void Start () {

		if(jackpot_text != null)
		{
			jackpot_value = UnityEngine.Random.Range(100000000,920000000);
			// Format "n0" adds group separators and no decimals.
			jackpot_text.text = jackpot_value.ToString("n0");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(jackpot_text != null)
		{
			jackpot_time+=Time.deltaTime;

			if(jackpot_time > 0.2)
			{
				// The cap is checked before adding, so the value can pass 1,000,000,000 by up to
				// 29,999, which is still far below int's maximum.
				if(UnityEngine.Random.Range(0,2)==0 && jackpot_value< 1000000000)
				{
					jackpot_value += UnityEngine.Random.Range(100,30000);
					jackpot_text.text = jackpot_value.ToString("n0");
				}

				jackpot_time = 0;
			}
		}
	}

	void OnMouseUp ()
	{
		if(slot_manager.activeSelf == true)
		{
			if(name == "slot_number1")
			{
                loading.SetActive(true);
                Application.LoadLevel("Lucky");
				
			}
			else if(name == "slot_number2")
			{
				// Slot 2 opens at Level 5 or higher, or once Unlock1 is 1.
				if(PlayerPrefs.GetInt("Level") >= 5 || PlayerPrefs.GetInt("Unlock1") == 1)
				{
					loading.SetActive(true);
					Application.LoadLevel("Lucky_1");
				}
				else
				{
					AndroidManager.Instance.Buy ("newyork_unlock1");
				}
			}
			else if(name == "slot_number3")
			{
				if(PlayerPrefs.GetInt("Level") >= 10 || PlayerPrefs.GetInt("Unlock2") == 1)
				{
					loading.SetActive(true);
					Application.LoadLevel("Lucky_2");
				}
				else
				{
					AndroidManager.Instance.Buy ("newyork_unlock2");
				}
			}
			else if(name == "slot_number2_1")
			{
				// These slots have no purchase path, so below the level the click only plays the
				// sound.
				if(PlayerPrefs.GetInt("Level") >= 12)
				{
					loading.SetActive(true);
					Application.LoadLevel("Lucky_3");
				}
			}
			else if(name == "slot_number2_2")
			{
				if(PlayerPrefs.GetInt("Level") >= 14)
				{
					loading.SetActive(true);
					Application.LoadLevel("Lucky_4");
				}
			}
		}
		// The sound plays on every click, even while slot_manager is hidden.
		if(Audio != null)
		{
			Audio.PlayOneShot(Sound);
		}


	}
}
