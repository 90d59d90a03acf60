/*
 * Routes clicks on lobby buttons to panel swaps, scene loads or product ids passed to
 * AndroidManager.Instance.Buy. Each button is identified by its GameObject name. Most "open" cases
 * hide close_manager and show buycoin_manager, and the background cases do the reverse. The
 * instance named inapp_ok also polls the shared static rullrec.inapp_success flag every frame.
 * When it sees the flag, it credits the saved Coins and clears the flag, so the first script to
 * see the flag consumes it.
 */
using UnityEngine;

public class charge_buy : MonoBehaviour {

	public GameObject buycoin_manager;
	public GameObject close_manager;
	public GameObject active_manager;
	public TextMesh LobbyState;

	void Start () {
	
	}

	void Update () {
	    // Only the object named inapp_ok runs this check; every other button with this script does
	    // nothing per frame.
	    if(name == "inapp_ok")
		{
			if (rullrec.inapp_success)
			{
				// Coins is stored as a float in PlayerPrefs, so 1,000,000 is added to whatever is
				// saved, and 0 is the base when nothing is saved yet.
				float coins = PlayerPrefs.GetFloat("Coins");
				PlayerPrefs.SetFloat("Coins", coins + 1000000);
				LobbyState.text = "1";
				// Clearing the flag makes the credit happen once per time the flag is set, not
				// once per frame.
				rullrec.inapp_success = false;	
			}
			
		}
	}

	void OnMouseUp()
	{
		// The switch uses this object's own name, so one script serves every button; a name with
		// no case does nothing.
		switch(name)
		{
			case "charge_buy":
				// This opens the coin panel only while close_manager is showing, so a click while
				// the panel is already open changes nothing.
				if(close_manager.activeSelf == true)
				{
					close_manager.SetActive(false);
					buycoin_manager.SetActive(true);
				}
				break;
			case "buy_game":
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
				break;
			case "candy_event_manager":
				Application.LoadLevel("CandySpin");
				break;
			case "collection":
				Application.LoadLevel("Collection");
				break;
			case "setting":
				buycoin_manager.SetActive(true);
				close_manager.SetActive(false);
				active_manager.SetActive(true);
				break;
			case "auto_stop":
				buycoin_manager.SetActive(false);
				close_manager.SetActive(false);
				active_manager.SetActive(true);
				break;
			case "freecoin":
			if(close_manager.activeSelf == true)
				{
					close_manager.SetActive(false);
					buycoin_manager.SetActive(true);
				}
				break;
			case "buycoin_bg":
				buycoin_manager.SetActive(false);
				close_manager.SetActive(true);
				break;
			case "bigsale_manager":
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
				break;
			case "fullsale_manager":
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
				break;
			case "sale_bg":
				buycoin_manager.SetActive(false);
				close_manager.SetActive(true);
				break;
			case "vip_bg":
				buycoin_manager.SetActive(false);
				close_manager.SetActive(true);
				break;
			case "vip_icon":
			if(close_manager.activeSelf == true)
				{
					close_manager.SetActive(false);
					buycoin_manager.SetActive(true);
				}
				break;
			case "vip_join":
				buycoin_manager.SetActive(false);
				close_manager.SetActive(true);
				// Hides the panel and then opens an external store page in the browser through
				// Application.OpenURL.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvito.viphawaii");
				break;
			case "buycoin_button1":
				AndroidManager.Instance.Buy ("newyork_1");
				break;
			case "buycoin_button2":
				AndroidManager.Instance.Buy ("newyork_2");
				break;
			case "buycoin_button3":
				AndroidManager.Instance.Buy ("newyork_3");
				break;
			case "buycoin_button4":
				AndroidManager.Instance.Buy ("newyork_4");
				break;
			case "sale_button":
				AndroidManager.Instance.Buy ("newyork_sale");
				break;
			case "bigsale_button":
				Debug.Log("santa_sale_charge");
				AndroidManager.Instance.Buy ("newyork_santasale");
				break;
			case "fullsale_button":
				Debug.Log ("full_sale_charge");
				AndroidManager.Instance.Buy ("newyork_fullsale");
				break;
			// The click on inapp_ok only passes a product id; the payout happens in this object's
			// Update when rullrec.inapp_success is later seen true.
			case "inapp_ok":
				Debug.Log ("big_sale");
				AndroidManager.Instance.Buy ("newyork_bigsale");
				break;
			case "img5":
				Debug.Log ("item5");
				AndroidManager.Instance.Buy ("newyork_item5");
				break;
			case "img6":
				Debug.Log ("item6");
				AndroidManager.Instance.Buy ("newyork_item6");
				break;
			case "inapp_cancel":
				close_manager.SetActive(false);
				break;
		}

	}
}
