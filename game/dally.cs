/*
 * Runs a daily reward box. Two seconds after start, reward_type is hidden and luckybox is shown.
 * Up to three clicks then reveal the prepared amounts in turn. state moves from 0 (waiting)
 * through 1–3 (clickable) to 4 (done), and each reveal saves today's day of month under DallyTime.
 */
using UnityEngine;
using System;

public class dally : MonoBehaviour {

	public GameObject reward_obj;
    public GameObject reward_type;
    public GameObject luckybox;
    public GameObject inapp_manager;
    public TextMesh reward_text;

	public TextMesh reward_value;
	public TextMesh reward_text1;
	public TextMesh reward_text2;
	public TextMesh reward_text3;

	public GameObject luckybox1;
	public GameObject luckybox2;
	public GameObject luckybox3;

	private int state;

	public AudioSource Audio;
	public AudioClip WINNER;

	private float tm;
	// Use this for initialization
	void Start () {
        
        luckybox.SetActive(false);
        
		reward_text1.text = (UnityEngine.Random.Range(1,3)*100).ToString();
		reward_text2.text = (UnityEngine.Random.Range(1,3)*1000000).ToString();
		reward_text3.text = (UnityEngine.Random.Range(1,20)*100).ToString();
	}

	void OnMouseUp()
	{
		// Clicks are ignored while reward_obj is showing, so each revealed reward must be closed
		// before the next box opens.
		if(!reward_obj.activeSelf && state > 0 && state < 4)
		{
            Debug.Log("click sss");
			Audio.volume = 100;
			Audio.PlayOneShot(WINNER);

			if(state ==1)
			{
				reward_value.text = reward_text1.text;

				luckybox1.SetActive(false);
				reward_obj.SetActive(true);
			}
			else if(state == 2)
			{
				reward_value.text = reward_text3.text;

				luckybox3.SetActive(false);
				reward_obj.SetActive(true);
			}
			else if(state == 3)
			{
				reward_value.text = reward_text2.text;
				
				inapp_manager.SetActive(true);
			}

			state++;
			// Only the day of month is saved, with no month or year.
			PlayerPrefs.SetInt("DallyTime",DateTime.Now.Day);
		}
	}

	// Update is called once per frame
	void Update () {
        if(state == 0)
		{
			tm += Time.deltaTime;

			// tm sums frame times, so the box appears on the first frame after 2 seconds.
			if(tm>2)
			{
				reward_type.SetActive(false);
                luckybox.SetActive(true);
				state = 1;
				tm = 0;
			}
		}
	}
}
