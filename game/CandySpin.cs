/*
 * Runs a candy-paid prize spin whose tier stock, Candy count and coin balance live in PlayerPrefs;
 * the same component sits on several buttons and acts by object name. A spin_ok press spends one
 * Candy and starts a timer, then Update picks a prize tier, lowers its stock, credits coins and
 * shows the reward panel, and s_ok hides it and calls SetSpinInfo. Update reads tier stock from
 * the remains texts, so SetSpinInfo must run between spins.
 */
using UnityEngine;

public class CandySpin : MonoBehaviour {
	public TextMesh total_candy_text;
	public TextMesh period_text;
	public TextMesh candy_text;
	public AudioClip Button_click;
	public AudioSource Audio;
	public Animator spin_ani;
	public TextMesh coinText;
	public TextMesh reward_item_index;
	public TextMesh reward_value;
	public GameObject close_manager;
	public GameObject active_manager;
	public GameObject candy_effect;

	/// <summary>
	/// Indexed by prize tier 0 to 4, the same index used by remains, Reward_Coin and the Remains1
	/// to Remains5 keys.
	/// </summary>
	public GameObject[] reward_item_manager = new GameObject[5];
	public TextMesh[] remains = new TextMesh[5];


	private bool SpinOK = false;
	private float tm = 0;
	private int Reward_Random = 0;

	/// <summary>
	/// Labels for tiers 0 to 4, in the same order as the coin amounts credited in Update.
	/// </summary>
	string[] Reward_Coin = { "$100,000,000", "$2,000,000", "$500,000", "$100,000", "$3,000" };

	// Use this for initialization
	void Start () {
		if (this.name == "spin_ok") {
			SetSpinInfo();
			period_text.text = MoreGameProcessor.candy_event_text;
			float fcoin = PlayerPrefs.GetFloat("Coins");
			coinText.text = fcoin.ToString("n2");
		}
	}

	void SetSpinInfo() {
		candy_text.text = (PlayerPrefs.GetInt ("Candy")).ToString ();
		remains[0].text = (PlayerPrefs.GetInt ("Remains1")).ToString ();
		remains[1].text = (PlayerPrefs.GetInt ("Remains2")).ToString ();
		remains[2].text = (PlayerPrefs.GetInt ("Remains3")).ToString ();
		remains[3].text = (PlayerPrefs.GetInt ("Remains4")).ToString ();
		remains[4].text = (PlayerPrefs.GetInt ("Remains5")).ToString ();
		total_candy_text.text = (PlayerPrefs.GetInt ("Remains1")+
			PlayerPrefs.GetInt ("Remains2")+PlayerPrefs.GetInt ("Remains3")+PlayerPrefs.GetInt ("Remains4")+PlayerPrefs.GetInt ("Remains5")).ToString ();

		float fcoin = PlayerPrefs.GetFloat("Coins");
		coinText.text = fcoin.ToString("n2");

		// The total is tested as text; when every tier is empty the stock is refilled to 1, 1, 1,
		// 10 and 40, a total of 53, and shown again.
		if (total_candy_text.text == "0") {
			PlayerPrefs.SetInt ("Remains1", 1);
			PlayerPrefs.SetInt ("Remains2", 1);
			PlayerPrefs.SetInt ("Remains3", 1);
            PlayerPrefs.SetInt ("Remains4", 10);
            PlayerPrefs.SetInt ("Remains5", 40);
            remains[0].text = (PlayerPrefs.GetInt ("Remains1")).ToString ();
			remains[1].text = (PlayerPrefs.GetInt ("Remains2")).ToString ();
			remains[2].text = (PlayerPrefs.GetInt ("Remains3")).ToString ();
			remains[3].text = (PlayerPrefs.GetInt ("Remains4")).ToString ();
			remains[4].text = (PlayerPrefs.GetInt ("Remains5")).ToString ();
			total_candy_text.text = (PlayerPrefs.GetInt ("Remains1")+
				PlayerPrefs.GetInt ("Remains2")+PlayerPrefs.GetInt ("Remains3")+PlayerPrefs.GetInt ("Remains4")+PlayerPrefs.GetInt ("Remains5")).ToString ();
		}
	}

	// Update is called once per frame
	void Update () {
		// The purchase flag sets Candy to 5 rather than adding to it, and is cleared so this runs
		// once per purchase.
		if (this.name == "spin_ok" && rullrec.inapp_success) {
			PlayerPrefs.SetInt ("Candy", 5);
			Debug.Log ("inapp event3");
			rullrec.inapp_success = false;
			SetSpinInfo ();
		}

		if (SpinOK) {
			tm += Time.deltaTime;
			// The cast truncates, so the spin resolves once tm reaches 5 seconds; 4.9 still gives
			// 4.
			if((int)tm >4) {
				SpinOK=false;
				candy_effect.SetActive(false);
				active_manager.SetActive(true);
				// Integer Range excludes its maximum, so rnd is 1 to 99: 1 picks tier 0, 2 tier 1,
				// 3 to 4 tier 2, 5 to 19 tier 3, 20 to 99 tier 4; a tier with no stock passes to
				// the next check, so rnd 1 with tier 0 empty gives tier 1.
				int rnd = Random.Range(1,100);
				bool okflag  = false;
				if(remains[0].text != "0" && rnd < 2) {
					Reward_Random = 0;
					// Tiers 0 to 2 are set straight to zero, while tiers 3 and 4 drop by one.
					PlayerPrefs.SetInt ("Remains1", 0);
					okflag = true;
				} else	if(remains[1].text != "0" && rnd < 3) {
					Reward_Random = 1;
					PlayerPrefs.SetInt ("Remains2", 0);
					okflag=true;
				} else	if(remains[2].text != "0" && rnd < 5) {
					Reward_Random = 2;
					PlayerPrefs.SetInt ("Remains3", 0);
					okflag=true;
				} else	if(remains[3].text != "0" && rnd < 20) {
					Reward_Random = 3;
					PlayerPrefs.SetInt ("Remains4", (int.Parse(remains[3].text))-1);
					okflag=true;
				}else	if(remains[4].text != "0" && rnd < 101) {
					Reward_Random = 4;
					PlayerPrefs.SetInt ("Remains5", (int.Parse(remains[4].text))-1);
					okflag=true;
				}
				
				// When the drawn tier and every later tier are empty, the cheapest tier still in
				// stock is taken, working upward to tier 0.
				if(okflag == false ) {
					if(remains[4].text != "0") {
						Reward_Random = 4;
						PlayerPrefs.SetInt ("Remains5", (int.Parse(remains[4].text))-1);
						okflag=true;
					} else	if(remains[3].text != "0") {
						Reward_Random = 3;
						PlayerPrefs.SetInt ("Remains4", (int.Parse(remains[3].text))-1);
						okflag=true;
					}else	if(remains[2].text != "0") {
						Reward_Random = 2;
						PlayerPrefs.SetInt ("Remains3", (int.Parse(remains[2].text))-1);
						okflag=true;
					}else	if(remains[1].text != "0") {
						Reward_Random = 1;
						PlayerPrefs.SetInt ("Remains2", (int.Parse(remains[1].text))-1);
						okflag=true;
					}else	if(remains[0].text != "0") {
						Reward_Random = 0;
						PlayerPrefs.SetInt ("Remains1", (int.Parse(remains[0].text))-1);
						okflag=true;
					}
				}
				
				float fcoin=PlayerPrefs.GetFloat("Coins");

				if(Reward_Random == 0) {
					PlayerPrefs.SetFloat("Coins", fcoin + 100000000);
				}else if(Reward_Random == 1) {
					PlayerPrefs.SetFloat("Coins", fcoin + 2000000);
				}else if(Reward_Random == 2) {
					PlayerPrefs.SetFloat("Coins", fcoin + 500000);
				}else if(Reward_Random == 3) {
					PlayerPrefs.SetFloat("Coins", fcoin + 100000);
				}else if(Reward_Random == 4) {
					PlayerPrefs.SetFloat("Coins", fcoin + 3000);
				}

				reward_item_index.text = Reward_Random.ToString();
				reward_item_manager [Reward_Random].SetActive (true);
				reward_value.text = Reward_Coin[Reward_Random];
				// Reset so the next spin times its five seconds from zero.
				tm = 0;
				Audio.Stop ();
			}
		}
	}
	
	void OnMouseUp()
	{
		switch (this.name) {
						case "spin_ok":
			if (SpinOK == false) {
				// With no Candy left the press starts the newyork_candy purchase instead of a
				// spin.
				int candy_cnt = PlayerPrefs.GetInt ("Candy");
				if (candy_cnt > 0) {
					PlayerPrefs.SetInt ("Candy", candy_cnt - 1);
					SpinOK = true;
					candy_effect.SetActive (true);
					Audio.PlayOneShot (Button_click);
					// The idle animation stays off during the spin and is turned back on by s_ok.
					spin_ani.enabled = false;
				} else {
					AndroidManager.Instance.Buy ("newyork_candy");
				}
			}
				break;
				
			case "s_ok":
				close_manager.SetActive (false);
				active_manager.SetActive (true);
				Audio.PlayOneShot (Button_click);
				spin_ani.enabled = true;
				// Refreshes the remains texts from PlayerPrefs so the next spin's stock checks see
				// the counts written by the last one.
				SetSpinInfo ();
				reward_item_manager[0].SetActive(false);
				reward_item_manager[1].SetActive(false);
				reward_item_manager[2].SetActive(false);
				reward_item_manager[3].SetActive(false);
				reward_item_manager[4].SetActive(false);
				break;
			case "cancel":
				Audio.PlayOneShot (Button_click);
				active_manager.SetActive (true);
				Application.LoadLevel ("Lobby");
				break;
		}
	}

}
