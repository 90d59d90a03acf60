/*
 * Shows a banner with a randomly generated guest name and amount: while idle, every 3 seconds
 * there is an even chance (Range(0,2) gives 0 or 1) to show it, and it then stays 3 seconds before
 * hiding and returning to idle.
 */
using UnityEngine;

public class JackpotProcessor : MonoBehaviour {
	public TextMesh jackpot_name;
	public TextMesh jackpot_value;
	public GameObject game_object;
	float time_cnt = 0.0f;
	int state = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (state ){
			case 0 :
				time_cnt += Time.deltaTime;
				if(time_cnt > 3) {
					time_cnt = 0;
					if( Random.Range(0,2) == 0 ) {
						state = 1;
						this.jackpot_name.text = "guest_" + Random.Range(10000,9000000);
						this.jackpot_value.text = Random.Range(100000000,1000000000).ToString("n0");
						this.game_object.SetActive(true);
					}
				}
				break;
			case 1 :
				time_cnt += Time.deltaTime;
				if(time_cnt > 3) {
					this.game_object.SetActive(false);
					time_cnt = 0;
					state = 0;
				}
				break;
		}
	}
}
