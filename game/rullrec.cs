/*
 * Spins a bonus wheel and holds the static inapp_success flag and temp_value string that the other
 * scripts read and write. The first start on a new day of month spins for free. Later spins start
 * when Update sees inapp_success, and those spins triple the prize. RotateWheel turns 30 degrees
 * per frame for rand_count+1 seconds, snaps to a slot angle, and holds one more second. It then
 * writes the prize to special_bonus and enables reward_manager.
 */
using UnityEngine;
using System;

public class rullrec : MonoBehaviour {

	public GameObject reward_manager;
	public GameObject double_manager;
	/// <summary>
	/// The 13 prizes are read at cnt+1, so slot indexes 0–10 map to entries 1–11.
	/// </summary>
	int [] reward_coin = new int[13]{3000,1000,2000,1500,4000,250,500,1750,1000000,750,1250,2500,3000};

	public int [] rotate_z = new int[12]{30,60,90,120,150,180,210,240,270,300,330,360}; 
	float tm;
	int cnt;
	bool start;
	public int rand_count;

	public TextMesh special_bonus;

	public static bool inapp_success;
	public static string temp_value = "0";


	bool isTriple;

	public AudioSource Audio;
	public AudioClip Sound;


	void Start () {
		if(PlayerPrefs.GetInt("TripleChance") != DateTime.Now.Day)
		{
			PlayerPrefs.SetInt("TripleChance", DateTime.Now.Day);

			Audio.PlayOneShot(Sound);

			start = true;
			// Range(2,4) gives 2 or 3, so the free spin lasts 3 or 4 seconds.
			rand_count = UnityEngine.Random.Range(2,4);

			cnt = UnityEngine.Random.Range(0,11);
			// cnt is 0–10; slot 7 reads reward_coin[8], the 1,000,000 prize, so the free spin is
			// moved to slot 0 instead.
			if(cnt == 7)
				cnt = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		RotateWheel ();


		// This also consumes the shared flag, so any other script polling it the same frame may
		// miss it.
		if(inapp_success)
		{
			start = true;
			inapp_success = false;

			// Paid spins run 3–5 whole seconds (4–6 s of turning), and cnt is not filtered, so
			// they can land on the 1,000,000 slot.
			rand_count = UnityEngine.Random.Range(3,6);
			cnt = UnityEngine.Random.Range(0,11);

			isTriple = true;

			if(Audio != null)
			{
				Audio.PlayOneShot(Sound);
			}


		}
	}

	void OnMouseUp()
	{
		// Clicks open double_manager only while the wheel is idle.
		if(!start)
		{
			double_manager.SetActive(true);
		}
	}

	void RotateWheel()
	{
		if(start)
		{
			tm+=Time.deltaTime;
			if((int)tm <= rand_count)
			{
				transform.rotation *= Quaternion.Euler(new Vector3(0, 0, 30));
			}
			
			if((int)tm > rand_count)
			{
				transform.rotation =  new Quaternion();
				transform.rotation = Quaternion.Euler(new Vector3 (0, 0, rotate_z[cnt]));
				
				// The wheel holds at its final angle until tm reaches rand_count+2.
				if((int)tm > rand_count +1)
				{
					start = false;
					
					if(isTriple)
					{
						// For example, cnt 4 reads reward_coin[5] = 250 and shows 750.
						int trp_coin = reward_coin[cnt+1] * 3;
						special_bonus.text = trp_coin.ToString();

						isTriple = false;
					}
					else
						special_bonus.text = reward_coin[cnt+1].ToString();

					// Resetting tm and cnt readies the next spin; start is already false.
					tm = 0;
					cnt = 0;
					reward_manager.SetActive(true);
				}
			}
		}
	}
}
