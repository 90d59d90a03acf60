/*
 * On start, stops whatever Audio was playing and plays the BGM clip once.
 */
using UnityEngine;

public class levelup : MonoBehaviour {

	public AudioClip BGM;
	public AudioSource Audio;
	// Use this for initialization
	void Start () {
		
		Audio.Stop();
		Audio.PlayOneShot(BGM);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
