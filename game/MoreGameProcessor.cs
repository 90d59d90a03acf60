/*
 * Fetches a list of other games over HTTP and draws it as a scrollable column of icons whose right
 * side opens each game's link. Update waits five frames, then calls GameListLoad every frame,
 * which downloads only while game_list is empty, so a failed download is retried next frame. Icons
 * arrive later through GetWebImage coroutines, and OnGUI skips rows whose icon is still null.
 */
using UnityEngine;
using System.Collections;
using System.Net;

public class GameInfo
{
	public Texture2D Icon;
	public string Url;
}

public class MoreGameProcessor : MonoBehaviour {
	public static GameInfo[] game_list = new GameInfo[0];
	public static string bigsale = "0";
	/// <summary>
	/// Static so it outlives this scene; CandySpin shows it as its period text.
	/// </summary>
	public static string candy_event_text = "event_active";
	public static string candy_event = "0";

	private float slot_icon_start_y;
	private float now_pos_y;

	private bool draw_ok = false;
	private bool loading;
	private int loading_cnt = 0;
	public Texture2D top_image;

	// Use this for initialization
	void Start () {
		slot_icon_start_y = 70;
		loading = false;
	}

	public IEnumerator GetWebImage( string url,int index  )
	{
		WWW www = new WWW(url);    
		yield return www;    
		if (www.error == null)    
		{
			game_list[index].Icon = www.texture;
		}
	}

	public void GameListLoad() 
	{
		try 
		{
			if( game_list.Length == 0 ) 
			{
				string res_str = GetUrlStr("http://zaldevex.example/game_list.txt");
				if( res_str != null ) 
				{
					char[] separators = {'$'};
					string[] game_info =  res_str.Split(separators);
					// Entries are split on '$' and the last piece is dropped, so the text is
					// expected to end with '$'; each entry is "iconUrl,link", so
					// "a.png,b$c.png,d$" gives two games.
					game_list = new GameInfo[game_info.Length-1];
					for (int i=0; i<game_list.Length; i++){
						game_list[i] = new GameInfo();
						string[] single_game = game_info[i].Split(',');
						game_list[i].Url = single_game[1];
						StartCoroutine(GetWebImage( single_game[0].Trim(),i));
					}
					draw_ok = true;
				}
			}
		}
		catch( System.Exception e )
		{
			Debug.Log(e.ToString());
			game_list = new GameInfo[0];
		}
	}


	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) {
			now_pos_y = Input.mousePosition.y;
		}
		if (Input.GetMouseButton (0)) {
			// Dragging moves the list by the mouse delta; screen y grows upward while GUI y grows
			// downward, hence the subtraction.
			if(slot_icon_start_y > -(game_list.Length*150)) {
				slot_icon_start_y -= Input.mousePosition.y - now_pos_y;
			} else {
				if (Input.mousePosition.y > now_pos_y) {
					slot_icon_start_y -= Input.mousePosition.y - now_pos_y;
				}
			}
			now_pos_y = Input.mousePosition.y;

		}
		// Keeps the first row from moving below y 70, just under the 60 px top image.
		if (slot_icon_start_y > 70) {
			slot_icon_start_y = 70;
		}

		if (loading) {
			GameListLoad ();
		} else {
			loading_cnt++;
			if( loading_cnt>=5 ){
				loading = true;
			}
		}
		
	}

	public static string GetUrlStr(string url)
	{
		try {
			using WebClient wc = new WebClient();
			byte[] data = wc.DownloadData(url);
			string data_str = System.Text.Encoding.UTF8.GetString(data);
			return data_str;
		}
		catch( System.Exception e )
		{
			Debug.Log(e.ToString());
			return null;
		}

				  
	}

			
	void  OnGUI()  {
		Rect TopImageRect = new Rect (0, 0,Screen.width, 60);
		GUI.DrawTexture (TopImageRect, top_image);
		if (draw_ok == true) {
						if (game_list.Length > 0) {
								float start_x = 20.0f;
								Rect slot_icon = new Rect (0, 0, 0, 0);

								for (int i=0; i<game_list.Length; i++) {
										slot_icon = new Rect (start_x, slot_icon_start_y + 120 * i, Screen.width - 50, 100);
				
										if (game_list [i].Icon != null)
												GUI.DrawTexture (slot_icon, game_list [i].Icon);

										if (Input.GetMouseButtonUp (0)) {
												// The clickable area is the right-hand 200 px of
												// each 120 px row, starting at Screen.width minus
												// 220.
												slot_icon = new Rect (Screen.width - (start_x + 200), slot_icon_start_y + 120 * i, 200, 100);	
												if (slot_icon.Contains (Event.current.mousePosition)) {
														Application.OpenURL (game_list [i].Url);
														break;
												}

										}
								}
						}
				}
		
	}
}
