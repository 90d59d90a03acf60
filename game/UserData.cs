using UnityEngine;

/// <summary>
/// The player's profile, on the "Player"-tagged prefab that the lobby instantiates once and that
/// lives on across scenes. It loads from and saves to PlayerPrefs, keeping "Coins" in step on every
/// change because other scripts read and write PlayerPrefs directly, and shows the profile on its
/// children "Coins", "Level" and "Exp Bar". fluxCoins is the shown value: after a win it counts up
/// toward coins.
/// </summary>
public class UserData : MonoBehaviour
{
    public float coins;
    public float fluxCoins;

    private int level;
    private float experience;
    private float lastLevelExperience;
    private float experienceToLevel;
    private bool levelGained;
    private float countSpeed;

    private TextMesh coinsText;
    private TextMesh levelText;
    private Transform expBar;
    private float expBarWidth;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        coinsText = Child("Coins").GetComponent<TextMesh>();
        levelText = Child("Level").GetComponent<TextMesh>();
        expBar = Child("Exp Bar");
        expBarWidth = expBar.localScale.x;
        GetExpUpdate();
        GetCoinUpdate();
    }

    Transform Child(string childName)
    {
        for (int i = 0; i < transform.childCount; i++)
            if (transform.GetChild(i).name == childName)
                return transform.GetChild(i);
        return null;
    }

    void Update()
    {
        if (fluxCoins != coins)
        {
            fluxCoins = Mathf.MoveTowards(fluxCoins, coins, countSpeed * Time.deltaTime);
            UpdateUserInfo();
        }
    }

    /// <summary>
    /// Adds and saves. With increment the shown value counts up, over two seconds at the lowest
    /// speed and faster as speed grows; else it shows at once.
    /// </summary>
    public void AddCoins(float amount, bool increment, int speed)
    {
        coins += amount;
        PlayerPrefs.SetFloat("Coins", coins);
        if (increment)
            countSpeed = System.Math.Abs(coins - fluxCoins) * (speed + 1) / 2;
        else
            fluxCoins = coins;
        UpdateUserInfo();
    }

    /// <summary>
    /// Adds and saves. At ExperienceToLevel the level rises; that threshold becomes
    /// LastLevelExperience and the next one lies the new level times 1000 further on.
    /// </summary>
    public void AddExperience(float amount)
    {
        experience += amount;
        while (experience >= experienceToLevel)
        {
            level++;
            lastLevelExperience = experienceToLevel;
            experienceToLevel += level * 1000;
            levelGained = true;
        }
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetFloat("Experience", experience);
        PlayerPrefs.SetFloat("LastLevelExperience", lastLevelExperience);
        PlayerPrefs.SetFloat("ExperienceToLevel", experienceToLevel);
        UpdateUserInfo();
    }

    /// <summary>
    /// True once after each level gained.
    /// </summary>
    public bool levelcheck()
    {
        bool gained = levelGained;
        levelGained = false;
        return gained;
    }

    public void GetCoinUpdate()
    {
        coins = PlayerPrefs.GetFloat("Coins");
        fluxCoins = coins;
        UpdateUserInfo();
    }

    public void GetExpUpdate()
    {
        level = PlayerPrefs.GetInt("Level");
        experience = PlayerPrefs.GetFloat("Experience");
        lastLevelExperience = PlayerPrefs.GetFloat("LastLevelExperience");
        experienceToLevel = PlayerPrefs.GetFloat("ExperienceToLevel");
        UpdateUserInfo();
    }

    public void UpdateUserInfo()
    {
        coinsText.text = fluxCoins.ToString("n0");
        levelText.text = level.ToString();
        float span = experienceToLevel - lastLevelExperience;
        Vector3 scale = expBar.localScale;
        scale.x = span > 0 ? expBarWidth * (experience - lastLevelExperience) / span : 0;
        expBar.localScale = scale;
    }
}
