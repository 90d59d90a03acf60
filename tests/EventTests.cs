/*
 * Drives the lobby gamble, candy spin, collection, gacha, coin shop and promotion screens through
 * GameTest's helpers: each test seeds PlayerPrefs, loads a scene, taps objects found by name and
 * plays frames, then checks the coins, prefs and texts the screens wrote. The base constructor
 * sets AndroidManager.Instance.answersPaid to false, so purchases are refused and Unpaid finds the
 * refusal in the log; setting the flag true makes later purchases pay. PlayerPrefs last for the
 * whole test, so a key left by an earlier step, such as the replay chance, shapes the later steps.
 */
using UnityEngine;
using Xunit;

// The lobby gamble, candy spin, collection, gacha, coin shop and promotions, by taps and frames.
public class EventTests : GameTest
{
    // The candy spin screen with one candy and the prizes left.
    static void CandySpin(params int[] left)
    {
        // Remains1 to Remains5 take left[0] to left[4], so left needs at least five values or the
        // loop throws IndexOutOfRangeException.
        Profile(1000);
        PlayerPrefs.SetInt("Candy", 1);
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("Remains" + (i + 1), left[i]);
        Open("CandySpin");
    }

    // Red until a loss; returns the value that the loss took.
    static string LoseTheGamble()
    {
        string last;
        do
        {
            // The value is read before each tap, so once a tap loses, last still holds the stake
            // that loss took rather than what the screen shows afterwards.
            last = Text("gemble_value").text;
            Host.Tap(Find("red"));
            // The result needs 2.1 seconds of real time before the manager is checked; the
            // do-while taps at least once and goes on while red keeps winning.
            Host.Play(2.1f, wallClock: true);
        } while (Find("gemblemanager") != null);
        return last;
    }

    static void StartTheGamble()
    {
        // Confirms the pop-up's opening stake of 1000 unchanged.
        Host.Tap(Find("GiftBonus"));
        Host.Tap(Find("gemble_ok"));
    }

    [Fact]
    public void LobbyGambleTakesTheStakeAndOffersOneFreeReplayAfterALoss()
    {
        // A replay chance of 0 leaves the free replay unused; the second round below relies on
        // this key reading 1 afterwards.
        PlayerPrefs.SetString("GembleChance", "0");
        Lobby(5000);
        Host.Tap(Find("GiftBonus"));
        Assert.Equal("1000", Text("betting_value").text);
        // Each right tap doubles the stake, 1000 to 2000 to 4000; the next doubling, 8000, exceeds
        // the 5000 balance, so the stake becomes the balance.
        Host.Tap(Find("right_button"));
        Host.Tap(Find("right_button"));
        Assert.Equal("4000", Text("betting_value").text);
        Host.Tap(Find("right_button"));
        Assert.Equal("5000", Text("betting_value").text);
        // From the balance, left goes straight back to 1000.
        Host.Tap(Find("left_button"));
        Assert.Equal("1000", Text("betting_value").text);
        Host.Tap(Find("gemble_ok"));
        // The stake leaves the coins on confirming: 5000 - 1000 = 4000.
        Assert.Equal(4000, Coins);
        Assert.Equal("1000", Text("gemble_value").text);
        // Kept before the loss so that its text can be compared once the replay restores the lost
        // stake.
        TextMesh value = Text("gemble_value");
        string lost = LoseTheGamble();
        Host.Tap(Find("replay_ok"));
        Assert.Equal("1", PlayerPrefs.GetString("GembleChance"));
        Assert.Equal(lost, value.text);
        Assert.Null(Find("replay_popup"));

        // Lobby resets only the profile keys, so the replay chance stays 1 and this replay has to
        // be bought; unpaid, the pop-up stays until cancelled and the slot icons return.
        Lobby(4000);
        StartTheGamble();
        LoseTheGamble();
        Host.Tap(Find("replay_ok"));
        Unpaid("newyork_replay");
        Assert.NotNull(Find("replay_popup"));
        Host.Tap(Find("replay_cancel"));
        Assert.NotNull(Find("slot_icon_manager"));
        Host.Tap(Find("GiftBonus"));
        Host.Tap(Find("cancel"));
        Assert.Null(Find("betting_popup"));

        // Doubling past a balance of a billion stakes the balance, written out in full.
        Lobby(1000000000);
        Host.Tap(Find("GiftBonus"));
        // Doubling from 1000 first passes the balance on the 20th tap (1,048,576,000), and after
        // 21 taps the stake shown is the balance.
        for (int i = 0; i < 21; i++) Host.Tap(Find("right_button"));
        Assert.Equal("1000000000", Text("betting_value").text);
        Host.Tap(Find("gemble_ok"));
        // Staking the whole balance leaves exactly 0; a float holds 1e9 exactly.
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void CandySpinSpendsACandyAndDrawsAPrizeAfterFiveSeconds()
    {
        // Prize counts 1, 1, 1, 10 and 40 add up to the 53 the total shows.
        CandySpin(1, 1, 1, 10, 40);
        Assert.Equal("1", Text("candy_text").text);
        Assert.Equal("53", Text("total_candy_text").text);
        Assert.Equal("1,000.00", Text("coin_text").text);
        Host.Tap(Find("spin_ok"));
        // The candy is spent on the tap, before the draw finishes.
        Assert.Equal(0, PlayerPrefs.GetInt("Candy"));
        // No result at 4.5 seconds and one at 5.1: the draw lands between them.
        Host.Play(4.5f);
        Assert.Null(Find("candy_result"));
        Host.Play(0.6f);
        int prize = int.Parse(Text("reward_item_index").text);
        // Coin prize per reward index 0 to 4; index 3, for example, pays 100000, so the coins
        // become 101000.
        int[] coins = { 100000000, 2000000, 500000, 100000, 3000 };
        Assert.Equal(1000 + coins[prize], Coins);
        Assert.NotNull(Find("reward_item" + (prize + 1)));
        Host.Tap(Find("s_ok"));
        Assert.Null(Find("candy_result"));
        // Taking the prize lowers the count left, 53 to 52.
        Assert.Equal("52", Text("total_candy_text").text);
        // With no candy left the button asks to buy candy; unpaid, nothing changes, and after a
        // paid tap the candy text shows 5.
        Host.Tap(Find("spin_ok"));
        Unpaid("newyork_candy");
        AndroidManager.Instance.answersPaid = true;
        Host.Tap(Find("spin_ok"));
        Assert.Equal("5", Text("candy_text").text);
        Host.Tap(Find("cancel"));
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void CandySpinDrawsWhatIsLeftAndRefillsTheTableOnceAllAreGone()
    {
        // Only index 3 has a prize left, so the draw must pick it: 1000 + 100000 = 101000.
        CandySpin(0, 0, 0, 1, 0);
        Host.Tap(Find("spin_ok"));
        Host.Play(5.1f);
        Assert.Equal("3", Text("reward_item_index").text);
        Assert.Equal(101000, Coins);
        Host.Tap(Find("s_ok"));
        // Taking the last prize empties the table, which refills to the counts a first start
        // writes: 53 in all, 40 of them in Remains5.
        Assert.Equal("53", Text("total_candy_text").text);
        Assert.Equal(40, PlayerPrefs.GetInt("Remains5"));
    }

    [Fact]
    public void CollectionPaysTenMillionForAllNineAndTakesOneOfEach()
    {
        Profile(1000);
        // Item 5 is missing and the other eight counts are 1.
        for (int i = 1; i <= 9; i++) PlayerPrefs.SetInt("Item_" + i, i == 5 ? 0 : 1);
        Open("Collection");
        // A missing item is drawn gray, an owned one white.
        Assert.Equal(Color.gray, Find("item5").GetComponent<SpriteRenderer>().material.color);
        Assert.Equal(Color.white, Find("item4").GetComponent<SpriteRenderer>().material.color);
        // With one item missing the reward pays nothing.
        Host.Tap(Find("reward_button"));
        Assert.Equal(1000, Coins);
        PlayerPrefs.SetInt("Item_5", 1);
        // Item 1 at 2 shows the reward takes one of each rather than clearing the counts: 2
        // becomes 1 and 1 becomes 0.
        PlayerPrefs.SetInt("Item_1", 2);
        Open("Collection");
        Host.Tap(Find("reward_button"));
        Assert.Equal(10001000, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Item_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Item_9"));
        Assert.Equal("0", Text("item_count9").text);
        // The result's ok keeps the Collection scene; only cancel goes back to the lobby.
        Host.Tap(Find("s_ok"));
        Assert.Equal("Collection", Application.loadedLevelName);
        Host.Tap(Find("cancel"));
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void GachaShowsTheBoxesAndAPaidBoxAddsItsPrize()
    {
        Lobby(1000);
        Host.Tap(Find("CoinGacha"));
        // The boxes appear only after about two seconds.
        Assert.Null(Find("gacha_boxes"));
        Host.Play(2.1f);
        // Unpaid, a box gives nothing; paid, it adds one of three sums, shown with group
        // separators and a trailing dollar sign.
        Host.Tap(Find("gacha_box2"));
        Unpaid("newyork_gacha");
        Assert.Equal(1000, Coins);
        AndroidManager.Instance.answersPaid = true;
        Host.Tap(Find("gacha_box3"));
        Assert.Contains(Coins - 1000, new float[] { 100000, 500000, 5000000 });
        Assert.Equal((Coins - 1000).ToString("n0") + " $", Text("gacha_reward_value").text);
        Host.Tap(Find("gacha_reward_ok"));
        Assert.NotNull(Find("slot_icon_manager"));
    }

    [Fact]
    public void CoinShopOpensItsPanelsSelectsPackagesAndBuys()
    {
        Lobby(1000);
        Host.Tap(Find("charge_buy"));
        Assert.Null(Find("slot_icon_manager"));
        // A package's highlight sprite is off until it is picked; picking the third sets buy_text
        // to 2 and clears the first one's highlight.
        Assert.False(Find("buycoin_3").GetComponent<SpriteRenderer>().enabled);
        Host.Tap(Find("buycoin_3"));
        Assert.Equal("2", Text("buy_text").text);
        Assert.True(Find("buycoin_3").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("buycoin_1").GetComponent<SpriteRenderer>().enabled);
        // Each button asks for the product at the same place in the list below; Logged searches
        // the whole log, so the checks can follow all the taps.
        foreach (string button in new[] { "buycoin_button1", "buycoin_button4", "sale_button", "bigsale_button", "fullsale_button" })
            Host.Tap(Find(button));
        foreach (string product in new[] { "newyork_1", "newyork_4", "newyork_sale", "newyork_santasale", "newyork_fullsale" })
            Unpaid(product);
        Host.Tap(Find("buycoin_bg"));
        Host.Tap(Find("vip_icon"));
        // Joining opens a store page and closes the VIP pop-up.
        Host.Tap(Find("vip_join"));
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.dalvito.viphawaii"));
        Assert.Null(Find("vip_manager"));
        Host.Tap(Find("candy_event_manager"));
        Assert.Equal("CandySpin", Application.loadedLevelName);
    }

    [Fact]
    public void PaidBigSaleAddsAMillionAndSetsTheLobbyState()
    {
        Profile(1000);
        // go makes the lobby open the big sale offer, which Profile had set to done.
        PlayerPrefs.SetString("BigSale", "go");
        OpenLobby();
        Host.Tap(Find("inapp_ok"));
        Unpaid("newyork_bigsale");
        AndroidManager.Instance.answersPaid = true;
        Host.Tap(Find("inapp_ok"));
        Assert.Equal(1001000, Coins);
        // lobby_state 1 is the value the hourly bonus also leaves before the lobby redraws its
        // coins on the next frame.
        Assert.Equal("1", Text("lobby_state").text);
    }

    [Fact]
    public void PromotionsSwitchPanelsAndTheFunOfferPaysAndOpensTheStore()
    {
        Profile(1000, 2);
        // With FunCheck 0 the lobby opens the fun offer.
        PlayerPrefs.SetInt("FunCheck", 0);
        OpenLobby();
        Host.Tap(Find("fun_yes"));
        // Accepting pays 10000 (1000 + 10000 = 11000), marks the offer taken, opens a store page
        // and closes the offer.
        Assert.Equal(11000, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("FunCheck"));
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.dalvito.pharaoh"));
        Assert.Null(Find("fun_manager"));
        // Free coins and the games panel each hide the lobby's icons and close on their ok.
        Host.Tap(Find("freecoin"));
        Assert.Null(Find("slot_icon_manager"));
        Host.Tap(Find("ad_ok"));
        Assert.Null(Find("freecoin_manager"));
        Host.Tap(Find("buy_game"));
        Host.Tap(Find("ad_ok_game"));
        Assert.Null(Find("game_manager"));
        // The fun offer already logged this address, so the log is cleared to show that the notice
        // opens it again.
        Host.Log.Clear();
        Host.Tap(Find("notice"));
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.dalvito.pharaoh"));
    }
}
