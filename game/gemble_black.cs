/*
 * One of two colour buttons in a double-or-nothing gamble on the amount in Value. A click wins
 * when Random.Range(0,10) is below 6, which is 6 of 10 outcomes. A win doubles Value and copies it
 * to rullrec.temp_value; a loss sets Value to "0". Update clears the markers about two seconds
 * later and closes the gamble on a loss. This button lights Black on a win.
 */
using UnityEngine;
using System;

public class gemble_black : MonoBehaviour {

	public GameObject Red;
	public GameObject Black;

	public GameObject SlotIcon;
	public TextMesh Value;

	bool waitTime;
	long oldTime;

	public AudioSource Audio;
	public AudioClip Button_click;
	
	void Start () {
		// Seeds the shared temp_value with the starting amount; lobby_betting copies temp_value
		// back into its total on a replay.
		rullrec.temp_value = Value.text;
	}
	
	void Update () {
		if(waitTime)
		{
			// Integer division of the tick gap gives whole seconds, so "> 1" needs at least 2
			// seconds: 1.9 s gives 1 and keeps waiting.
			if((DateTime.Now.Ticks - oldTime)/TimeSpan.TicksPerSecond > 1)
			{
				waitTime = false;
				
				Red.SetActive(false);
				Black.SetActive(false);

				// A loss shows SlotIcon again if it was hidden and disables the object named
				// gemblemanager.
				if(Value.text == "0")
				{
					if(SlotIcon != null && SlotIcon.activeSelf == false)
						SlotIcon.SetActive(true);

					GameObject gemblemanager = GameObject.Find ("gemblemanager");
					gemblemanager.SetActive(false);
				}
			}
		}
	}
	
	void OnMouseUp()
	{
		Audio.volume = 100;
		Audio.PlayOneShot(Button_click);

		int rnd = UnityEngine.Random.Range (0, 10);

		// While a result is still showing, clicks play the sound but do not gamble.
		if(waitTime == false)
		{
			if(rnd < 6)
			{
				Red.SetActive(false);
				Black.SetActive(true);
				// For example "250" becomes "500"; a loss leaves temp_value at the last winning
				// amount.
				Value.text = (int.Parse(Value.text)*2).ToString();
				rullrec.temp_value = Value.text;
			}
			else
			{
				Red.SetActive(true);
				Black.SetActive(false);
				Value.text = "0";
			}
			
			oldTime = DateTime.Now.Ticks;
			waitTime = true;
		}
	}
}
