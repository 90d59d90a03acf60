/*
 * Lucky-box picks: each clicked box hides itself, adds a random 100 to 900 in steps of 100 to the
 * score and uses up one pick; at zero picks the score is multiplied by the saved Level and shown.
 */
using UnityEngine;

public class bonus_select : MonoBehaviour {
	public TextMesh reward_text;
	public TextMesh bonus_left;
	public TextMesh bonus_score;
	public TextMesh bonus_result;
	public GameObject bonus_result_object;

	// Use this for initialization
	void Start () {
		bonus_result_object.SetActive (false);
		if (this.name == "luckybox_1") {
						// Integer Range excludes its maximum, so the first box sets 3 to 6 picks.
						bonus_left.text = (Random.Range(3,7)).ToString();
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		GameObject gobj = GameObject.Find(this.transform.name);
	    gobj.SetActive(false);
		reward_text.text = ((Random.Range(1,10))*100).ToString ();
		bonus_left.text = (int.Parse(bonus_left.text)-1).ToString();
		bonus_score.text = (int.Parse(bonus_score.text)+int.Parse(reward_text.text)).ToString ();
		if(bonus_left.text == "0"){
			bonus_result_object.SetActive (true);
			int leve = PlayerPrefs.GetInt ("Level");
			// For example, a score of 2,400 at Level 3 shows and stores 7,200.
			bonus_result.text = "Level "+leve+" * "+int.Parse(bonus_score.text).ToString ()+" = "+(int.Parse(bonus_score.text)*leve).ToString ();
			bonus_score.text = (int.Parse(bonus_score.text)*leve).ToString ();
		}
	}
}
