/*
 * Opens the gamble panel and moves the win amount into it. win_value is cleared, so the amount
 * then exists only in gemble_value.
 */
using UnityEngine;
using System;

public class gemble_start : MonoBehaviour {


	public GameObject gemble;
	public TextMesh win_value;
	public TextMesh gemble_value;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		gemble.SetActive(true);
		gemble_value.text = win_value.text;
		win_value.text = String.Empty;
	}
}
