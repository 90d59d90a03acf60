using System.Collections.Generic;
using UnityEngine;

// The host's part: builds in code the objects that each scene's scripts reference or find by name,
// as the scene files would hold them, and registers the scenes so that LoadLevel opens them.
// Art is a blank placeholder; objects that start hidden are built inactive.
public static class Scenes
{
    static readonly List<KeyValuePair<GameObject, bool>> made = new List<KeyValuePair<GameObject, bool>>();
    static readonly Sprite blank = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
    static GameObject userDataPrefab;

    public static readonly string[] IconNames = { "cherry", "lemon", "bell", "bar", "seven", "wild", "scatter", "bonus", "crown" };

    public static void Register()
    {
        Host.Register("Logo", () => Build(Logo));
        Host.Register("Title", () => Build(Title));
        Host.Register("Dally", () => Build(Dally));
        Host.Register("Lobby", () => Build(Lobby));
        Host.Register("Lucky", () => Build(Lucky));
        Host.Register("CandySpin", () => Build(CandySpin));
        Host.Register("Collection", () => Build(Collection));
    }

    // Objects are made inactive and switched on in the order made once the scene's fields are set,
    // so that each Awake sees a whole scene, as Unity loads one.
    static void Build(System.Action scene)
    {
        made.Clear();
        scene();
        foreach (var pair in made)
            if (pair.Value) pair.Key.SetActive(true);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        made.Add(new KeyValuePair<GameObject, bool>(go, active));
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0) where T : Component
    {
        return Make(name, parent, active, x, y).AddComponent<T>();
    }

    static TextMesh Text(string name, GameObject parent = null, string text = "")
    {
        TextMesh mesh = Make<TextMesh>(name, parent);
        mesh.text = text;
        return mesh;
    }

    // A tappable sprite with a collider.
    static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Make(name, parent, active, x, y);
        go.AddComponent<SpriteRenderer>().sprite = blank;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static T Button<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component
    {
        return Button(name, parent, x, y, active).AddComponent<T>();
    }

    static void Logo()
    {
        Make<Logo>("Logo");
    }

    static void Title()
    {
        GameObject loading = Make("loading", null, false);
        Make("popup");
        Button<title>("title").loading = loading;
    }

    static void Dally()
    {
        AudioSource audio = Make<AudioSource>("audio");
        GameObject reward = Make("reward", null, false);
        TextMesh value = Text("reward_value", reward);
        GameObject luckybox = Make("luckybox");
        GameObject inapp = Make("inapp_manager", null, false);
        dally d = Button<dally>("dally");
        d.Audio = audio;
        d.reward_obj = reward;
        d.reward_value = value;
        d.reward_type = Make("reward_type");
        d.luckybox = luckybox;
        d.luckybox1 = Make("luckybox1", luckybox);
        d.luckybox2 = Make("luckybox2", luckybox);
        d.luckybox3 = Make("luckybox3", luckybox);
        d.inapp_manager = inapp;
        d.reward_text1 = Text("reward_text1");
        d.reward_text2 = Text("reward_text2");
        d.reward_text3 = Text("reward_text3");
        foreach (var ok in new[] { Button<dally_ok>("ok", reward), Button<dally_ok>("inapp_ok", inapp), Button<dally_ok>("cancel", inapp) })
        {
            ok.Audio = audio;
            ok.reward_obj = ok.name == "ok" ? reward : inapp;
            ok.reward_value = value;
        }
    }

    static GameObject UserDataPrefab()
    {
        if (userDataPrefab) return userDataPrefab;
        userDataPrefab = new GameObject("UserData") { tag = "Player" };
        Host.Prefab(userDataPrefab);
        foreach (string child in new[] { "Coins", "Level", "Exp Bar" })
        {
            var go = new GameObject(child);
            go.transform.parent = userDataPrefab.transform;
            if (child == "Exp Bar") go.AddComponent<SpriteRenderer>().sprite = blank;
            else go.AddComponent<TextMesh>();
        }
        userDataPrefab.transform.GetChild(2).localScale = new Vector3(7, 1, 1);
        userDataPrefab.AddComponent<UserData>();
        return userDataPrefab;
    }

    static void Lobby()
    {
        AudioSource audio = Make<AudioSource>("audio");
        TextMesh lobbyState = Text("lobby_state", null, "0");
        TextMesh bonusTime = Text("BonusTime1", null, "0");
        GameObject loading = Make("loading", null, false);
        GameObject slotIcons = Make("slot_icon_manager");
        GameObject buycoin = Make("buycoin_manager", null, false);

        // The hourly bonus: the collect button opens the reward, its ok pays it.
        GameObject bonusReward = Make("bonus_reward", null, false);
        bonus_collect collect = Button<bonus_collect>("bonus_collect", null, -3, 2);
        collect.reward_manager = bonusReward;
        collect.Slot_icon = slotIcons;
        collect.Audio = audio;
        bonus_ok bonusOk = Button<bonus_ok>("bonus_ok", bonusReward);
        bonusOk.bonus_time = bonusTime;
        bonusOk.reward_manager = bonusReward;
        bonusOk.slot_icon = slotIcons;
        bonusOk.Audio = audio;

        // The daily wheel and its double chance.
        GameObject wheelManager = Make("rullrec_manager", null, false);
        GameObject wheelReward = Make("rullrec_reward", wheelManager, false);
        GameObject doubleManager = Make("double_manager", wheelManager, false);
        TextMesh special = Text("special_bonus", wheelReward);
        rullrec wheel = Button<rullrec>("rullrec", wheelManager);
        wheel.reward_manager = wheelReward;
        wheel.double_manager = doubleManager;
        wheel.special_bonus = special;
        wheel.Audio = audio;
        Button<doublechance>("double_ok", doubleManager).double_manager = doubleManager;
        foreach (var ok in new[] { Button<bonus_ok>("s_ok", wheelReward), Button<bonus_ok>("rullrec_bg", wheelManager, 0, -2), Button<bonus_ok>("SpecialBonus", slotIcons, -3, 0) })
        {
            ok.reward_manager = ok.name == "s_ok" ? wheelReward : wheelManager;
            ok.slot_icon = slotIcons;
            ok.special_bonus = special;
            ok.buy_manager = buycoin;
            ok.Audio = audio;
        }

        // The pop-ups that the lobby opens on arrival.
        GameObject fun = Make("fun_manager", null, false);
        GameObject bigsale = Make("bigsale_manager", null, false);
        foreach (string name in new[] { "fun_yes", "fun_bg" })
        {
            ad_ok ad = Button<ad_ok>(name, fun);
            ad.Audio = audio;
            ad.manager = fun;
            ad.slot_manager = slotIcons;
            ad.bigsale_manager = bigsale;
        }
        foreach (string name in new[] { "inapp_ok", "inapp_cancel" })
        {
            charge_buy buy = Button<charge_buy>(name, bigsale);
            buy.close_manager = bigsale;
            buy.LobbyState = lobbyState;
        }

        // The slot machines, on two pages, with the jackpot ticker.
        GameObject page1 = Make("slot_page1", slotIcons);
        GameObject page2 = Make("slot_page2", slotIcons, false);
        TextMesh jackpot = Text("jackpot_text", slotIcons);
        string[] slots = { "slot_number1", "slot_number2", "slot_number3", "slot_number2_1", "slot_number2_2" };
        for (int i = 0; i < slots.Length; i++)
        {
            slotmanager slot = Button<slotmanager>(slots[i], i < 3 ? page1 : page2, i % 3 * 1.5f - 1.5f, 0);
            slot.loading = loading;
            slot.slot_manager = slotIcons;
            slot.Audio = audio;
            if (i == 0) slot.jackpot_text = jackpot;
        }
        Button<slotselect>("right_button1", page1, 3, 0).manager = new[] { page1, page2 };
        Button<slotselect>("left_button2_1", page2, -3, 0).manager = new[] { page1, page2 };
        JackpotProcessor winner = Make<JackpotProcessor>("jackpot");
        winner.game_object = Make("jackpot_winner", null, false);
        winner.jackpot_name = Text("jackpot_name", winner.game_object);
        winner.jackpot_value = Text("jackpot_value", winner.game_object);

        Lobby lobby = Make<Lobby>("Lobby");
        lobby.userData = UserDataPrefab();
        lobby.loading = loading;
        lobby.cointext = Text("cointext");
        lobby.leveltext = Text("leveltext");
        lobby.bonustext1 = Text("bonustext1");
        lobby.expbar = Make<SpriteRenderer>("expbar");
        lobby.BonusTime1 = bonusTime;
        lobby.bonus_collect1 = collect.gameObject;
        lobby.bonus_coin = Make("bonus_coin");
        lobby.fun_manager = fun;
        lobby.slot_icon_manager = slotIcons;
        lobby.bigsale_manager = bigsale;
        lobby.rullrec_manager = wheelManager;
        lobby.lock_manager = new[] { Make("lock1", page1, false), Make("lock2", page1, false) };
        lobby.lobby_state = lobbyState;
    }

    static void CandySpin()
    {
    }

    static void Collection()
    {
    }

    static void Lucky()
    {
    }
}
