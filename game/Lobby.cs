/*
 * Sets up the slot lobby: Start waits briefly, creates the UserData prefab if none exists, copies
 * coin, level and experience from scene objects, and shows lock overlays by level. It then opens
 * at most one daily or promotional screen. Each frame, Update mirrors coins and level, switches
 * between the bonus countdown and the collect button, and drags the slot icon offset with the
 * mouse.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System;
using System.Collections.Generic;

[ExecuteInEditMode()]
[Serializable]
public class Lobby : MonoBehaviour
{

    // The GUISkin to use
    public GUISkin menuSkin;

    public GameObject userData;
    public GameObject loading;
    public LevelInfo[] slotData;

    // The size of the buttons normally / idle.
    public Vector2 buttonSize;
    public Texture lockTexture ;
    public Texture leftTexture ;
    public Texture rightTexture ;
    public Texture start ;

    public Vector2 lockSize;
    public Vector2 lockOffset;

    public TextMesh cointext ;
    public TextMesh leveltext ;
    public TextMesh bonustext1 ;
    public SpriteRenderer expbar ;

    private int menuNumber;
    private float pageOffset;
    private float pageNumber;
    public TextMesh BonusTime1 ;
    private TextMesh coin ;
    public GameObject bonus_collect1 ;
    public GameObject bonus_coin ;
    public GameObject fun_manager ;
    public GameObject slot_icon_manager ;
    public GameObject bigsale_manager ;
    public GameObject rullrec_manager ;
    public GameObject [] lock_manager ;
    public int icon_width;
    public int icon_height;

    UserData userData1 ;
    int slot_icon_start_x ;
    int now_pos_x ;
    private string scene_name;


    public TextMesh lobby_state ;


    /// Use this for initialization
    /// 
    public void Awake()
    {

        // The offset starts at 20, the same right-hand limit that Update clamps it to.
        slot_icon_start_x = 20 ;
        
    }

    public IEnumerator Start()
    {
        
        
        Screen.SetResolution(Screen.width , Screen.height, true);

        yield return new WaitForSeconds(0.1f);


        GameObject data = GameObject.Find("UserData(Clone)");

        // Only one UserData is created; Instantiate names it "UserData(Clone)", which is the name
        // later lookups search for.
        if (data == null)
        {
            Vector3 userDataPosition = new Vector3();
            userDataPosition.Set(0, 0, -9);
            Instantiate(userData, userDataPosition, transform.rotation);
        }

        coin = GameObject.Find("Coins").GetComponent<TextMesh>();
        cointext.text = coin.text;

        TextMesh level = GameObject.Find("Level").GetComponent<TextMesh>();
        leveltext.text = level.text;

        SpriteRenderer exp = GameObject.Find("Exp Bar").GetComponent<SpriteRenderer>();
        // The lobby bar takes the source bar's x scale divided by 17, so a source scale of 34
        // gives 2, and keeps its own y and z.
        expbar.transform.localScale = new Vector3(exp.transform.localScale.x / 17, expbar.transform.localScale.y, expbar.transform.localScale.z);

        bonus_collect1.SetActive(false);

        // The saved text is a tick count that Update parses as a long and compares with
        // DateTime.Now.Ticks.
        BonusTime1.text = PlayerPrefs.GetString("BonusTime1");

        userData1 = GameObject.Find("UserData(Clone)").GetComponent<UserData>();

        slot_icon_start_x = 20;

        // lock_manager needs at least two entries: the first shows below level 5 and the second
        // below level 10, unless the matching Unlock flag is nonzero.
        if (PlayerPrefs.GetInt("Level") < 5 && PlayerPrefs.GetInt("Unlock1") == 0)
            lock_manager[0].SetActive(true);

        if (  PlayerPrefs.GetInt("Level") < 10 && PlayerPrefs.GetInt("Unlock2") == 0)
            lock_manager[1].SetActive(true);

        // Checked in order, so at most one branch runs. The daily scene loads when DallyTime
        // differs from today's day of month; only the day of month is compared.
        if (PlayerPrefs.GetInt("DallyTime") != System.DateTime.Now.Day)
            Application.LoadLevel("Dally");
        else if (PlayerPrefs.GetInt("TripleChance") != System.DateTime.Now.Day)
            rullrec_manager.SetActive(true);
        else if (PlayerPrefs.GetInt("FunCheck") == 0 && PlayerPrefs.GetInt("Level") > 1)
        {
            slot_icon_manager.SetActive(false);
            fun_manager.SetActive(true);
        }
        else if (PlayerPrefs.GetString("BigSale") == "go")
        {
            bigsale_manager.SetActive(true);

        }
        
    }

    public void Update()
    {
        // long.Parse throws unless BonusTime1.text is numeric, so the value set in Start must be a
        // tick count.
        long differ = long.Parse(BonusTime1.text);


        if ( coin != null) {
            cointext.text = coin.text;
            leveltext.text = PlayerPrefs.GetInt("Level").ToString();
        }

        // Once the stored tick time has passed, the collect button replaces the countdown.
        if (DateTime.Now.Ticks > differ)
        {
            bonus_collect1.SetActive(true);
            bonus_coin.SetActive(false);
        }
        else
        {
            bonus_collect1.SetActive(false);
            bonus_coin.SetActive(true);
            // Dividing ticks by TicksPerSecond gives seconds. For example, 37230 seconds left shows
            // as "10 h 20 m 30 s ".
            bonustext1.text = (Math.Max(0,(differ  - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond / 60 /60 ) + " h ");
            bonustext1.text = bonustext1.text + (Math.Max(0, (differ - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond / 60 % 60 ) + " m ");
            bonustext1.text = bonustext1.text + (Math.Max(0, (differ - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond % 60 ) + " s ");
        }

        if (userData1 != null)
            userData1.GetCoinUpdate();


        if (Input.GetMouseButtonDown(0))
        {
            // Pressing records the start x; while the button is held, each frame adds the mouse's
            // horizontal movement since the last frame to the offset.
            now_pos_x = (int)Input.mousePosition.x;
        }

        if (Input.GetMouseButton(0))
        {
            // Leftward dragging stops past -150 per slot, so with 4 slots only rightward movement
            // is added below -600; the right edge is capped at 20 after this block.
            if (  slot_icon_start_x > -slotData.Length * 150)
                slot_icon_start_x = slot_icon_start_x + (int)(Input.mousePosition.x - now_pos_x );
            else if(Input.mousePosition.x > now_pos_x)
                slot_icon_start_x = slot_icon_start_x + (int)(Input.mousePosition.x - now_pos_x );
            now_pos_x = (int)Input.mousePosition.x;
        }

        if (slot_icon_start_x > 20) slot_icon_start_x = 20;

        // The text works as a flag: "2" asks for one experience refresh and is reset to "0", so
        // the refresh runs once.
        if (lobby_state.text == "2")
        {
            lobby_state.text = "0";

            if (userData1 != null)
                userData1.GetExpUpdate();
        }

        
    }

    public IEnumerator LoadScene()
    {
        print("로딩시작 ");
        // Waits one second, then loads the scene named by scene_name.
        yield return new WaitForSeconds(1);
        Application.LoadLevel(scene_name);
    }


    public void OnGUI()
    {
    }
}
