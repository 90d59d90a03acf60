/*
 * Shows a level-up reward of 1000 coins per level and credits it when clicked. Start plays the
 * clip and caches UserData, which OnMouseUp then uses without a null check.
 */
using UnityEngine;

[System.Serializable]
public class levelup_ok1 : MonoBehaviour
{

    private UserData userData;

    public GameObject obj;

    public TextMesh level_up_value;

    private bool levelup_cnt;

    public AudioClip BGM;

    public AudioSource Audio;

    // Use this for initialization.
    public virtual void Awake()
    {
    }

    public virtual void OnMouseUp()
    {
        float n = PlayerPrefs.GetFloat("Coins");
        PlayerPrefs.SetFloat("Coins", n + int.Parse(level_up_value.text));
        userData.GetCoinUpdate();
        obj.SetActive(false);
    }

    public virtual void Start()
    {
        Audio.Stop();
        Audio.PlayOneShot(BGM);

        userData = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        int n = PlayerPrefs.GetInt("Level");
        // The reward is recomputed every frame from the stored Level. For example, level 4 shows
        // "4000", and that text is then parsed when the player clicks.
        level_up_value.text = string.Empty + (n * 1000);
    }

    public virtual void Main()
    {
    }
}
