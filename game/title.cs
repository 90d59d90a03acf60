/*
 * Sets up the title screen. Awake fills in default PlayerPrefs values on first launch, and Start
 * hides the popup and reports a bootup event over HTTP. Update then waits five seconds, or
 * OnMouseUp reacts to a click, before routing the player: to the Dally scene if the stored day
 * differs from today, otherwise into a short frame countdown that loads Lobby. The helper methods
 * fetch plain-text values from a content server and return a fallback string or code when the
 * request fails.
 */
using UnityEngine;
using System;
using System.Collections.Specialized;
using System.Text;
using System.IO;
using System.Net;


public class title : MonoBehaviour {
    public long old_time;
    /// <summary>
    /// OnMouseUp only reacts while this is 0.
    /// </summary>
    public int state;
    /// <summary>
    /// 0 means waiting; once set to 1 it grows by one per frame, and Lobby loads when it passes 10,
    /// so the loading object is shown for about ten frames first.
    /// </summary>
    public int loading_type;
    public GameObject loading;
    /// <summary>
    /// Seconds spent waiting on the title screen, counted only while loading_type is 0.
    /// </summary>
    float tm;

    // Use this for initialization
    void Awake()
    {
        // Coins is the only key checked for this group, so the other four values are not re-seeded
        // if Coins already exists.
        if (!(PlayerPrefs.HasKey("Coins")))
        {
            PlayerPrefs.SetFloat("Coins", 1000);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetFloat("Experience", 0);
            PlayerPrefs.SetFloat("LastLevelExperience", 0);
            PlayerPrefs.SetFloat("ExperienceToLevel", 1000);
        }

        // DallyTime holds a day of the month; 0 never equals DateTime.Now.Day (1 to 31), so the
        // first launch always routes to Dally.
        if (!(PlayerPrefs.HasKey("DallyTime")))
        {
            PlayerPrefs.SetInt("DallyTime", 0);
        }
        if (!(PlayerPrefs.HasKey("BonusTime1")))
        {
            // PlayerPrefs has no long setter, so the tick count for one hour from now is stored as
            // a string.
            PlayerPrefs.SetString("BonusTime1", System.DateTime.Now.AddMinutes(60).Ticks.ToString());
           
        }

        if (!(PlayerPrefs.HasKey("FunCheck")))
        {
            PlayerPrefs.SetInt("FunCheck", 0);
        }

        if (!(PlayerPrefs.HasKey("TripleChance")))
        {
            PlayerPrefs.SetInt("TripleChance", 0);
        }

        if (!(PlayerPrefs.HasKey("BigSale")))
        {
            PlayerPrefs.SetString("BigSale", "go");
        }

        if (!(PlayerPrefs.HasKey("GembleChance")))
        {
            PlayerPrefs.SetString("GembleChance", "0");
        }

        if (!(PlayerPrefs.HasKey("Candy")))
        {
            PlayerPrefs.SetInt("Candy", 1);
        }

        if (!(PlayerPrefs.HasKey("Remains1")))
        {
            PlayerPrefs.SetInt("Remains1", 1);
        }
        if (!(PlayerPrefs.HasKey("Remains2")))
        {
            PlayerPrefs.SetInt("Remains2", 1);
        }
        if (!(PlayerPrefs.HasKey("Remains3")))
        {
            PlayerPrefs.SetInt("Remains3", 1);
        }
        if (!(PlayerPrefs.HasKey("Remains4")))
        {
            PlayerPrefs.SetInt("Remains4", 10);
        }
        if (!(PlayerPrefs.HasKey("Remains5")))
        {
            PlayerPrefs.SetInt("Remains5", 40);
        }

        if (!(PlayerPrefs.HasKey("SpinCount")))
        {
            PlayerPrefs.SetInt("SpinCount", 0);
        }
        if (!(PlayerPrefs.HasKey("Unlock1")))
        {
            PlayerPrefs.SetInt("Unlock1", 0);
        }
        if (!(PlayerPrefs.HasKey("Unlock2")))
        {
            PlayerPrefs.SetInt("Unlock2", 0);
        }
        // Item_1 stands for all nine item keys; they are seeded together.
        if (!(PlayerPrefs.HasKey("Item_1")))
        {
            PlayerPrefs.SetInt("Item_1", 0);
            PlayerPrefs.SetInt("Item_2", 0);
            PlayerPrefs.SetInt("Item_3", 0);
            PlayerPrefs.SetInt("Item_4", 0);
            PlayerPrefs.SetInt("Item_5", 0);
            PlayerPrefs.SetInt("Item_6", 0);
            PlayerPrefs.SetInt("Item_7", 0);
            PlayerPrefs.SetInt("Item_8", 0);
            PlayerPrefs.SetInt("Item_9", 0);
        }
        if (!(PlayerPrefs.HasKey("UserID")))
        {
            // The tick count at first launch becomes a persistent user id, which Start sends with
            // the bootup event.
            PlayerPrefs.SetString("UserID", System.DateTime.Now.Ticks.ToString());

        }
    }
    void Start()
    {
        
        // Keeps the current size and switches to fullscreen.
        Screen.SetResolution(Screen.width, Screen.height, true);


        // GameObject.Find only finds active objects, so popup must start active; if it is absent,
        // the next line throws.
        GameObject popup = GameObject.Find("popup");
        popup.SetActive(false);

        // The request is synchronous, so Start blocks until the server answers or the call fails;
        // SendBootupEvent catches and logs every exception.
        SendBootupEvent(PlayerPrefs.GetString("UserID"), PlayerPrefs.GetInt("Level").ToString(), PlayerPrefs.GetFloat("Coins").ToString());
    }
    void Update()
    {
        if (loading_type > 10)
            Application.LoadLevel("Lobby");
        else if (loading_type > 0)
            loading_type++;
        else
        {
            // Only reached while no load is pending.
            tm += Time.deltaTime;
            if (tm > 5)
            {
                // Only the day of the month is compared, so the 5th of one month matches the 5th
                // of another.
                if (PlayerPrefs.GetInt("DallyTime") != System.DateTime.Now.Day)
                {
                    Application.LoadLevel("Dally");
                }
                else
                {
                    // Starts the frame countdown in the first branch and resets the timer.
                    loading_type = 1;
                    loading.SetActive(true);
                    tm = 0;
                }
            }
        }
    }

    /// <summary>
    /// int.Parse throws on a non-numeric body, and that case also returns 2.
    /// </summary>
    private int VersionCheck(int client_version)//0 Okay 1 HasUpdate 2 ServerErr
    {
        try
        {
            WebClient webClient = new WebClient();
            byte[] sub = webClient.DownloadData("http://content.example/santa_update.txt");
            string str = Encoding.UTF8.GetString(sub); int server_version = int.Parse(str);

            if (client_version < server_version)
                return 1;
            return 0;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            return 2;
        }
    }

    /// <summary>
    /// Returns the raw response body, or "0" if the request fails.
    /// </summary>
    private string GetBigSale()
    {
        try
        {
            WebClient webClient = new WebClient();
            byte[] sub = webClient.DownloadData("http://content.example/santa_bigsale.txt");
            string str = Encoding.UTF8.GetString(sub);
            return str;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            return "0";
        }
    }

    /// <summary>
    /// Builds an application/x-www-form-urlencoded body. Values are escaped and keys are not, with
    /// "&amp;" only between pairs; for example {a:"x y", b:"1"} gives "a=x%20y&amp;b=1".
    /// </summary>
    private string getPostStringFrom(NameValueCollection nameValuePair)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < nameValuePair.Count; i++)
        {
            sb.Append(nameValuePair.GetKey(i)); sb.Append("=");
            sb.Append(Uri.EscapeDataString(nameValuePair[i]));
            if ((i + 1) != nameValuePair.Count)
                sb.Append("&");
        }
        return sb.ToString();
    }

    private void SendBootupEvent(string user_id, string level, string coin)
    {       
        try
        {
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(new System.Uri("https://rpc.tapjoy.com/api/v1/sevs"));
            http.Method = "POST";
            http.KeepAlive = false;
            NameValueCollection nameValue = new NameValueCollection();
            nameValue.Add("api_key", "YOUR_TAPJOY_API_KEY");
            nameValue.Add("type", "app");
            nameValue.Add("name", "bootup");
            nameValue.Add("user_id", user_id);
            nameValue.Add("user_level", level);
            nameValue.Add("uv1", coin);
            string postDataString = getPostStringFrom(nameValue);
            byte[] postData = Encoding.UTF8.GetBytes(postDataString);

            http.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            // ContentLength must be set before GetRequestStream opens the body.
            http.ContentLength = postData.Length;

            using Stream dataStream = http.GetRequestStream();
            dataStream.Write(postData, 0, postData.Length);
            dataStream.Close();

            using WebResponse response = http.GetResponse();

            Stream stream = response.GetResponseStream();
            using StreamReader sr = new StreamReader(stream);

            // Only the first line of the reply is read, and it is only logged.
            string Msg = sr.ReadLine();

            Debug.Log("결과값 : " + Msg);
            http.Abort();
            dataStream.Close();
            response.Close();
            sr.Close();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }


    /// <summary>
    /// On failure it returns "0/event_end" as a two-part fallback string.
    /// </summary>
    private string GetCandyEvent()
    {
        try
        {
            WebClient webClient = new WebClient();
            byte[] sub = webClient.DownloadData("http://content.example/tokyo_candy_event.txt");
            string str = Encoding.UTF8.GetString(sub);
            return str;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            return "0/event_end";
        }
    }

    void OnMouseUp()
    {
        if (state == 0)
        {
            // Same routing as the five-second timeout in Update, triggered early by a click.
            if (PlayerPrefs.GetInt("DallyTime") != System.DateTime.Now.Day)
            {
                Application.LoadLevel("Dally");
            }
            else
            {
                loading_type = 1;
                loading.SetActive(true);
            }
        }
    }

	void OnGUI () {
	
	}
}
