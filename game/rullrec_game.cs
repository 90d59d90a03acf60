/*
 * Spins an in-game bonus wheel, using start_text as a state flag. "1" sets up a spin, "2" turns
 * the wheel each frame, and any other text, such as "0", is idle. A spin is started by writing "1"
 * into start_text. At the end, this script multiplies the slot prize by the number in line_text
 * and adds it to the saved Coins. It then writes "0" to start_text and "1" to temp_state.
 */
using UnityEngine;
using System;

public class rullrec_game : MonoBehaviour {


	int [] reward_coin = new int[13]{3000,1000,2000,1500,4000,250,500,1750,1000000,750,1250,2500,3000};
	
	public int [] rotate_z = new int[12]{30,60,90,120,150,180,210,240,270,300,330,360}; 
	float tm;
	int cnt;
	bool start;
	public int rand_count;

	public TextMesh special_bonus;
	public TextMesh start_text;
	public TextMesh line_text;
	public TextMesh temp_state;

	public AudioClip Effect;
	public AudioClip Reward;
	public AudioSource Audio;
	public int spin_count; 

	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {

		switch(start_text.text)
		{
			case "1":
				// Range(2,4) gives 2 or 3, so the wheel turns for 3 or 4 seconds.
				rand_count = UnityEngine.Random.Range(2,4);
				
				cnt = UnityEngine.Random.Range(0,11);
				// The 1,000,000 slot (cnt 7) is blocked only for the first five spins this object
				// makes; spin_count is not saved.
				if(spin_count <5 && cnt == 7)
					cnt = 0;

				// Moving to "2" at once makes setup run only one frame per spin.
				start_text.text = "2";

				Audio.PlayOneShot(Effect);
				spin_count++;
				break;
			case "2":
				RotateWheel ();
				break;
		}
	}
	
	void OnMouseUp()
	{

	}



	void RotateWheel()
	{
		
		tm+=Time.deltaTime;
		if((int)tm <= rand_count)
		{
			transform.rotation *= Quaternion.Euler(new Vector3(0, 0, 30));
		}
		
		// Unlike rullrec there is no hold second: the wheel snaps and pays out on the same frame.
		if((int)tm > rand_count)
		{
			transform.rotation =  new Quaternion();
			transform.rotation = Quaternion.Euler(new Vector3 (0, 0, rotate_z[cnt]));
			
			// With line_text "20" and cnt 0, the prize is 20 × reward_coin[1] = 20 × 1000 =
			// 20,000.
			special_bonus.text = (int.Parse(line_text.text) * reward_coin[cnt+1]).ToString();

			float coins = PlayerPrefs.GetFloat("Coins");
			PlayerPrefs.SetFloat("Coins", coins + int.Parse(special_bonus.text));

			tm = 0;
			cnt = 0;
			start_text.text = "0";
			// temp_state "1" is the signal to other objects that the payout finished.
			temp_state.text = "1";

			Audio.Stop();
			Audio.PlayOneShot(Reward);
		}
	
	}
}
