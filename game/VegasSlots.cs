using UnityEngine;
using System.Collections;

/// <summary>
/// The main VegasSlots script that handles each minute function point.
/// With this .cs, it's possible to create 5x15 ,5x20,5x25,5x(s=you decide)Slots WITH LINES 
/// 
/// Before using this script, first make a baseObject with reel controller.
/// Second, Create another object with a slot machine script "SlotEditor.cs" and also make a prefab and name it "Slot Machine Prefab"
/// 
/// To start, make a new scene object of any three-dimensional or two-dimensional object
/// Attach to it "VegasSlot.cs"
/// 
/// Drag "Slot Machine Prefab" to VegasSlot objects "temporarySlot" slot - this would be the same as your camera position where you want to display your slot (normally your front camera)
/// 
/// Give your new scene object an animation with a loop where it changes all its materials into different Textures.(This is like a animated background)
/// 
/// Assign a Texture2D(image or element) for your spin button and make sure that you turn off the ALPHA from and Advance settings in the Editor.
/// Or have a PNG of your texture with a transparent background.
/// 
/// This is all you need to do before creating your slots.
/// </summary>

[System.Serializable]
[ExecuteInEditMode]
public class VegasSlots : MonoBehaviour
{
public UnityEngine.ParticleSystem coinShower;

public UnityEngine.AudioSource specialAudio;

public UnityEngine.GameObject scatterObject;

public UnityEngine.GameObject BonusGameManager;

 

public UnityEngine.GameObject paytable_bg;

public UnityEngine.GameObject gemble;

public UnityEngine.GameObject gemble_manager;

public UnityEngine.GameObject auto_manager;

public UnityEngine.GameObject auto_start_manager;

public UnityEngine.GameObject auto_stop_manager;

public TextMesh temp_state;

public UnityEngine.GameObject[] BonusLuckyBox;

public UnityEngine.GameObject Levelup;

public UnityEngine.GameObject Loading;

public UnityEngine.GameObject BonusWord;

public UnityEngine.GameObject FreeSpin;

public TextMesh scatterCountObject;

public TextMesh win_text;

public Texture2D payTableImage;

public Texture2D popupImage;

public PayoutOrder payoutOrder;

[Range(3, 100)]
public int iconsPerReel; //How many icon will we have per reel?

[Range(3, 20)]
public int iconsPerReelDifference; //How many icon will we have per reel?

[Range(0.0f, 5.0f)]
public float iconSize;	//The size of the icons.

[Range(50.0f, 200.0f)]
public float spinSpeed;  //How fast will the icons spin.

[HideInInspector]
public ReelInfo[] reelInfo; //Our reel array.

[Range(0, 5.0f)]
public int reboundAmount;	//How much do we want the reel to bounce when we're done spinning the reels.

[Range(0, 50)]
public int reboundSpeed; //How fast do we want the reels to bounce back to their default position.

[Range(0, 20)]
public int scatterSize;

[Range(3, 17)]
public int maxBet;//Max bet threshold.

public float[] betAmounts = new float[] { .10f, 0.25f, .50f, 1f, 2f, 5f, 10f, 15f, 20f, 25f, 50f, 100f, 150f, 200f, 250f, 300f, 500f, 1000f };//10 or 0.1 is our smallest bet amount and the last one is our maximum bet amount.
Vector3[] linePositions = new Vector3[15];//max amount of lineposition.
float currentBet = 3f;//the original bet Amount.

public IconInfo[] iconInfo = null; //your slot icons data

public AudioInfo[] audioInfo = null; //slot audio data

public LinesInfo linesInfo = null; 

public ButtonInfo [] buttonInfo = null; //slot control buttons options

public DisplayInfo[] displayInfo = null; //Text Display options

public BonusInfo bonusInfo = null; //Bonus and Scatter settings.

[HideInInspector]
public GameObject lines; //This is the GameObject that will automatically be created when CreateLine is called

[HideInInspector]
public int tempBonusState = 0;//bonus state checker

[HideInInspector]
public int tempScatter = 0;//scatter state checker
private UserData userData;

private bool displayWinningEffects = false; //Displays the winning line effects.

[HideInInspector]
public bool spinning = false; //Are we spinning?

private bool scatterSpinning = false;//scatter  states checker

private bool generatingLine = false; // Are we making a new line?

private bool showPayTable = false;//show pay table state checker
private bool showPopUp = false;//pop up state checker

private bool inBonusGame = false; //bonus state checker

private bool iconsSet = false;//icon setter

private int prevIconCount = 0; //default icon count/frequency to be displayed
private int scattersLeft = 0;// counts scatter icons
private float bonusWinnings = 0;// counts bonus winnings
private int lineCount;// counts lines

private int[] prevFaceIcons;  //previous icon image to be displayed
private int[] faceIcons;  //current icon image to be displayed
private int[] faceSprites; //icon sprite to be displayed on screen


private float curSpinSpeed = 0; //how fast does our current spin speed is going.
private float scatterTimer = 0; // set scatter timer delay
private float effectsTimer = 0; //our default winning line blink timer 
private int totalPayout = 0;//for multiple winning
private float targetPos = 0;//target position of the camera
private float fadeValue = 1;//bonus setter
private float gage_effect_time;
private float reel_ani_time;

public SpriteRenderer expbar;
SpriteRenderer exp;
private int picks = 0;
private bool touching;
private int temp_index = 0;
public Sprite[] item_img = new Sprite[9];
public SpriteRenderer item_spr;
public GameObject item_manager;
public GameObject inapp_popup;
public GameObject[] auto_icon = new GameObject[3];
public ParticleSystem star_effect;
public int mode_index = 0;
private bool start_time = false;
private int[] CollList1 = new[]{1,2,7};
private int[] CollList2 = new[]{3,4,8,9};
private int[] CollList3 = new[]{5,6};
void Awake()
{
	if(GameObject.FindWithTag("Player"))
	userData = GameObject.FindWithTag("Player").GetComponent<UserData>();
    Levelup.SetActive(false);

	gemble.SetActive (false);
  BonusGameManager.SetActive(false);//bonus setter
  BonusWord.SetActive(false);//bonus setter
  scatterObject.SetActive(false);//scatter  setter
  coinShower.enableEmission = false;//coins
  
 
	GenerateNewReels(); //Create new reel - Make sure that we create reels based on the amount of icon sprites you assigned
	
	for(int r = 0; r < reelInfo.Length; r++) //This loop is to reposition the reels if ever we want to change the reel objects "spinduration" via slot editor
		RepositionReel(r, reelInfo[r].targetPosition);
	
	GenerateLineInfo(); //We generate the line info based on the rows and coordinates we specified
	
	lineCount = linesInfo.lineInfo.Length; //For the first initialization, we will set the default lines to spin to the total amount of lines we specified
	UpdateText(); //We update the text to display the correct text.
	iconsSet = true; //Once we set default icons to the slot window, we set this to true.
	fadeValue = 1; //Set fading
	if (userData != null) {
		exp = GameObject.Find ("Exp Bar").GetComponent<SpriteRenderer> ();
		// The fill bar is sized to one seventh of the "Exp Bar" width; Update repeats this every
		// frame so the fill follows that bar's scale.
		float expbar_scale_x = exp.transform.localScale.x/7;
		Vector3 scale = expbar.transform.localScale;
		scale.x = expbar_scale_x;
			expbar.transform.localScale = scale;
	}
}
void Start()
{
		Debug.Log ("start vegas");
		Screen.SetResolution (Screen.width, Screen.height, true);
		if (userData != null)
			userData.GetCoinUpdate ();
}
public void SpinCount()
{
	// PlayerPrefs.GetInt returns 0 when the key is missing, so the first spin stores 1.
	int spinCount = PlayerPrefs.GetInt ("SpinCount");	
	PlayerPrefs.SetInt("SpinCount",spinCount+1);	
	// spinCount is the value read before the increment, so the candy is granted on the 50th spin
	// and the counter restarts at 0.
	if (spinCount >= 49)
	{
		int candy = PlayerPrefs.GetInt ("Candy");
		PlayerPrefs.SetInt ("Candy", candy + 1);
		PlayerPrefs.SetInt ("SpinCount", 0);
	}
}
public void ItemCheck()
{
	int randoms = 0;
	int coll_num = 0;
	if (mode_index==0)
	{
		// Picks one of the three collectible ids 1, 2 or 7; Random.Range with ints excludes the
		// upper bound, so 0..2 are the only indexes.
		randoms = CollList1[Random.Range(0,3)];
		
		// Random.Range(1, 100) yields 1..99, so values 1..4 pass: a 4 in 99 chance of awarding the
		// item.
		if (Random.Range (1, 100) < 5)
		{
			coll_num = PlayerPrefs.GetInt ("Item_"+randoms);
			PlayerPrefs.SetInt ("Item_"+randoms, coll_num + 1);
			item_manager.SetActive (true);
			// Item ids start at 1, so the sprite index is id - 1; item_img must hold at least as
			// many sprites as the largest id (9).
			item_spr.sprite = item_img [randoms - 1];
		}
	}
	else if (mode_index==1)
	{
		randoms = CollList2[Random.Range(0,4)];
		// Values 1..3 of 1..99 pass, about a 3 in 99 chance.
		if (Random.Range (1, 100) < 4)
		{
			coll_num = PlayerPrefs.GetInt ("Item_"+randoms);
			PlayerPrefs.SetInt ("Item_"+randoms, coll_num + 1);
			item_manager.SetActive (true);
			item_spr.sprite = item_img [randoms - 1];
		}
	}
	else if (mode_index==2)
	{
		randoms = CollList3[Random.Range(0,2)];
		// Random.Range(1, 1000) yields 1..999, so this hits about once in 999 spins.
		if (Random.Range (1, 1000) == 1)
		{
			coll_num = PlayerPrefs.GetInt ("Item_"+randoms);
			PlayerPrefs.SetInt ("Item_"+randoms, coll_num + 1);
			item_manager.SetActive (true);
			item_spr.sprite = item_img [randoms - 1];
		}
	}
}
void OnMouseDown()
{
	
	Debug.Log ("mouse down");
}
void Update()
{
        if (exp!=null){
			float expbar_scale_x = exp.transform.localScale.x/7;
		Vector3 scale = expbar.transform.localScale;
		scale.x = expbar_scale_x;
			expbar.transform.localScale = scale;
		}
	// Either the bonus round or the gamble screen being active blocks reel clicks, spin, bet and
	// line changes for this frame.
	if (BonusGameManager.active == true || gemble_manager.active == true)
		inBonusGame = true;
	else
		inBonusGame = false;
	// The star effect turned on by Spin is switched off again after about one second of
	// accumulated frame time.
	if (star_effect.enableEmission == true) {
			gage_effect_time+=Time.deltaTime;
		if(gage_effect_time>1){
		star_effect.enableEmission = false;
			gage_effect_time = 0;
		}
	}
	if (!spinning) {
		reel_ani_time+=Time.deltaTime;
		if(reel_ani_time>0.4f)
		{
			reel_ani_time = 0;
		}
	}
	if (userData != null) {
		if(userData.levelcheck() == true)
		{
			Levelup.SetActive (true);
			item_manager.SetActive(false);
		}
		// temp_state is a text field used as a message channel from script code: "1" asks for a
		// coin refresh, "10" ends a spin; it is reset to "0" after handling.
		if(temp_state.text == "1")
		{
			userData.GetCoinUpdate();
			temp_state.text = "0";
		}
	}
	// Changing iconsPerReel at runtime rebuilds every reel; GenerateNewReels resets prevIconCount
	// so this runs once per change.
	if(prevIconCount!=iconsPerReel) //This is a check at runtime, if ever we add more or remove icons per reel, we create new reels of course.
		GenerateNewReels(); //This method is being called everytime we change the icon per reel on runtime.
	
	if(generatingLine) //Are we generating a line? Yes - this is called when we call the CreateLine() method
		GenerateNewLine(); //This will then be called. It creates the line info with all the correct data
	
	
	if (Input.GetMouseButtonDown(0))//Mouse input
	{
			if(!inBonusGame)
			Click(Input.mousePosition);//Mouse input
	}
	
	// touching latches after the first touch so one touch fires only one Click; it is released
	// only when three or four fingers are down.
	if (Input.touchCount > 0 && !touching)//Touch input
		if (Input.GetTouch(0).phase == TouchPhase.Began && !touching)//Touch input
	{
			touching = true;
			if(!inBonusGame)
				Click(Input.GetTouch(0).position);//Touch input
	}
	if (Input.touchCount == 3 || Input.touchCount == 4)//Touch input
			if (touching)
				touching = false;
	int index = 0;
	SpriteRenderer[] fadeObjects = bonusInfo.fadeObjects;
	for(index = 0; index < fadeObjects.Length; index++)
	{
		// Fades each bonus fade object's alpha toward fadeValue at one alpha unit per second, so a
		// full fade takes about one second.
		if(fadeObjects[index].color.a != fadeValue)
		{
			float alphaValue = Mathf.MoveTowards(fadeObjects[index].color.a, fadeValue, Time.deltaTime);
			Color clr = fadeObjects[index].color;
			clr.a = alphaValue;
			fadeObjects[index].color = clr;
		}
	}
	
	
	if(spinning) //Are we spinning?
	{
		// Lerp by Time.deltaTime eases curSpinSpeed toward spinSpeed; StopReel on the last reel
		// resets it to 0 so every spin starts slow.
		curSpinSpeed = Mathf.Lerp(curSpinSpeed, spinSpeed, Time.deltaTime); //How fast will we spin. Lerp is from 0 to our spin speed. This is for a more Gradual increase IN speed effect.
		// Reel count is fixed at 5 here; reelInfo must hold at least five entries, which
		// UpdateAmountOfReels guarantees.
		for(int r = 0; r < 5; r++) //Loop from the amount of reels
		{
			if(reelInfo[r].spinning) //We check if this reel is spinning or not. Why check? cause we do a stop spin per reel basis
			{
				// Each reel scrolls down to reboundAmount below its target; the Rebound loop
				// further down lerps it back up once StopReel clears its spinning flag.
				float yPos = Mathf.MoveTowards(reelInfo[r].reel.transform.position.y, reelInfo[r].targetPosition - reboundAmount, curSpinSpeed * Time.deltaTime); //Move our reel towards "bound" downwards.
				Vector3 faceValuePos = reelInfo[r].reel.transform.position;
				faceValuePos.y = yPos;
				reelInfo[r].reel.transform.position = faceValuePos;
			}
			
			// Exact float comparison works because MoveTowards returns the target value exactly
			// once it is reached.
			if(reelInfo[r].reel.transform.position.y == reelInfo[r].targetPosition - reboundAmount && reelInfo[r].spinning) //This is for the bouncing part, we check if our reel is at the position of our "bound" value 
				StopReel(r); //Yes ? Stop it
		}
	} else {
		// While idle after a first spin, the top three slots of each reel (the three visible
		// faces) are animated; winners grow, the rest turn gray.
		if(start_time == true)
		{
			for(int i = 0; i < reelInfo.Length; i++)
			{
					// Runs j over Length-1, Length-2 and Length-3 only.
					for(int j = reelInfo[i].slotOrder.Length-1; j > reelInfo[i].slotOrder.Length-4; j--)
					{
					CheckForAnimatedIcons (i,j);
					}
			}
		}
		
	} //No? Then animate the last three icons of each reel
	
	// The gamble button is shown only while the total-win text holds a value, which UpdateTotalWin
	// leaves empty when totalPayout is 0.
	if (win_text.text == string.Empty) {
			gemble.SetActive (false);
	} else {
		gemble.SetActive (true);
	}
	if(displayWinningEffects) //Are we allowed to display the a blinking line effect for our winning lines?
	{
			// fluxCoins differs from coins while the counted-up display is still catching up, and
			// the coin shower runs only during that time.
			if(userData.fluxCoins!= userData.coins && !coinShower.enableEmission)//Is there additional coins, then turn on the additional coins effect
			coinShower.enableEmission = true;
			if(userData.fluxCoins == userData.coins && coinShower.enableEmission == true)//Is the addition coin done
				coinShower.enableEmission = false;
			
				
			// Winning lines blink on a one-second cycle: visible for 0.75 s, hidden for 0.25 s,
			// then the timer wraps to 0.
			effectsTimer += Time.deltaTime; //our winning line default timer speed
			foreach(LineInfo line in linesInfo.lineInfo)
			{
				if(line.winner) //Lets display the lines that we won
				{
					if(effectsTimer < 0.75f)
					{
						if(!line.lineParent.activeSelf)
						line.lineParent.SetActive(true);
					}
					
					if(effectsTimer > 0.75f)
					{
						if(line.lineParent.activeSelf)
							line.lineParent.SetActive(false);
						
						if(effectsTimer >= 1)
							effectsTimer = 0;
					}
				}
			}
		
		// Opening the gamble screen takes the current win back out of the balance and stores it,
		// stops the win display and clears totalPayout.
		if(gemble_manager.active == true)
		{
			displayWinningEffects = false;
			userData.coins -= totalPayout;
			userData.fluxCoins = userData.coins;
			PlayerPrefs.SetFloat("Coins", userData.coins);
			totalPayout = 0;
			coinShower.enableEmission = false;
			foreach(LineInfo line in linesInfo.lineInfo)
				if(line.winner)
					line.lineParent.SetActive(false);	
			userData.UpdateUserInfo();
			Debug.Log("라인초기화");
		}	
	}
	
	// Free spins left over from scatters are played automatically through EngageScatters; while
	// any remain, bet and line changes are locked by scatterSpinning.
	if(scattersLeft  > 0){ //Checks if we have scatter icons left, if so, then we display it on our screen.
		if(scatterCountObject.text != scattersLeft.ToString())
			scatterCountObject.text = scattersLeft.ToString();
		
		if(!inBonusGame)
			EngageScatters();//generate scatter
		
		scatterSpinning = true;
		
	}
	else
	scatterSpinning = false;
	
	//Rebound
	for(int r = 0; r < reelInfo.Length; r++) //Loop for our reels a bounce back part
	{
		// The rebound runs only on stopped reels that are still below their target; Lerp
		// approaches the target, so the last small step never closes completely.
		if(!reelInfo[r].spinning) //If the reel is not spinning check
			if(reelInfo[r].reel.transform.position.y < reelInfo[r].targetPosition) //Is our reel still below our target position?
			{
				float yPos = Mathf.Lerp(reelInfo[r].reel.transform.position.y, reelInfo[r].targetPosition, reboundSpeed * Time.deltaTime); //We tend to just lerp it back and as we're close to target position, speed it up.
				Vector3 faceValuePos = reelInfo[r].reel.transform.position;
				faceValuePos.y = yPos;
				reelInfo[r].reel.transform.position = faceValuePos;
			}
	}
	
	
	// The auto-spin object being active acts as the auto-spin switch.
	if (auto_manager != null && auto_manager.activeSelf == true)//Auto Spin Engine
	{
		AutoSpinning();//Call method
	}
	if (temp_state.text == "10")// send data from js
	{
		LightenButtons();
		spinning= false;
		temp_state.text = "0";
	
	}
}
/// <summary>
/// r is a reel index and s a slot index within reelInfo[r].slotOrder; only slots flagged canAnimate
/// by StopReel pulse and cycle frames.
/// </summary>
public void CheckForAnimatedIcons(int r,int s)//Icon animation
{
	SlotInfo info = reelInfo[r].slotOrder[s];
	if(info.canAnimate)
		{
			// reel_ani_time cycles from 0 to 0.4 s: the first 0.2 s shrinks the icon, the rest
			// grows it past iconSize, which gives a pulse.
			if(reel_ani_time > 0.2f)
			{
				info.sprite.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(iconSize+reel_ani_time/2,iconSize+reel_ani_time/2 , 1);
			}else
			{
				info.sprite.GetComponent<SpriteRenderer>().transform.localScale = new Vector3(iconSize-reel_ani_time,iconSize-reel_ani_time , 1);
			}
			if(iconInfo[info.ID].spriteAnimation.Length > 0)
			{
			for(int l = 0; l < iconInfo[info.ID].spriteAnimation.Length; l++)
			{
					
					if(iconInfo[info.ID].spriteAnimation[l] != null && info.sprite)
					{
						
						//setting the framerate per sprite we change
						iconInfo[info.ID].animatedFramesPerSecond += Time.deltaTime; 
						
						// One shared timer per icon type: a frame changes at most once per second,
						// and always to the last non-null frame in the loop.
						if(iconInfo[info.ID].animatedFramesPerSecond > 1)
						{
							info.sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[info.ID].spriteAnimation[l];//animation renderer
							iconInfo[info.ID].animatedFramesPerSecond = 0;	//animation renderer
						//Change the sprite part//
						}
					}
				}
		
			}
		}else
		{
			info.sprite.GetComponent<SpriteRenderer>().renderer.material.color = Color.gray;
		}
	
	
}

/// <summary>
/// Calls an Update&lt;FunctionType&gt; method on this object for each display entry, so every
/// DisplayInfo function type needs a matching public method with a TextMesh parameter.
/// </summary>
public void UpdateText() //This is being called at StartSpin where we call the 
{
	foreach(DisplayInfo display in displayInfo)
	{
		gameObject.SendMessage("Update" + display.functionType.ToString(), display.textObject); //Using SendMessage
	}
}

public void UpdateLineCount(TextMesh text) //We are the text that has a method SetLineCount
{
	text.text = lineCount.ToString(); 
}

public void UpdateBetAmount(TextMesh text) //We are the Word Text object that has a method SetBetAmount - to display the total bet
{
	// currentBet is a float used as an index into betAmounts; it only ever moves in whole steps
	// between 0 and maxBet.
	text.text = betAmounts[(int)currentBet].ToString();
}
public void Lobby()//to lobby
{
	Debug.Log ("로비로 이동 ");
		Loading.SetActive(true);
		Application.LoadLevel ("Lobby");
}
public void PayTable()//pay table
{
	paytable_bg.SetActive(true);
	Debug.Log("pay table call");
}
public void UpdateTotalWin(TextMesh text) //We are the word text object that has a method SetTotalCoins
{
	if(totalPayout == 0)
		text.text = string.Empty; //Empty "" string for no text
	else
		text.text = totalPayout.ToString();
}

public void UpdateTotalBet(TextMesh text) //We are the word text that has a method SetTotalBet
{
	// Example: 15 lines at index 3 (1.0) shows 15.
	float total = lineCount * betAmounts[(int)currentBet];
	text.text = total.ToString(); //To string the total bet
}

public void DarkenButtons()
{
	foreach(ButtonInfo button in buttonInfo)
	{
		// Pay table, lobby and settings stay usable while the reels spin; every other button is
		// grayed out.
		if(button.functionType == ButtonInfo.FunctionType.PayTable)//Malong exception on Paytable 
				continue;
		if(button.functionType == ButtonInfo.FunctionType.Lobby) //Malong exception on lobby
				continue;
		if(button.functionType == ButtonInfo.FunctionType.Settings) //Malong exception on settings
				continue;
		
		if(button.sprite != null && button.sprite.GetComponent<SpriteRenderer>().renderer.material.color != Color.gray) // Default gray scale to all              buttons
			button.sprite.GetComponent<SpriteRenderer>().renderer.material.color = Color.gray;
	}
}
public void LightenButtons() //shine all button color
{
	foreach(ButtonInfo button in buttonInfo)
	{
		if(button.sprite != null && button.sprite.GetComponent<SpriteRenderer>().renderer.material.color != Color.white)
			button.sprite.GetComponent<SpriteRenderer>().renderer.material.color = Color.white;
	}
}

public void Click(Vector3 position) //when you click button, this is the method you would want.
{
	// The raycast uses this object's camera component and a 100-unit range; buttons need colliders
	// on their sprite objects to be hit.
	Ray ray = camera.ScreenPointToRay(position); //Send a raycast based on our position
	RaycastHit hit = new RaycastHit(); //Collision info
	
	if(Physics.Raycast(ray, out hit, 100)) //Did we hit something?
	{
			foreach(ButtonInfo button in buttonInfo) //Lets detect which button we hit
		{
			if(button.sprite != null && hit.transform == button.sprite.transform) //found the one we hit
			{
					if(button.functionType == ButtonInfo.FunctionType.Spin) //Are we hitting the spin button?
				{
						
					// The spin cost is lines times the per-line bet. During free spins the tap is
					// ignored here, because EngageScatters spins on its own.
					if(scattersLeft == 0) // Not free spin ?= cost
				 SendMessage(button.functionType.ToString(), lineCount*betAmounts[(int)currentBet]);
				}else
					{
							// Non-spin buttons are called by name with Invoke, so each ButtonInfo
							// function type must match a parameterless method on this class.
							Invoke(button.functionType.ToString(), 0); //call SendMessageOption required
					}
			}
		}
	}
}

public void ClickBonus(Vector3 position) //detection when you intersect bonus items
{
	Ray ray = bonusInfo.bonusCamera.ScreenPointToRay(position);
	RaycastHit hit = new RaycastHit();
	if(Physics.Raycast(ray, out hit, 100))
	{
		if(hit.transform.tag == "Item")
		{
				if(audioInfo.Length > 6 && audioInfo[6].audioClip) //eletric sound effect
				{
					bonusInfo.bonusCamera.audio.volume = audioInfo[6].audioVolume;
					bonusInfo.bonusCamera.audio.PlayOneShot(audioInfo[6].audioClip);
				}
				// Each picked box adds its value once; disabling its collider stops it from being
				// picked again, and CheckPicks ends the round at zero picks.
				bonusWinnings += hit.collider.GetComponent<BonusObjectValue>().Value;
				hit.collider.GetComponent<BonusObjectValue>().displayValue = true;//flipping the card
				hit.collider.GetComponent<SpriteRenderer>().enabled = false;
				hit.collider.enabled = false;
				picks--;
				bonusInfo.bonusAmountText.text=picks.ToString();
				StartCoroutine(CheckPicks()); //check if its the last icon for the bonus
		}
	}
}
public void GenerateNewReels()
{
	// Order matters: the visible faces must be saved before the reels are destroyed, because the
	// new reels reuse them as their first three slots.
	StorePreviousFaceIcons(); //Stores the current face icons
	RemovePreviousReels(); //remove first then add
	UpdateAmountOfReels();
	UpdateIconsPerReel();
	PopulateFaceIcons(); //populate proper sprite icons per reel among the declared frequency
}

public void MaxBet() //For maximum bet - only button on the right side of the screen
{
	if(!spinning && !inBonusGame && !scatterSpinning)
	{
		lineCount = linesInfo.lineInfo.Length; //it also apply maximum line when pressed
		// Jumps straight to the index maxBet, which must be a valid index into betAmounts (its
		// Range caps it at 17 for 18 entries).
		currentBet = maxBet; //for maximum bet
		UpdateText();
	}
}

public void Spin(float Deduction) //When we hit the spin button
{
	if(!spinning && !inBonusGame && userData) //Are we done spinning and we're not in scatter or bonus state? Then we can spin
	  if (Deduction <= userData.coins) {
			effectsTimer = 0;//shining wining effects setter
			star_effect.enableEmission = true;
			start_time = true;
			reel_ani_time = 0;
			totalPayout = 0;
			displayWinningEffects = false;//shining wining effects setter
			coinShower.enableEmission = false; //rain of coins effect setter
			DarkenButtons();//buttons setter
			UpdateText();
			if(audioInfo.Length > 0) //Another exception handler for the sounds
			{
				if(specialAudio.isPlaying) //Stoping the special audio
					specialAudio.Stop();
				
				specialAudio.volume = audioInfo[0].audioVolume; //setting audio volume
				specialAudio.PlayOneShot(audioInfo[0].audioClip);//play spin sound
			}
			// The cost is taken out and stored before the reels are generated, so the stored
			// balance already reflects the spin.
			userData.coins -= Deduction;
			userData.fluxCoins = userData.coins;
			PlayerPrefs.SetFloat("Coins", userData.coins);
			userData.AddExperience(betAmounts[(int)currentBet]*lineCount);
			ItemCheck();
			SpinCount();
			// The outcome is fixed here, before any animation: new reels are built and paid out at
			// once, and the animation only reveals the result.
			GenerateNewReels(); /* this is where we generate random iconSprites - we put it in spin coz of SPEED.*/
			CalculatePayout(); /* calculate payout winnings */	
			spinning = true;//Engage the spinning feature
			for(int r = 0; r < 5; r++)
			{
				reelInfo[r].spinning = true; //spin each reel
				// Each reel's stop sound reads audioInfo[1], which must exist.
				reelInfo[r].reel.audio.volume = audioInfo[1].audioVolume;
				reelInfo[r].reel.audio.rolloffMode = AudioRolloffMode.Linear;
				reelInfo[r].reel.audio.panLevel=0;
			}
			if(FreeSpin.active == true)
				FreeSpin.SetActive(false);
	}else{
			inapp_popup.SetActive(true);
			auto_icon[0].SetActive(true);
			auto_icon[1].SetActive(false);
			auto_icon[2].SetActive(false);
	}

}

public void StorePreviousFaceIcons() //Adding more info
{
	// Resizing first makes the array valid on the first run; after that the reference is replaced
	// by faceIcons itself, not a copy.
	System.Array.Resize<int>(ref prevFaceIcons, (reelInfo.Length * 3));
	
	if(iconsSet) //avoid storing for default scene
		prevFaceIcons = faceIcons;
}
/*Randomize icon engine*/
public void PopulateFaceIcons()//Randomize icon engine
{
	// faceIcons holds three entries per reel, reel-major: index r*3+0 is the top slot (Length-1),
	// r*3+2 the third from the top.
	System.Array.Resize<int>(ref faceIcons, (reelInfo.Length * 3));
	System.Array.Resize<int>(ref faceSprites, (reelInfo.Length * 3));//Resizing face icons
	int r = 0;
	for(r = 0; r < reelInfo.Length; r++) //transpose the previous face icons
		{
				// Reel r has iconsPerReel + r*iconsPerReelDifference slots, so each reel further
				// right is longer and spins for longer. Example: 20 and 3 give reel 4 32 slots.
				int j = r * iconsPerReelDifference;
				faceIcons[(r * 3) + 0] = reelInfo[r].slotOrder[iconsPerReel + j - 1].ID;
			faceSprites[(r*3) + 0] = (iconsPerReel + j - 1);
				faceIcons[(r * 3) + 1] = reelInfo[r].slotOrder[iconsPerReel + j -2].ID;
			faceSprites[(r*3) + 1] = (iconsPerReel + j - 2);
				faceIcons[(r * 3) + 2] = reelInfo[r].slotOrder[iconsPerReel + j - 3].ID;
			faceSprites[(r*3) + 2] = (iconsPerReel + j - 3);
		}
}

public void CalculatePayout() //Payout engine
{
	tempBonusState = 0; //Set to 0 every call of payout
		foreach(LineInfo lines in linesInfo.lineInfo)
		{
			lines.lineParent.SetActive(false);
			lines.winningValue = 0;
			lines.winner = false;
		}
		
		int scattersFound = 0; //The detected found scatters
		
		// Scatters are counted over all 15 visible cells, not per line.
		for(int i = 0; i < faceIcons.Length; i++) //Loop
		{
			if(iconInfo[faceIcons[i]].iconType == IconInfo.IconType.Scatter) //Is the faceIcon to check an ICONTYPE.Scatter?
				scattersFound++; //Yes, then count the scatter we found
			
			if(i == faceIcons.Length-1)//Checks if we are at the end of the face icons array - we use the last number as a check if we are
			{
				// Free spins awarded are n*(n-2): 3 scatters give 3, 4 give 8, 5 give 15.
				if(scattersFound >= 3) //Is the number of scatters found 3 and up? then set it as our scatter turn for the amount of spins
				{
					int temp = scattersFound - 2;
					tempScatter = scattersFound * temp;
				}
			}
		}
			
		// Only the first lineCount lines are evaluated, matching the lines shown by SetVisuals.
		for(int chances = 0; chances < lineCount; chances++) //How many lines shall we check?
		{
			int bonusItemPicker = 0; //used as counter
			
			for(int j = 0; j < 5; j++) //5 reels
			{
				// Three or more bonus icons on one line start the bonus round; if several lines
				// qualify, the last one sets the pick count.
				if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[j]]].iconType == IconInfo.IconType.Bonus) //is our current faceicons iconinfo an IconType.Bonus?
				bonusItemPicker++; //Amount of bonus icons are ++
				
				if(j == 4) //finished looking at our linenumbers?
					if(bonusItemPicker >= 3) //yes, is our bonusItemPicker 3 and above?
				{
						tempBonusState = bonusItemPicker; //yes then, set it as our bonusstate - how many icons did we pick up
						linesInfo.lineInfo[chances].winner = true; //Also set it as a winner
				}
				
			}
		
			PayoutInfo payout = new PayoutInfo(); //Create a new winning info
		
		if(payoutOrder == PayoutOrder.fromLeft) //This is for picking up our payoutorigin from left
		{
				// A leading wild takes the ID of the first normal icon after it; an all-wild line,
				// or a bonus or scatter reached first, keeps the wild's own ID.
				if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[0]]].iconType != IconInfo.IconType.Wild)
					payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[0]];//Set the first reel icon info
			
				if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[0]]].iconType == IconInfo.IconType.Wild) //is it a wild card? 
				{
					for(int w = 1; w < 5; w++) //We bypass the wild cards and look for the first IconType.Normal
					{
						if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Normal) //If yes - Set the payout ID to that type
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]];
							break;
						}
						if(w < 4 && iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Wild) //another wild card, keep looking
							continue;
						if(w == 4 && iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Wild) //all wild cards, so we set the first icon in the reel to the payout
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[0]];
							break;
						}
						if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Bonus || iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Scatter) //a bonus or scatter icon, we dont have any payout to look for so we break the search
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[0]];
							break;
						}
					}
				}
				// Counts the run length from the left: each next cell must match payout.ID or be
				// wild, and z = 5 ends the loop at the first break. payout.amount is the number of
				// matching cells.
				for(int z = 0; z < 5; z++) //Lets calculate our payout based on the wild cards
				{
					payout.amount++; //Amount count ++
			
					if(payoutOrder == PayoutOrder.fromLeft) //just to make sure if we set it be from left
					{
						if(z < 4) //for our loop
							if(payout.ID != faceIcons[linesInfo.lineInfo[chances].lineNumbers[z+1]] ) //we check the next numbers - if we have the same ID equal to our payout AMOUNT
							if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[z+1]]].iconType  != IconInfo.IconType.Wild){ //if it's not then, lets check if its a wildcard and increment
						z = 5;//exit our loop for this iteration
					}
					}
				}
			}
			
			if(payoutOrder == PayoutOrder.fromRight) //This is for picking up our payoutorigin from Right.
			{
				if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[4]]].iconType != IconInfo.IconType.Wild) //is the first 
					payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[4]]; //set first reel sprite ID
			
				if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[4]]].iconType == IconInfo.IconType.Wild) //is it a wild card? then lets look for a good payout icon type
				{
					for(int w = 3; w > -1; w--)
					{
						if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Normal)
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]];
							break;
						}
						if(w > 0 && iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Wild)
							continue;
						if(w == 0 && iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Wild)
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[4]];
							break;
						}
						if(iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Bonus || iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[w]]].iconType == IconInfo.IconType.Scatter)
						{
							payout.ID = faceIcons[linesInfo.lineInfo[chances].lineNumbers[4]];
							break;
						}
					}
			}
				// Same run count mirrored from reel 5 toward reel 1; z = 0 ends the loop.
				for(int z = 4; z > -1; z--)
				{
					payout.amount++;
					if(z > 0)
						if(payout.ID != faceIcons[linesInfo.lineInfo[chances].lineNumbers[z-1]] && iconInfo[faceIcons[linesInfo.lineInfo[chances].lineNumbers[z-1]]].iconType  != IconInfo.IconType.Wild)
					{
						z = 0;
					}
				}
			}
			
		//Calculate payout
		
		//xTwo,3,4,5//when winning a payout//start line effect
		//x2
		if(payout.amount == 2 && iconInfo[payout.ID].xTwo > 0)//a run of exactly two, where the icon has a two-of-a-kind prize
		if(iconInfo[payout.ID].iconType == IconInfo.IconType.Normal || iconInfo[payout.ID].iconType == IconInfo.IconType.Wild)
		{
		// A run of exactly two pays xTwo; runs of 3 to 5 pay their own tiers below.
		linesInfo.lineInfo[chances].winningValue = iconInfo[payout.ID].xTwo*betAmounts[(int)currentBet];
		linesInfo.lineInfo[chances].winner = true;
				linesInfo.lineInfo[chances].winningIconIDs = new int[2];
							if(payoutOrder == PayoutOrder.fromLeft)
					{
							// winningIconIDs hold row indexes (0..2) per reel, not faceIcons
							// indexes; StopReel turns them into slot indexes counted from the top.
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.firstReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
					}
					if(payoutOrder == PayoutOrder.fromRight)
					{
								linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.fifthReel;
								linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
					}
		}
				
				
		//x3
		if(payout.amount == 3)
		if(iconInfo[payout.ID].iconType == IconInfo.IconType.Normal || iconInfo[payout.ID].iconType == IconInfo.IconType.Wild)
		{
		linesInfo.lineInfo[chances].winningValue = iconInfo[payout.ID].xThree*betAmounts[(int)currentBet];
		linesInfo.lineInfo[chances].winner = true;
				linesInfo.lineInfo[chances].winningIconIDs = new int[3];
				if(payoutOrder == PayoutOrder.fromLeft)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.firstReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;

					}
					if(payoutOrder == PayoutOrder.fromRight)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.fifthReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;
					}
		}
					
				
		//x4
		if(payout.amount == 4)
		if(iconInfo[payout.ID].iconType == IconInfo.IconType.Normal || iconInfo[payout.ID].iconType == IconInfo.IconType.Wild)
		{
		linesInfo.lineInfo[chances].winningValue = iconInfo[payout.ID].xFour*betAmounts[(int)currentBet];
		linesInfo.lineInfo[chances].winner = true;
						linesInfo.lineInfo[chances].winningIconIDs = new int[4];
				if(payoutOrder == PayoutOrder.fromLeft)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.firstReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;
							linesInfo.lineInfo[chances].winningIconIDs[3] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
					}
					if(payoutOrder == PayoutOrder.fromRight)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.fifthReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;
							linesInfo.lineInfo[chances].winningIconIDs[3] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
					}
		}
				
		//x5
		if(payout.amount == 5)
		if(iconInfo[payout.ID].iconType == IconInfo.IconType.Normal || iconInfo[payout.ID].iconType == IconInfo.IconType.Wild)
		{
		linesInfo.lineInfo[chances].winningValue = iconInfo[payout.ID].xFive*betAmounts[(int)currentBet];
		linesInfo.lineInfo[chances].winner = true;
						linesInfo.lineInfo[chances].winningIconIDs = new int[5];
				if(payoutOrder == PayoutOrder.fromLeft)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.firstReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;
							linesInfo.lineInfo[chances].winningIconIDs[3] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
							linesInfo.lineInfo[chances].winningIconIDs[4] = (int) linesInfo.lineInfo[chances].LineNumbers.fifthReel;
					}
					if(payoutOrder == PayoutOrder.fromRight)
					{
							linesInfo.lineInfo[chances].winningIconIDs[0] = (int) linesInfo.lineInfo[chances].LineNumbers.fifthReel;
							linesInfo.lineInfo[chances].winningIconIDs[1] = (int) linesInfo.lineInfo[chances].LineNumbers.forthReel;
							linesInfo.lineInfo[chances].winningIconIDs[2] = (int) linesInfo.lineInfo[chances].LineNumbers.thirdReel;
							linesInfo.lineInfo[chances].winningIconIDs[3] = (int) linesInfo.lineInfo[chances].LineNumbers.secondReel;
							linesInfo.lineInfo[chances].winningIconIDs[4] = (int) linesInfo.lineInfo[chances].LineNumbers.firstReel;
					}
		}
}
}	

public void StopReel(int key) //This is to stop our reel and bounce it.
{
	
	// Reels stop in index order because longer reels take longer to reach their target; the last
	// reel's stop is what finishes the spin.
	reelInfo[key].spinning = false; //is reel spinning? no.
	
	if(audioInfo.Length > 1 && audioInfo[1].audioClip) //check if we have sound clip
	reelInfo[key].reel.audio.PlayOneShot(audioInfo[1].audioClip); //Play the stopping sound
	
	// Only the fifth reel settles the spin: it sums the line wins, flags winning icons for
	// animation and applies scatters and the bonus.
	if(key == 4) //are we at the last reel? key = 4 , key 0-4
	{
			float payoutAmount = 0; //initialized for every call our winning payout
			spinning = false; //take down our spinning effects
			curSpinSpeed = 0; //stop spinning our reel body transform
			specialAudio.Stop();
	
			foreach(LineInfo line in linesInfo.lineInfo)//for each our lines
			{	
				if(line.winningValue > 0)
					payoutAmount += line.winningValue;
				if(line.winner)
				{
					for(int i = 0; i < line.winningIconIDs.Length; i++)
					{
					if(payoutOrder == PayoutOrder.fromLeft)
						reelInfo[i].slotOrder[reelInfo[i].slotOrder.Length-1-line.winningIconIDs[i]].canAnimate = true;
					if(payoutOrder == PayoutOrder.fromRight)
						reelInfo[4-i].slotOrder[reelInfo[4-i].slotOrder.Length-1-line.winningIconIDs[i]].canAnimate = true;
					}
					// Cleared so the next StopReel cannot animate the same icons again.
					line.winningIconIDs = new int[0];
				}
			}
			if(tempScatter > 0) //if we got scatters then initiate the scatter mode
			{
				scatterTimer = 2;
				// Free spins add up, so scatters hit during free spins extend the count.
				scattersLeft += tempScatter;
				tempScatter = 0;
				if(tempBonusState == 0 && specialAudio)
				{
					if(specialAudio.isPlaying) //Stoping the special audio
						specialAudio.Stop();
					specialAudio.volume = audioInfo[2].audioVolume;
					specialAudio.PlayOneShot(audioInfo[2].audioClip);
				}
				FreeSpin.SetActive(true);
				
			}
			
			if(payoutAmount > 0)
			{
				AddCoins(payoutAmount, true); //Add our winnings
				
				displayWinningEffects = true; //display the winning lines
			}
			
			if(scattersLeft == 0)
				LightenButtons();
			
			UpdateText();
			
			// The bonus round waits while the scatter overlay is shown.
			if(tempBonusState > 0 && !scatterObject.activeSelf)
			{
				picks = tempBonusState;
				StartCoroutine(BonusFade());
			}
	
				//calculate bonus pickups
	} else {
		int scatter_count = 0;
		// After the first three reels stop, the scatter sound plays if the result holds three or
		// more scatters; temp_index keeps it from repeating for the same cell.
		if(key < 3)
		{
		for(int i = 0; i < faceIcons.Length; i++) //Loop
		{
			if(iconInfo[faceIcons[i]].iconType == IconInfo.IconType.Scatter)
				scatter_count++; //Yes, then count the scatter we found
		}
		for(int i = 0; i < faceIcons.Length; i++) //Loop
		{
			
			if(iconInfo[faceIcons[i]].iconType == IconInfo.IconType.Scatter && temp_index!=i && scatter_count>=3)
			{
				temp_index = i;
				if(specialAudio)
				{
					if(specialAudio.isPlaying) //Stoping the special audio
						specialAudio.Stop();
					specialAudio.volume = audioInfo[2].audioVolume;
					specialAudio.PlayOneShot(audioInfo[2].audioClip);
					break;
				}
			
			}
		}
		}
		
	}
}

public void EngageScatters() //Handles our scatter features
{
	if(!scatterObject.activeSelf)
		scatterObject.SetActive(true);
	
	if(!spinning)
		scatterTimer -= Time.deltaTime;
	
	// While a spin is running the timer is held at 2, so each free spin starts two seconds after
	// the previous one settles.
	if(spinning && scatterTimer != 2)
		scatterTimer = 2;
	
	if(scatterTimer < 0)
	{
		// Spin(0) costs nothing; Spin still requires userData and no bonus game, or the spin is
		// skipped while the counter still drops.
		Spin(0);
		scatterTimer = 2;
		scattersLeft--; //reduce scatter
		if(scattersLeft == 0)
			scatterObject.SetActive(false);
	}
}
public void AutoSpinning()//Automatic Spinning Method
{
	// Any scatter, bonus or gamble state switches auto-spin off and shows the start button again.
	if (scatterObject.activeSelf || inBonusGame == true || gemble_manager.activeSelf == true) {
			auto_manager.SetActive(false);
			auto_start_manager.SetActive(true);
			auto_stop_manager.SetActive(false);
		} else {
		if(!spinning)
			scatterTimer -= Time.deltaTime;
		
		if(spinning && scatterTimer != 2)
			scatterTimer = 2;
		
		if(scatterTimer < 0)
		{
			// Shares scatterTimer with EngageScatters; the two never run together, because
			// auto-spin shuts off while the scatter object is active.
			Spin(lineCount*betAmounts[(int)currentBet]);
			scatterTimer = 2;
		}
	
	}
}
IEnumerator BonusFade()
{ 
	inBonusGame = true;
	
	BonusWord.SetActive(true);
	
	if(specialAudio.isPlaying) //Stoping the special audio
		specialAudio.Stop();
	
	if(audioInfo.Length > 3) //trap the sound
		specialAudio.PlayOneShot(audioInfo[3].audioClip); //bonus game word original play sound
	
	bonusInfo.bonusText.animation.Play("ShowBonusWord");//animation play
	
	// Waits for the bonus word animation before the boxes are shown; the code expects exactly
	// seven BonusLuckyBox entries.
	yield return new WaitForSeconds(3.1f);//draw near effect for 3.1 seconds
	
	BonusWord.SetActive(false);
	
	BonusGameManager.SetActive(true);//true
	BonusLuckyBox[0].SetActive(true);
	BonusLuckyBox[1].SetActive(true);
	BonusLuckyBox[2].SetActive(true);
	BonusLuckyBox[3].SetActive(true);
	BonusLuckyBox[4].SetActive(true);
	BonusLuckyBox[5].SetActive(true);
	BonusLuckyBox[6].SetActive(true);
}
/*Using it to arrange bonus items randomly
  sample:  Yours
	1 2 3
	4 5 6
	7 8 9
  Becomes:
	8 3 5
	1 6 9 
	2 7 4
*/
public void RandomArrangement(float[] values) //RANDOM ARRANGEMENT
{
	// Fisher-Yates style shuffle, but Random.Range(0, x) excludes x, so an element never stays in
	// place (Sattolo's variant); values is shuffled in place.
	for(int x = values.Length-1; x > 0; x--) {
         int y = Random.Range(0, x);
         float temp =values[x];
         values[x] = values[y];
         values[y] = temp;
     }
}
IEnumerator CheckPicks()//For counting picks 
{
	if(picks == 0)//if last pick - call lastpick
	{
		yield return new WaitForSeconds(1);
		StartCoroutine(EndBonusGame());
	}
}
IEnumerator EndBonusGame() //to all the items in the box - End Bonus Game
{
	// Reveals every box value, then hides them after two seconds.
	picks = 0;
	bonusInfo.bonusInfoParent.SetActive(false);//hide each new child gameobject per click
	
	for(int i = 0; i < bonusInfo.bonusItemInfo.Length; i++)
	{
		bonusInfo.bonusItemInfo[i].@object.GetComponent<BonusObjectValue>().displayValue = true;
		bonusInfo.bonusItemInfo[i].@object.renderer.enabled = false;
		bonusInfo.bonusItemInfo[i].@object.collider.enabled = false;
	
	}
	
	yield return new WaitForSeconds(2); //delay issue
	
	for(int i = 0; i < bonusInfo.bonusItemInfo.Length; i++)
	{
		bonusInfo.bonusItemInfo[i].valueOpacity = 0;
		bonusInfo.bonusItemInfo[i].@object.GetComponent<BonusObjectValue>().displayValue = false;
	}
	
	if(bonusInfo.bonusBackground.animation["BonusEnd"]) //adding an ending bonus for bg 
		bonusInfo.bonusBackground.animation.Play("BonusEnd");
	
	if(audioInfo.Length > 7 && audioInfo[7].audioClip) //Arrows release sound
	{
		specialAudio.audio.volume = audioInfo[7].audioVolume;
		specialAudio.audio.PlayOneShot(audioInfo[7].audioClip);
	}
	
	
	// Cleared before the coins are added; Update recomputes inBonusGame from BonusGameManager each
	// frame anyway.
	inBonusGame = false;
	
	yield return new WaitForSeconds(1); //prevent bug -> substitute of break;
	
	fadeValue = 1f; //transition effect for each child
	
	// The bonus win goes through AddCoins, so it also adds to totalPayout and can be gambled.
	AddCoins(bonusWinnings, true); //Add coins from the bonus game winnings
	displayWinningEffects = true; //line showcase
	
	bonusWinnings = 0;
	UpdateText();
	
	yield return new WaitForSeconds(1);
	
	if(bonusInfo.bonusBackground.audio.isPlaying) //Stoping the special audio
		bonusInfo.bonusBackground.audio.Stop();
	
	foreach(ReelInfo reel in reelInfo)
		reel.reel.SetActive(true);
	
	BonusWord.SetActive(false);
}


public void DecreaseLines() //Lines
{
	if(!spinning && !inBonusGame && !scatterSpinning)
	{
		// DecreaseLines lowers lineCount and wraps from 1 to the maximum; IncreaseLines does the
		// reverse.
		if(lineCount > 1)
		lineCount--;
		else
		lineCount = linesInfo.lineInfo.Length;
		
		UpdateText(); //tells which new line you'll be spinning
		SetVisuals(); //tells the Dark/Light effect on each line icon
	}
}

public void IncreaseLines() //Lines button only
{
	if(!spinning && !inBonusGame && !scatterSpinning)
	{
		if(lineCount < linesInfo.lineInfo.Length)
			lineCount++;
		else
			lineCount = 1;
		
		UpdateText(); //tells which new line you'll be spinning
		SetVisuals(); //tells the Dark/Light effect on each line icon
	}
}

public void SetVisuals() //the icon effect from light to dark or front->back.
{
	displayWinningEffects = false;
	
	// Lines 1..lineCount are shown and the rest hidden; i runs from 1 so it can be compared
	// directly with lineCount.
	for(int i = 1; i < linesInfo.lineInfo.Length + 1; i++)
	{
		if(i <= lineCount)
			linesInfo.lineInfo[i-1].lineParent.SetActive(true);
		
		if(i > lineCount)
			linesInfo.lineInfo[i-1].lineParent.SetActive(false);
	}
	
}

public void DecreaseBet() //bet -
{
	if(!spinning && !inBonusGame && !scatterSpinning)
	{
		// DecreaseBet moves toward index 0 and wraps to maxBet; IncreaseBet is the mirror image.
		if(currentBet == 0)
			currentBet = maxBet;
		else
			currentBet -=1;
		
		UpdateText();
	}
}

public void IncreaseBet() //bet +
{
	if(!spinning && !inBonusGame && !scatterSpinning)
	{
		if(currentBet == maxBet)
			currentBet = 0;
		else
			currentBet +=1;
		
		UpdateText();
	}
}

public void GenerateLineInfo()// all the lineBox
{
	for(int r = 0; r < 5; r++) //How many Reels
	{
		//Lets set the linepositions
		for(int i = 0; i < 3; i++) //How many icons per reel
		linePositions[(r*3)+0 +i] = reelInfo[r].slotOrder[reelInfo[r].slotOrder.Length-1-i].sprite.transform.position + new Vector3(reelInfo[r].slotOrder[reelInfo[r].slotOrder.Length-1-i].size.x/2, 0, -0.5f); 
	}
	
	for(int i = 0; i < linesInfo.lineInfo.Length; i++) //How many lines we assigned to be used/Edited
	{
		if(linesInfo.lineInfo[i].lineParent) //If there is a lineInfo already
		{
			linesInfo.lineInfo[i].lineParent.SetActive(false); //Hide it at first
			linesInfo.lineInfo[i].lineParent.renderer.material = new Material(linesInfo.lineShader); // and set the material for it.
			linesInfo.lineInfo[i].lineParent.renderer.sharedMaterial.color = linesInfo.lineInfo[i].thisColor; // also the colors
			
			System.Array.Resize<int>(ref linesInfo.lineInfo[i].lineNumbers, 5); //then if there is already, we create new ones
			
			linesInfo.lineInfo[i].lineNumbers[0] = (int)linesInfo.lineInfo[i].LineNumbers.firstReel;
			// The offsets 3, 6, 9 and 12 turn a per-reel row (0..2) into an index into the 15-cell
			// faceIcons and linePositions arrays.
			linesInfo.lineInfo[i].lineNumbers[1] = (int)linesInfo.lineInfo[i].LineNumbers.secondReel + 3;
			linesInfo.lineInfo[i].lineNumbers[2] = (int)linesInfo.lineInfo[i].LineNumbers.thirdReel + 6;
			linesInfo.lineInfo[i].lineNumbers[3] = (int)linesInfo.lineInfo[i].LineNumbers.forthReel + 9;
			linesInfo.lineInfo[i].lineNumbers[4] = (int)linesInfo.lineInfo[i].LineNumbers.fifthReel + 12;
			
			// A line box on the right side draws the line from reel 5 toward reel 1.
			if(linesInfo.lineInfo[i].lineBoxPosition.x > 0) //to fix our line position by looking at the LineBox position
				ReverseLineVisuals(i); //Reverse = 1 -> 5 (Side A)
			else
				LineVisuals(i); //Normal = 5 <- 1 (Side B)
		}
	}
}

public void GenerateNewLine()//Line effect for HitBox winning line
{
	if(!lines) //Check if we have "lines" GameObject in the scene
	{
		GameObject newLine = new GameObject();
		newLine.name = "LineManager";
		lines = newLine;
	}
	
	GameObject newInfo = new GameObject(); //Create a new GameObject
	newInfo.AddComponent("LineRenderer");
	newInfo.name = "NewLine";
	
	// Each line needs exactly five child segments, because LineVisuals reads children 0..4.
	for(int i = 0; i < 5; i++) //5 segments of the line since it will be following the reels setup/format in order to fit in.
	{
		GameObject info = new GameObject();
		info.AddComponent("LineRenderer");
		info.name = "Segment "+i;
		info.transform.parent = newInfo.transform;
	}
	
	newInfo.transform.parent = lines.transform;
	newInfo.SetActive(false);
	generatingLine = false; //turn it off once we created it.
}

public void LineVisuals(int ID)//LineBox left position
{
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition + new Vector3(0.5f, 0, -0.5f));
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[0]]);
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
	
	Transform previous = linesInfo.lineInfo[ID].lineParent.transform;
	
	for(int i = 0; i < 5; i++)
	{
		Transform next = linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);
		next.renderer.material = previous.gameObject.renderer.sharedMaterial;
		
		next.GetComponent<LineRenderer>().SetPosition(0, linePositions[linesInfo.lineInfo[ID].lineNumbers[i]]);
		next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		
		if(i < 4)
		{
			next.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[i+1]]);
			next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		} else {
			next.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[i]] + new Vector3(5, 0, 0));
			next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		}
		
		previous = next;
	}
}

public void ReverseLineVisuals(int ID) //For lineBox right position
{
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition - new Vector3(0.5f, 0, 0.5f));
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[4]]);
	linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
	
	Transform previous = linesInfo.lineInfo[ID].lineParent.transform;
	
	for(int i = 4; i > -1; i--)
	{
		Transform next = linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);
		next.renderer.sharedMaterial = previous.renderer.sharedMaterial;
		
		next.GetComponent<LineRenderer>().SetPosition(0, linePositions[linesInfo.lineInfo[ID].lineNumbers[i]]);
		next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		
		if(i > 0)
		{
			next.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[i-1]]);
			next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		} else {
			next.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[i]] - new Vector3(5, 0, 0));
			next.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		}
		
		previous = next;
	}
}

public void UpdateAmountOfReels() //There are currently 5 reels
{
	// Always rebuilds exactly five fresh reels; any earlier ReelInfo data is replaced.
	System.Array.Resize<ReelInfo>(ref reelInfo, 5);
	
	for(int r = 0; r < 5; r++)
	{
		reelInfo[r] = new ReelInfo();
		
		reelInfo[r].reel = new GameObject();
		reelInfo[r].reel.name = "Reel "+r;
		reelInfo[r].reel.transform.parent = transform;
		reelInfo[r].reel.AddComponent<AudioSource>();
		reelInfo[r].reel.GetComponent<AudioSource>().playOnAwake = false;
	}
}

public void UpdateIconsPerReel()//Desired number of icons per reel
{
	for(int r = 0; r < reelInfo.Length; r++)
	{
		int j = r * iconsPerReelDifference;
		System.Array.Resize<SlotInfo>(ref reelInfo[r].slotOrder, iconsPerReel + j);
		
		for(int i = 0; i < iconsPerReel + j; i++)
		{
			reelInfo[r].slotOrder[i] = new SlotInfo();
			
			GameObject slotIcon = new GameObject();
			slotIcon.AddComponent<SpriteRenderer>();
			slotIcon.name = "Slot "+i;
			reelInfo[r].slotOrder[i].sprite = slotIcon;
			reelInfo[r].slotOrder[i].sprite.transform.localScale = new Vector3(iconSize, iconSize, 1);
			
		if(iconInfo.Length > 0)
		{
			int val = 0;
			float frequency;
			float rand;
			
			//This is where we generate our icons per reel
				while(true)
				{
				// We pick the icon id from our iconInfo randomly using Random.Range which picks the max length of our iconInfo gameObject array
				val = Random.Range(0, iconInfo.Length); //Create a random value ranging from 0 - our array max length -1;
				//Now, that we have our random index, we create a bool value per assigned index for frequency
				frequency = iconInfo[val].frequency + 1; //We create a random frequency check based on the frequency assigned per icon in the scene.
				// Rejection sampling: an icon is kept with probability 1/(frequency+1), so a
				// higher frequency makes it rarer. Example: frequency 0 always keeps it, 3 keeps
				// it 25% of the time.
				rand = Random.value; //Random value is between 0 and 1
				// Real quick - we try to pick the icon ID based on the frequency where each icon has a different frequency we assigned
				if( (1/frequency) > rand) //We break out if it's true, if not, we create another random number to look for another frequency
				break;
				}
			
			if(!iconsSet) //IF we haven't set the icons, just go on
				reelInfo[r].slotOrder[i].ID = val; //Set the ID of our original default icons.
			
			if(iconsSet) //If we set, we store the previous face icons - last 3 icons in the reels/slot sprites
			{
				// The bottom three slots take over the previous visible faces in reverse order, so
				// when the spin starts it shows the old result before scrolling.
				if(i < 3) //We store that only if we are in range of only 3
				{
					//here comes the last 3 icons
					
					int k = 2-i;
						reelInfo[r].slotOrder[i].ID = prevFaceIcons[(r * 3) + k];// we take all the last 3 icons from previous iteration and set it for the next
				} else {
					reelInfo[r].slotOrder[i].ID = val; //Seperate
				}
			}
			
				reelInfo[r].slotOrder[i].sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[reelInfo[r].slotOrder[i].ID].sprite; //This sets our generated iconinfo from Icon editor to this newly created icon.
				// The 2.2 multiplier adds a 10% horizontal gap between reels.
				reelInfo[r].slotOrder[i].size = new Vector2(reelInfo[r].slotOrder[i].sprite.GetComponent<SpriteRenderer>().bounds.extents.x*2.2f, reelInfo[r].slotOrder[i].sprite.GetComponent<SpriteRenderer>().bounds.extents.y*2); //This is so that we can calculate the size of each icon.
				// Reels are centred on x = 0: reel r sits at (r - 2.5) widths, and slots stack
				// upward by icon height.
				reelInfo[r].slotOrder[i].sprite.transform.position = new Vector3(r * reelInfo[r].slotOrder[i].size.x - (reelInfo[r].slotOrder[i].size.x * 2.5f), reelInfo[r].reel.transform.position.y + (i * reelInfo[r].slotOrder[i].size.y), 0); //We position each icons to where the reel is.
			}
			slotIcon.transform.parent = reelInfo[r].reel.transform; //Make all icons a child of our new parent reel.
		}
		
		RepositionReel(r, -1 * reelInfo[r].slotOrder[0].size.y); //make them all equal
		
		int p = iconsPerReel + j - 2; // For default scene, we set the last icon to 2 instead of 3 so that we give a little offset - just for aesthetic purposes
		
		// Target sets the top three slots (Length-1..Length-3) in view; p = slots - 2 means the
		// reel scrolls almost its full length.
		reelInfo[r].targetPosition = reelInfo[r].slotOrder[0].size.y * (-1 * p); //This is our target position for each reel, based on the reel and icon size
	}
	
	prevIconCount = iconsPerReel; //Set the final icon per reel
}

public void RepositionReel(int ID, float yPos)//reel set to default position
{
	Vector3 faceValuePos = reelInfo[ID].reel.transform.position;
	faceValuePos.y = yPos;
	reelInfo[ID].reel.transform.position = faceValuePos;
}
	
public void CreateLine() //Who's going to create a new line
{
	generatingLine = true;
}

public void RemovePreviousReels() //This removes all the reels stored inbetween.
{	
	if(reelInfo.Length > 0) //Do we have any reels?
	{
		foreach(ReelInfo reel in reelInfo)
		{
			if(reel.slotOrder.Length > 0) //Do we have any icons?
			{
				for(int i = 0; i < reel.slotOrder.Length; i++)
				{
				// DestroyImmediate is used because this component runs in edit mode
				// (ExecuteInEditMode), where Destroy is not allowed.
				DestroyImmediate(reel.slotOrder[i].sprite); //Destroy the sprites
				}
			}
				DestroyImmediate(reel.reel); //Destroy the reel parent
		}
	}
}
	
public void AddCoins(float amount, bool increment) //adding coins for you score
{
	if(userData)
		userData.AddCoins(amount, increment, (int)currentBet);
	
	// Cast to int, so fractional winnings such as 0.5 are dropped from totalPayout but still
	// passed to userData.
	totalPayout += (int)amount;
}
public void AddExperience(float amount) //adding experience for you score
{
	if(userData)
		userData.AddExperience(amount);//add experience to userdata
	
}
public void OnGUI()
{
}
public void Main(){
}
}
