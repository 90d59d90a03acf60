/*
 * One component on several buttons that branches on its GameObject name to swap the manager and
 * slot_manager panels. fun_bg and fun_yes do nothing while bigsale_manager is shown, and fun_yes
 * also records FunCheck as 1, credits 10,000 coins and opens an external store page.
 */
using UnityEngine;

public class ad_ok : MonoBehaviour {
	public AudioSource Audio;
	public AudioClip Button_click;
	public GameObject manager;
	public GameObject slot_manager;
	public GameObject bigsale_manager;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUp()
	{
		Debug.Log("button ok");
		Audio.volume = 100;
		Audio.PlayOneShot(Button_click);
		if (this.gameObject.name == "ad_ok") {
			manager.SetActive(false);
			slot_manager.SetActive(true);
		} else if (this.gameObject.name == "freecoin") {
			slot_manager.SetActive(false);
			manager.SetActive(true);
		} else if (this.gameObject.name == "fun_bg") {
			if( bigsale_manager.activeSelf == false ){
				manager.SetActive(false);
				slot_manager.SetActive(true);
			}
		}else if (this.gameObject.name == "fun_yes") {
			if( bigsale_manager.activeSelf == false ){
				manager.SetActive(false);
				slot_manager.SetActive(true);
				PlayerPrefs.SetInt("FunCheck", 1);
				float fcoin=PlayerPrefs.GetFloat("Coins");		
				PlayerPrefs.SetFloat("Coins", fcoin+10000);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvito.pharaoh");
			}
		}else if(this.gameObject.name == "buy_game"){
			manager.SetActive(true);
		}else if(this.gameObject.name == "ad_ok_game"){
			manager.SetActive(false);
		}

	}

}
