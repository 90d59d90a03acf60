/*
 * Hides active_manager when this object receives a click release.
 */
using UnityEngine;

public class ItemClose : MonoBehaviour {
	public GameObject active_manager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		active_manager.SetActive (false);

	}
}
