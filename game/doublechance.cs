/*
 * Clicking hides double_manager and passes the id newyork_8 to AndroidManager.Instance.Buy.
 */
using UnityEngine;

public class doublechance : MonoBehaviour {

	public GameObject double_manager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		double_manager.SetActive(false);
		AndroidManager.Instance.Buy ("newyork_8");
	}
}
