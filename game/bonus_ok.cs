/*
 * Click handler whose action depends on the name of the GameObject it is attached to.
 * "SpecialBonus" swaps the slot icon for the reward panel and "rullrec_bg" swaps them back. "s_ok"
 * either opens the buy panel or credits the bonus shown in text. Any other name credits 1000
 * coins, sets lobby_state to "1" and stores the next bonus time. Coin balances live in the
 * PlayerPrefs float "Coins", and UserData(Clone) is told to refresh after each credit.
 */
using UnityEngine;

[System.Serializable]
public class bonus_ok : MonoBehaviour
{

    private UserData userData;

    public TextMesh bonus_time;

    public GameObject reward_manager;
    public GameObject slot_icon;

    public AudioClip Button_click;
    public AudioSource Audio;

    public TextMesh special_bonus;

    public GameObject buy_manager;

    // Use this for initialization.
    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
		// The name comparison selects the branch, so renaming the object changes its behaviour.
		if (name == "SpecialBonus") {
			if (slot_icon.active == true) {
				slot_icon.SetActive(false);
				reward_manager.SetActive(true);
				Audio.PlayOneShot(Button_click);				
			}
		} else if (name == "rullrec_bg") {			
			reward_manager.SetActive(false);
			slot_icon.SetActive(true);
			if (Audio != null) Audio.PlayOneShot(Button_click);	
		} else if (name == "s_ok") {
			Debug.Log("result ok");
			Audio.PlayOneShot(Button_click);	
			// Only this exact string leads to the buy panel. Any other text must parse as an
			// integer, or int.Parse throws before coins are credited.
			if (special_bonus.text == "1000 coins need") {
				reward_manager.SetActive(false);
				buy_manager.SetActive(true);
				GameObject rullrecManager = GameObject.Find("rullrec_manager");			
				rullrecManager.SetActive(false);
			} else {
				float cn = PlayerPrefs.GetFloat("Coins");
				// With Coins at 500 and a text of "200", the stored balance becomes 700.
				PlayerPrefs.SetFloat("Coins", cn + int.Parse(special_bonus.text));
				userData = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
				if (userData != null)
					userData.GetCoinUpdate();
				reward_manager.SetActive(false);
			}
		}
		else {
			Debug.Log("result ok");
			Audio.PlayOneShot(Button_click);	
	        GameObject bonusCollect = GameObject.Find("bonus_collect");
		    bonusCollect.SetActive(false);
		
		    float n = PlayerPrefs.GetFloat("Coins");
	        PlayerPrefs.SetFloat("Coins", n + 1000);
	        userData = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
	        if (userData != null)
		        userData.GetCoinUpdate();	
	
         	TextMesh lobbyState = GameObject.Find("lobby_state").GetComponent<TextMesh>();
	        if (lobbyState != null)
		        lobbyState.text = "1";

			reward_manager.SetActive(false);
			slot_icon.SetActive(true);
			
			// The time is the current time plus 60 minutes, in ticks. It is kept as text because
			// PlayerPrefs has no setter for a long value.
			bonus_time.text = System.DateTime.Now.AddMinutes(60).Ticks.ToString();
			PlayerPrefs.SetString("BonusTime1", bonus_time.text);			
		}
    }

    public virtual void Main()
    {
    }
}
