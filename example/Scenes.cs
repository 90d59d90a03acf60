/*
 * Builds each scene's objects in code, as the scene file would hold them, and maps scene names to
 * builders. A builder runs inside Build. Every object it creates goes through Make, which creates
 * it inactive and records it in the shared made list along with whether it should start shown.
 * Once the builder has set every field, Build switches on the objects that should start shown, in
 * the order they were created. Helpers such as Text, Button and GambleScreen combine Make with
 * components, and the scene builders wire the returned components to one another before anything
 * wakes.
 */
using System.Collections.Generic;
using UnityEngine;

// The host's part: builds in code the objects that each scene's scripts reference or find by name,
// as the scene files would hold them, and registers the scenes so that LoadLevel opens them.
// Art is a blank placeholder; objects that start hidden are built inactive.
public static class Scenes
{
    /// <summary>
    /// Every object the current builder creates, paired with whether Build should switch it on. The
    /// list is reset at the start of each Build.
    /// </summary>
    static readonly List<KeyValuePair<GameObject, bool>> made = new List<KeyValuePair<GameObject, bool>>();
    /// <summary>
    /// One shared sprite for all art: a 100 by 100 texture at 100 pixels per unit, so one world
    /// unit square with its pivot at the centre.
    /// </summary>
    static readonly Sprite blank = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
    /// <summary>
    /// Cached across scenes once built, so every Lobby build hands out the same UserData object.
    /// </summary>
    static GameObject userDataPrefab;

    /// <summary>
    /// The index is the icon ID. Lucky sizes iconInfo by this array and lines up its pay and type
    /// tables by the same index, and Program prints reel contents through it.
    /// </summary>
    public static readonly string[] IconNames = { "cherry", "lemon", "bell", "bar", "seven", "wild", "scatter", "bonus", "crown" };

    public static void Register()
    {
        Host.Register("Logo", () => Build(Logo));
        Host.Register("Title", () => Build(Title));
        Host.Register("Dally", () => Build(Dally));
        Host.Register("Lobby", () => Build(Lobby));
        // Lucky_1 and Lucky_2 pass modes 1 and 2. Lucky, Lucky_3 and Lucky_4 all use the default
        // mode 0, so they build the same machine.
        Host.Register("Lucky", () => Build(() => Lucky()));
        Host.Register("Lucky_1", () => Build(() => Lucky(1)));
        Host.Register("Lucky_2", () => Build(() => Lucky(2)));
        Host.Register("Lucky_3", () => Build(() => Lucky()));
        Host.Register("Lucky_4", () => Build(() => Lucky()));
        Host.Register("CandySpin", () => Build(CandySpin));
        Host.Register("Collection", () => Build(Collection));
    }

    // Objects are made inactive and switched on in the order made once the scene's fields are set,
    // so that each Awake sees a whole scene, as Unity loads one.
    static void Build(System.Action scene)
    {
        // Without this clear, objects from the previous scene would be switched on again by this
        // build.
        made.Clear();
        scene();
        // Only the active flag of each object is set here. A child whose parent stays hidden, such
        // as reward_value under reward, still does not show until that parent is switched on.
        foreach (var pair in made)
            if (pair.Value) pair.Key.SetActive(true);
    }

    /// <summary>
    /// The object is deactivated before any component is added, so no component wakes while the
    /// builder is still setting its fields. Position is set after parenting and is a world position
    /// with z 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        // A null parent leaves the object at the root of the scene.
        if (parent) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        made.Add(new KeyValuePair<GameObject, bool>(go, active));
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0) where T : Component
    {
        return Make(name, parent, active, x, y).AddComponent<T>();
    }

    /// <summary>
    /// An active TextMesh object whose text starts as given, empty by default.
    /// </summary>
    static TextMesh Text(string name, GameObject parent = null, string text = "")
    {
        TextMesh mesh = Make<TextMesh>(name, parent);
        mesh.text = text;
        return mesh;
    }

    // A tappable sprite with a collider.
    static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        // Goes through Make like any other object, so a button also waits for Build to switch it
        // on. The sprite and the collider are added while it is still inactive.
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
        // The loading object starts hidden and reaches the title script only through its field.
        // The popup object starts shown.
        GameObject loading = Make("loading", null, false);
        Make("popup");
        Button<title>("title").loading = loading;
    }

    static void Dally()
    {
        // A single AudioSource is shared by the dally button and all three of its ok buttons.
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
        // The ok button is a child of the hidden reward object, so GameObject.Find("ok") in
        // Program finds it only while reward is shown. inapp_ok and cancel sit under inapp_manager
        // in the same way.
        foreach (var ok in new[] { Button<dally_ok>("ok", reward), Button<dally_ok>("inapp_ok", inapp), Button<dally_ok>("cancel", inapp) })
        {
            ok.Audio = audio;
            // ok closes the reward pop-up. The other two close the in-app pop-up.
            ok.reward_obj = ok.name == "ok" ? reward : inapp;
            ok.reward_value = value;
        }
    }

    static GameObject UserDataPrefab()
    {
        // Returns the cached object on every later call, so the children are built only once.
        if (userDataPrefab) return userDataPrefab;
        // Made with new GameObject rather than Make, so it is not on the made list and Build never
        // switches it on.
        userDataPrefab = new GameObject("UserData") { tag = "Player" };
        Host.Prefab(userDataPrefab);
        foreach (string child in new[] { "Coins", "Level", "Exp Bar" })
        {
            var go = new GameObject(child);
            go.transform.parent = userDataPrefab.transform;
            if (child == "Exp Bar") go.AddComponent<SpriteRenderer>().sprite = blank;
            else go.AddComponent<TextMesh>();
        }
        // Child index 2 is Exp Bar because the loop adds Coins, Level and Exp Bar in that order.
        // It is stretched seven times wider.
        userDataPrefab.transform.GetChild(2).localScale = new Vector3(7, 1, 1);
        // UserData is added last, after its three children already exist.
        userDataPrefab.AddComponent<UserData>();
        return userDataPrefab;
    }

    static void Lobby()
    {
        AudioSource audio = Make<AudioSource>("audio");
        // Both texts start at "0". BonusTime1 is shared by bonus_ok and the Lobby script, and
        // lobby_state by the Lobby script and the charge_buy buttons of the big sale pop-up.
        TextMesh lobbyState = Text("lobby_state", null, "0");
        TextMesh bonusTime = Text("BonusTime1", null, "0");
        GameObject loading = Make("loading", null, false);
        GameObject slotIcons = Make("slot_icon_manager");
        GameObject buycoin = Make("buycoin_manager", null, false);

        // The hourly bonus: the collect button opens the reward, its ok pays it.
        GameObject bonusReward = Make("bonus_reward", null, false);
        // The button sits at (-3, 2) at the root of the scene, not under the slot icons.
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
        // s_ok sits in the wheel's reward and closes that reward. rullrec_bg and SpecialBonus
        // close the whole wheel manager. All three share the special bonus text and the coin shop.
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
        // Both buttons close the fun pop-up and share the slot icons and the big sale pop-up as
        // their other targets.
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
        // The first three machines go on page1 and the last two on page2.
        string[] slots = { "slot_number1", "slot_number2", "slot_number3", "slot_number2_1", "slot_number2_2" };
        for (int i = 0; i < slots.Length; i++)
        {
            // x is i % 3 * 1.5 - 1.5, so each page lines its machines up at -1.5, 0 and 1.5. For
            // example, slot_number2_1 (i = 3) lands at x -1.5 on page2.
            slotmanager slot = Button<slotmanager>(slots[i], i < 3 ? page1 : page2, i % 3 * 1.5f - 1.5f, 0);
            slot.loading = loading;
            slot.slot_manager = slotIcons;
            slot.Audio = audio;
            // Only slot_number1, the machine Program taps, gets the jackpot ticker.
            if (i == 0) slot.jackpot_text = jackpot;
        }
        // Both page buttons get the same two pages in the same order.
        Button<slotselect>("right_button1", page1, 3, 0).manager = new[] { page1, page2 };
        Button<slotselect>("left_button2_1", page2, -3, 0).manager = new[] { page1, page2 };
        JackpotProcessor winner = Make<JackpotProcessor>("jackpot");
        // The winner pop-up starts hidden, with its name and value texts inside it.
        winner.game_object = Make("jackpot_winner", null, false);
        winner.jackpot_name = Text("jackpot_name", winner.game_object);
        winner.jackpot_value = Text("jackpot_value", winner.game_object);

        // The lobby gamble: the stake pop-up, the gamble screen, and the replay offered after a loss.
        GameObject betting = Make("betting_popup", null, false);
        GameObject gemble = Make("gemblemanager", null, false);
        GameObject replay = Make("replay_popup", null, false);
        TextMesh stake = Text("betting_value", betting);
        // The gamble screen's value text comes back so the betting buttons can write the stake
        // into it.
        TextMesh gembleValue = GambleScreen(gemble, audio, replay, slotIcons);
        var bets = new[] { Button<lobby_betting>("GiftBonus", slotIcons, 3, 2), Button<lobby_betting>("left_button", betting, -2, 0),
            Button<lobby_betting>("right_button", betting, 2, 0), Button<lobby_betting>("gemble_ok", betting, 0, -1),
            Button<lobby_betting>("cancel", betting, 0, -2), Button<lobby_betting>("replay_ok", replay), Button<lobby_betting>("replay_cancel", replay, 0, -1) };
        // Every betting button shares the audio, the stake text and the gamble value text.
        foreach (lobby_betting bet in bets)
        {
            bet.Audio = audio;
            bet.reward_value = stake;
            bet.gemble_total_value = gembleValue;
            // The replay buttons act on the replay pop-up and all the others on the stake pop-up.
            bet.gemble_popup = bet.name.StartsWith("replay") ? replay : betting;
            // Only gemble_ok opens the gamble screen. The rest go back to the slot icons.
            bet.active_manager = bet.name == "gemble_ok" ? gemble : slotIcons;
        }

        // The coin gacha: its pop-up, the boxes after two seconds, and the prize.
        GameObject gachaPopup = Make("gacha_popup", null, false);
        GameObject gachaCoins = Make("gacha_coin_manager", gachaPopup);
        GameObject gachaBoxes = Make("gacha_boxes", gachaPopup, false);
        GameObject gachaReward = Make("gacha_reward", null, false);
        TextMesh gachaValue = Text("gacha_reward_value", gachaReward);
        // The second entry adds gacha to the existing gacha_coin_manager object, so it has no
        // sprite or collider and cannot be tapped.
        var gachas = new[] { Button<gacha>("CoinGacha", slotIcons, 3, 1), gachaCoins.AddComponent<gacha>(), Button<gacha>("gacha_box1", gachaBoxes, -1.5f, 0),
            Button<gacha>("gacha_box2", gachaBoxes, 0, 0), Button<gacha>("gacha_box3", gachaBoxes, 1.5f, 0), Button<gacha>("gacha_cancel", gachaPopup, 0, -2),
            Button<gacha>("gacha_reward_ok", gachaReward) };
        foreach (gacha g in gachas)
        {
            g.Audio = audio;
            g.gacha_popup = gachaPopup;
            g.active_manager = slotIcons;
            g.gacha_coin_manager = gachaCoins;
            // The three boxes lead to the prize pop-up. Every other gacha object uses the boxes
            // object.
            g.reward_manager = g.name.StartsWith("gacha_box") ? gachaReward : gachaBoxes;
            g.reward_value = gachaValue;
        }

        // The coin shop and the VIP panel, opened from the lobby, with the other screens' doors.
        GameObject vip = Make("vip_manager", null, false);
        TextMesh buyText = Text("buy_text", buycoin, "0");
        var packages = new buycoin_select[6];
        // x is i * 1.2 - 3, giving -3, -1.8, -0.6, 0.6, 1.8 and 3 at y 1.
        for (int i = 0; i < 6; i++) packages[i] = Button<buycoin_select>("buycoin_" + (i + 1), buycoin, i * 1.2f - 3, 1);
        // Each package holds all six packages, its own included, plus the shared buy_text that
        // starts at "0".
        foreach (buycoin_select package in packages)
        {
            package.buycoin1 = packages[0].gameObject; package.buycoin2 = packages[1].gameObject; package.buycoin3 = packages[2].gameObject;
            package.buycoin4 = packages[3].gameObject; package.buycoin5 = packages[4].gameObject; package.buycoin6 = packages[5].gameObject;
            package.buy_text = buyText;
        }
        // The first four names go on the lobby's slot icons. vip_join and vip_bg go in the VIP
        // panel, and the rest go in the coin shop.
        string[] shop = { "charge_buy", "candy_event_manager", "collection", "vip_icon", "buycoin_bg", "buycoin_button1", "buycoin_button2", "buycoin_button3",
            "buycoin_button4", "sale_button", "bigsale_button", "fullsale_button", "vip_join", "vip_bg" };
        for (int i = 0; i < shop.Length; i++)
        {
            bool onVip = shop[i].StartsWith("vip_") && shop[i] != "vip_icon";
            // Laid out seven to a row: x is i % 7 - 3 and y is -1 - i / 7. For example,
            // buycoin_button2 (i = 6) sits at (3, -1) and buycoin_button3 (i = 7) at (-3, -2).
            charge_buy buy = Button<charge_buy>(shop[i], i < 4 ? slotIcons : onVip ? vip : buycoin, i % 7 - 3, -1 - i / 7);
            // This test does not exclude vip_icon. It sits on the slot icons, yet like vip_join
            // and vip_bg it opens the VIP panel.
            buy.buycoin_manager = shop[i].StartsWith("vip_") ? vip : buycoin;
            buy.close_manager = slotIcons;
        }

        // The promotions: free coins and more games panels, and the notice.
        GameObject freecoin = Make("freecoin_manager", null, false);
        // The more games panel is a hidden object that carries a MoreGameProcessor.
        GameObject games = Make<MoreGameProcessor>("game_manager", null, false).gameObject;
        foreach (string name in new[] { "freecoin", "ad_ok", "buy_game", "ad_ok_game" })
        {
            // freecoin and buy_game sit on the slot icons, ad_ok in the free coin panel and
            // ad_ok_game in the more games panel. Names ending in "game" go at y -2 and the others
            // at y -3.
            ad_ok ad = Button<ad_ok>(name, name == "freecoin" || name == "buy_game" ? slotIcons : name == "ad_ok" ? freecoin : games, 3, name.EndsWith("game") ? -2 : -3);
            ad.Audio = audio;
            // buy_game and ad_ok_game act on the more games panel. freecoin and ad_ok act on the
            // free coin panel.
            ad.manager = name.EndsWith("game") ? games : freecoin;
            ad.slot_manager = slotIcons;
            ad.bigsale_manager = bigsale;
        }
        Button<notice_popup>("notice", slotIcons, -3, -2);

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
        // Two lock objects, hidden under page1, make up the lock_manager array.
        lobby.lock_manager = new[] { Make("lock1", page1, false), Make("lock2", page1, false) };
        lobby.lobby_state = lobbyState;
    }

    // The gamble screen: red and black double the value or lose it, collect banks it. After a loss
    // the screen closes and lossShows, if any, opens; after a collect slotIcon, if any, shows again.
    static TextMesh GambleScreen(GameObject manager, AudioSource audio, GameObject lossShows, GameObject slotIcon)
    {
        TextMesh value = Text("gemble_value", manager);
        // Both card faces start hidden and are shared by the red and black buttons.
        GameObject redCard = Make("red_card", manager, false), blackCard = Make("black_card", manager, false);
        gemble_red red = Button<gemble_red>("red", manager, -1, 0);
        // SlotIcon on red and black is the pop-up shown after a loss, not the slot icons. With a
        // null argument no pop-up opens.
        red.Red = redCard; red.Black = blackCard; red.Value = value; red.Audio = audio; red.SlotIcon = lossShows;
        gemble_black black = Button<gemble_black>("black", manager, 1, 0);
        black.Red = redCard; black.Black = blackCard; black.Value = value; black.Audio = audio; black.SlotIcon = lossShows;
        Gemble collect = Button<Gemble>("collect", manager, 0, -1);
        collect.Gemble_value = value;
        collect.Gemble_win2 = Text("gemble_win2", manager);
        collect.Gemble_win4 = Text("gemble_win4", manager);
        collect.Audio = audio;
        collect.SlotIcon = slotIcon;
        // The same value text that red, black and collect share. The caller wires it to its own
        // starter.
        return value;
    }

    static void CandySpin()
    {
        AudioSource audio = Make<AudioSource>("audio");
        GameObject main = Make("candy_main");
        GameObject result = Make("candy_result", null, false);
        GameObject effect = Make("candy_effect", null, false);
        Animator spin = Make<Animator>("candy_spin_ani", main);
        TextMesh candy = Text("candy_text", main), total = Text("total_candy_text", main), coins = Text("coin_text", main);
        TextMesh period = Text("period_text", main), index = Text("reward_item_index", result), value = Text("reward_value", result);
        var items = new GameObject[5];
        var remains = new TextMesh[5];
        // Item i + 1 is hidden under the result object, while its remains text is shown under the
        // main panel.
        for (int i = 0; i < 5; i++)
        {
            items[i] = Make("reward_item" + (i + 1), result, false);
            remains[i] = Text("remains" + (i + 1), main);
        }
        // The three buttons share every field except active_manager.
        foreach (var button in new[] { Button<CandySpin>("spin_ok", main), Button<CandySpin>("s_ok", result), Button<CandySpin>("cancel", main, -3, -2) })
        {
            button.Audio = audio;
            button.spin_ani = spin;
            button.candy_text = candy;
            button.total_candy_text = total;
            button.coinText = coins;
            button.period_text = period;
            button.reward_item_index = index;
            button.reward_value = value;
            button.candy_effect = effect;
            button.reward_item_manager = items;
            button.remains = remains;
            button.close_manager = result;
            // spin_ok works on the result object and the other two on the main panel. All three
            // close the result object.
            button.active_manager = button.name == "spin_ok" ? result : main;
        }
    }

    static void Collection()
    {
        AudioSource audio = Make<AudioSource>("audio");
        GameObject popup = Make("collection_reward", null, false);
        Collection reward = Button<Collection>("reward_button", null, 0, -2);
        // Nine item images sit at x -4 to 4 on y 1, each with its count text as a child.
        for (int i = 0; i < 9; i++)
        {
            reward.img_manager[i] = Make<SpriteRenderer>("item" + (i + 1), null, true, i - 4, 1);
            reward.value_manager[i] = Text("item_count" + (i + 1), reward.img_manager[i].gameObject);
        }
        // The button's own SpriteRenderer, the one Button added, becomes Reward_Button.
        reward.Reward_Button = reward.GetComponent<SpriteRenderer>();
        GameObject main = Make("collection_main");
        foreach (var c in new[] { reward, Button<Collection>("s_ok", popup), Button<Collection>("cancel", null, -3, -2) })
        {
            c.Audio = audio;
            // cancel works on the main panel. The reward button and s_ok work on the reward
            // pop-up.
            c.active_manager = c.name == "cancel" ? main : popup;
        }
    }

    // Every slot machine is this one VegasSlots; mode picks the items that its spins drop (the code's own 0 where none is given).
    static void Lucky(int mode = 0)
    {
        AudioSource audio = Make<AudioSource>("audio");
        // temp_state starts at "0" and is shared by the machine and the wheel that this scene
        // builds further down.
        TextMesh tempState = Text("temp_state", null, "0");
        TextMesh winText = Text("win_text");
        TextMesh linesText = Text("lines_text");
        GameObject machine = Make("Slot Machine");
        VegasSlots slots = machine.AddComponent<VegasSlots>();
        slots.mode_index = mode;
        // The camera goes on the machine object itself, and specialAudio is a second AudioSource
        // there, apart from the scene's shared audio.
        machine.AddComponent<Camera>();
        slots.specialAudio = machine.AddComponent<AudioSource>();
        slots.coinShower = Make<ParticleSystem>("coin_shower");
        slots.star_effect = Make<ParticleSystem>("star_effect");
        slots.temp_state = tempState;
        slots.win_text = winText;
        slots.Loading = Make("loading", null, false);
        slots.FreeSpin = Make("free_spin", null, false);
        slots.scatterObject = Make("scatter", null, false);
        slots.scatterCountObject = Text("scatter_count", slots.scatterObject);
        slots.BonusWord = Make("bonus_word", null, false);
        slots.BonusWord.AddComponent<Animation>();
        slots.bonusInfo.bonusText = slots.BonusWord;
        // The paytable button starts hidden, and only its object is handed to the machine.
        slots.paytable_bg = Button<paytable>("paytable", null, 0, 0, false).gameObject;
        slots.inapp_popup = Make("inapp_popup", null, false);
        slots.expbar = Make<SpriteRenderer>("exp_bar");

        // Reels: 10 icons on the first, 3 more on each next one.
        slots.iconsPerReel = 10;
        slots.iconsPerReelDifference = 3;
        slots.iconSize = 1;
        slots.spinSpeed = 100;
        slots.reboundAmount = 1;
        slots.reboundSpeed = 10;
        // With 17 as maxBet the machine caps the bet at that value.
        slots.maxBet = 17;
        // One row per icon, in IconNames order, giving prizes for runs of two to five. The scatter
        // and bonus rows are all zero. For example, seven pays 0, 20, 50 and 200.
        int[,] pays = { { 2, 5, 10, 20 }, { 2, 5, 15, 30 }, { 0, 10, 20, 50 }, { 0, 15, 30, 100 }, { 0, 20, 50, 200 }, { 0, 30, 100, 500 }, { 0, 0, 0, 0 }, { 0, 0, 0, 0 }, { 0, 50, 200, 1000 } };
        // Index 5 is the wild, 6 the scatter and 7 the bonus. Every other icon is Normal.
        IconInfo.IconType[] types = { IconInfo.IconType.Normal, IconInfo.IconType.Normal, IconInfo.IconType.Normal, IconInfo.IconType.Normal, IconInfo.IconType.Normal,
            IconInfo.IconType.Wild, IconInfo.IconType.Scatter, IconInfo.IconType.Bonus, IconInfo.IconType.Normal };
        slots.iconInfo = new IconInfo[IconNames.Length];
        for (int i = 0; i < IconNames.Length; i++)
            slots.iconInfo[i] = new IconInfo { sprite = blank, iconType = types[i], frequency = i / 2, xTwo = pays[i, 0], xThree = pays[i, 1], xFour = pays[i, 2], xFive = pays[i, 3] };
        // Three sounds with no clip, each at the default volume of 1.
        slots.audioInfo = new[] { new AudioInfo(), new AudioInfo(), new AudioInfo() };
        slots.item_img = new Sprite[9];
        // All nine item images are the blank sprite.
        for (int i = 0; i < 9; i++) slots.item_img[i] = blank;
        slots.item_manager = Make("item_manager", null, false);
        slots.item_spr = Make<SpriteRenderer>("item", slots.item_manager);
        Button<ItemClose>("item_close", slots.item_manager, 0, -1).active_manager = slots.item_manager;

        // Nine pay lines, each a row per reel (0 is the top), drawn by a line of five segments.
        int[][] rows = { new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
            new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 } };
        slots.linesInfo.lineInfo = new LineInfo[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject line = Make("line " + (i + 1));
            line.AddComponent<LineRenderer>();
            // The parent line and each of its five segment children carry their own LineRenderer.
            for (int s = 0; s < 5; s++) Make("segment " + s, line).AddComponent<LineRenderer>();
            var r = rows[i];
            // The line box sits at x -4 with y equal to 1 minus the first reel's row. A line
            // starting on the top row (0) gets y 1, the middle 0 and the bottom -1.
            slots.linesInfo.lineInfo[i] = new LineInfo { lineParent = line, lineBoxPosition = new Vector3(-4, 1 - r[0], 0) };
            // The row numbers 0, 1 and 2 are cast straight to Top, Middle and Bottom, so the enum
            // order must stay as it is.
            slots.linesInfo.lineInfo[i].LineNumbers = new LineInfo.Rows { firstReel = (LineInfo.Row)r[0], secondReel = (LineInfo.Row)r[1],
                thirdReel = (LineInfo.Row)r[2], forthReel = (LineInfo.Row)r[3], fifthReel = (LineInfo.Row)r[4] };
        }

        // The buttons, called by name, and the texts that VegasSlots fills in.
        var functions = (ButtonInfo.FunctionType[])System.Enum.GetValues(typeof(ButtonInfo.FunctionType));
        // GetValues returns the nine FunctionType values in declared order. Dropping the last one
        // leaves eight buttons, from Spin to Lobby, with no Settings button.
        slots.buttonInfo = new ButtonInfo[functions.Length - 1];
        for (int i = 0; i < slots.buttonInfo.Length; i++)
            slots.buttonInfo[i] = new ButtonInfo { functionType = functions[i], sprite = Button(functions[i].ToString(), null, 5, i * 1.2f - 4) };
        // linesText is also the wheel's line text, and winText is also the gamble starter's win
        // value and the text Program reads after each spin.
        slots.displayInfo = new[] {
            new DisplayInfo { functionType = DisplayInfo.FunctionType.LineCount, textObject = linesText },
            new DisplayInfo { functionType = DisplayInfo.FunctionType.BetAmount, textObject = Text("bet_text") },
            new DisplayInfo { functionType = DisplayInfo.FunctionType.TotalBet, textObject = Text("total_bet_text") },
            new DisplayInfo { functionType = DisplayInfo.FunctionType.TotalWin, textObject = winText } };

        // Auto spin: the start button switches the auto object on, the stop button off.
        slots.auto_manager = Make("auto", null, false);
        slots.auto_start_manager = Make("auto_start");
        slots.auto_stop_manager = Make("auto_stop_manager", null, false);
        // The auto_icon order is start, stop, auto.
        slots.auto_icon = new[] { slots.auto_start_manager, slots.auto_stop_manager, slots.auto_manager };
        charge_buy autoStart = Button<charge_buy>("setting", slots.auto_start_manager, -5, -3);
        // Both buttons act on the auto object. Each closes its own holder and shows the other's,
        // so start and stop trade places.
        autoStart.buycoin_manager = slots.auto_manager;
        autoStart.close_manager = slots.auto_start_manager;
        autoStart.active_manager = slots.auto_stop_manager;
        charge_buy autoStop = Button<charge_buy>("auto_stop", slots.auto_stop_manager, -5, -3);
        autoStop.buycoin_manager = slots.auto_manager;
        autoStop.close_manager = slots.auto_stop_manager;
        autoStop.active_manager = slots.auto_start_manager;

        // The level-up pop-up.
        slots.Levelup = Make("levelup");
        levelup up = slots.Levelup.AddComponent<levelup>();
        up.Audio = audio;
        levelup_ok1 upOk = Button<levelup_ok1>("levelup_ok", slots.Levelup, 0, -1);
        upOk.obj = slots.Levelup;
        upOk.level_up_value = Text("level_up_value", slots.Levelup);
        upOk.Audio = audio;

        // The bonus round: seven boxes, the picks left, the score and the result with its ok.
        slots.BonusGameManager = Make("BonusGameManager");
        // The bonus picks start at "3" and the score at "0". These texts are shared by all seven
        // boxes and by the result ok.
        TextMesh left = Text("bonus_left", slots.BonusGameManager, "3");
        TextMesh score = Text("bonus_score", slots.BonusGameManager, "0");
        TextMesh reward = Text("bonus_reward", slots.BonusGameManager);
        GameObject result = Make("bonus_result", slots.BonusGameManager, false);
        TextMesh resultText = Text("bonus_result_text", result);
        slots.BonusLuckyBox = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // Boxes sit at x -3.6 to 3.6 in steps of 1.2, at y 1.
            bonus_select box = Button<bonus_select>("luckybox_" + (i + 1), slots.BonusGameManager, i * 1.2f - 3.6f, 1);
            box.reward_text = reward;
            box.bonus_left = left;
            box.bonus_score = score;
            box.bonus_result = resultText;
            box.bonus_result_object = result;
            slots.BonusLuckyBox[i] = box.gameObject;
        }
        bonus_result_ok1 resultOk = Button<bonus_result_ok1>("bonus_result_ok", result, 0, -1);
        resultOk.bonus_value = score;
        resultOk.bonus_left = left;
        resultOk.BonusLuckyBox = slots.BonusLuckyBox;

        // The gamble: the button from a win, the screen with red, black and collect.
        slots.gemble_manager = Make("gemblemanager", null, false);
        // Called with nulls, so this screen neither opens a pop-up after a loss nor re-shows
        // anything after a collect.
        TextMesh gembleValue = GambleScreen(slots.gemble_manager, audio, null, null);
        gemble_start start = Button<gemble_start>("gemble", null, -5, -1);
        start.gemble = slots.gemble_manager;
        start.win_value = winText;
        start.gemble_value = gembleValue;
        // The machine gets the starter button's object, and the starter is the one that opens the
        // gamble screen.
        slots.gemble = start.gameObject;

        // The in-slot wheel, started by its start text.
        rullrec_game wheel = Make<rullrec_game>("rullrec_game");
        wheel.special_bonus = Text("rullrec_game_bonus");
        // The start text begins at "0", and the wheel shares the lines text and temp_state with
        // the machine.
        wheel.start_text = Text("start_text", null, "0");
        wheel.line_text = linesText;
        wheel.temp_state = tempState;
        wheel.Audio = audio;

        // The machine wakes last, once all that its Awake touches is there.
        made.Remove(new KeyValuePair<GameObject, bool>(machine, true));
        made.Add(new KeyValuePair<GameObject, bool>(machine, true));
    }
}
