/*
 * Draws bg full screen and, once 20,000,000 ticks of 100 ns (2 seconds) have passed since Start,
 * loads the Title scene; state keeps the load from repeating on later GUI calls.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
	public long old_time;
	public int state = 0;
	public Texture bg; 

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
		
		Screen.SetResolution(Screen.width, Screen.height, true);
		old_time = System.DateTime.Now.Ticks;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI()  {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
		if ( state == 0 ){
			if((System.DateTime.Now.Ticks - old_time) > 20000000 ){
				state=1;
				Application.LoadLevel("Title");
			}
		}
	}

}
