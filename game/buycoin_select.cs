/*
 * Single-choice selector for six coin packs: each button carries this component and acts by its
 * name, turning on only its own highlight renderer and turning off the other five. buy_text holds
 * the chosen pack's zero-based index as text, from "0" for buycoin_1 to "5" for buycoin_6.
 */
using UnityEngine;

public class buycoin_select : MonoBehaviour {
	public GameObject buycoin1;
	public GameObject buycoin2;
	public GameObject buycoin3;
	public GameObject buycoin4;
	public GameObject buycoin5;
	public GameObject buycoin6;
	public TextMesh buy_text;

	// Use this for initialization
	void Start () {
		// Only buycoin1's highlight is left on, so the first pack appears selected when the screen
		// opens; buy_text is not changed here.
		buycoin2.renderer.enabled = false;
		buycoin3.renderer.enabled = false;
		buycoin4.renderer.enabled = false;
		buycoin5.renderer.enabled = false;
		buycoin6.renderer.enabled = false;
	}

	// Update is called once per frame
	void Update () {
	
	}

	 void OnMouseUp()
 	{
		Debug.Log (this.name);
		// Each case writes the full on/off pattern for all six, so the result does not depend on
		// the previous selection.
		switch( this.name ) {
			case "buycoin_1" :	
				buycoin1.renderer.enabled = true;
				buycoin2.renderer.enabled = false;				
				buycoin3.renderer.enabled = false;				
				buycoin4.renderer.enabled = false;				
				buycoin5.renderer.enabled = false;				
				buycoin6.renderer.enabled = false;	
				buy_text.text = "0";			
				break;
			 
			case "buycoin_2" :
				buycoin1.renderer.enabled = false;
				buycoin2.renderer.enabled = true;
				buycoin3.renderer.enabled = false;
				buycoin4.renderer.enabled = false;
				buycoin5.renderer.enabled = false;
				buycoin6.renderer.enabled = false;
				buy_text.text = "1";	
				break; 
			case "buycoin_3" :
				buycoin1.renderer.enabled = false;
				buycoin2.renderer.enabled = false;
				buycoin3.renderer.enabled = true;
				buycoin4.renderer.enabled = false;
				buycoin5.renderer.enabled = false;
				buycoin6.renderer.enabled = false;
				buy_text.text = "2";	
				break;
			case "buycoin_4" :
				buycoin1.renderer.enabled = false;
				buycoin2.renderer.enabled = false;
				buycoin3.renderer.enabled = false;
				buycoin4.renderer.enabled = true;
				buycoin5.renderer.enabled = false;
				buycoin6.renderer.enabled = false;
				buy_text.text = "3";	
				break;
			case "buycoin_5" :
				// Here the text is set before the renderers, which makes no difference since this
				// method reads nothing in between.
				buy_text.text = "4";
				buycoin1.renderer.enabled = false;
				buycoin2.renderer.enabled = false;
				buycoin3.renderer.enabled = false;
				buycoin4.renderer.enabled = false;
				buycoin5.renderer.enabled = true;
				buycoin6.renderer.enabled = false;
				break;
			case "buycoin_6" :
				buycoin1.renderer.enabled = false;
				buycoin2.renderer.enabled = false;
				buycoin3.renderer.enabled = false;
				buycoin4.renderer.enabled = false;
				buycoin5.renderer.enabled = false;
				buycoin6.renderer.enabled = true;
				buy_text.text = "5";	
				break;
		}	
	}	
}
