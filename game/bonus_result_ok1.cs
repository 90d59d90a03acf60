/*
 * Closes the bonus game and pays out its accumulated value. Update hides the seven lucky boxes on
 * every frame. A click hides bonus_result and BonusGameManager, adds bonus_value to the stored
 * Coins, refreshes UserData, and resets the counters for the next round.
 */
using UnityEngine;

[System.Serializable]
public class bonus_result_ok1 : MonoBehaviour
{

    private UserData userData;

    public TextMesh bonus_value;

    public TextMesh bonus_left;

    public GameObject[] BonusLuckyBox;

    // Use this for initialization.
    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        Debug.Log("start drop");
        // This runs every frame, so these boxes stay hidden while the script is active. The array
        // needs at least seven entries.
        BonusLuckyBox[0].SetActive(false);
        BonusLuckyBox[1].SetActive(false);
        BonusLuckyBox[2].SetActive(false);
        BonusLuckyBox[3].SetActive(false);
        BonusLuckyBox[4].SetActive(false);
        BonusLuckyBox[5].SetActive(false);
        BonusLuckyBox[6].SetActive(false);
    }

    public virtual void OnMouseUp()
    {
        Debug.Log("result ok");

        GameObject bonusResult = GameObject.Find("bonus_result");
        bonusResult.SetActive(false);

        GameObject bonusGameManager = GameObject.Find("BonusGameManager");
        bonusGameManager.SetActive(false);

        float n = PlayerPrefs.GetFloat("Coins");
        PlayerPrefs.SetFloat("Coins", n + int.Parse(bonus_value.text));
        userData = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
        if (userData != null)
            userData.GetCoinUpdate();
        // These are reset only after the payout has been added, so the value is not paid twice.
        bonus_value.text = "0";
        bonus_left.text = "3";
    }

    public virtual void Main()
    {
    }
}
