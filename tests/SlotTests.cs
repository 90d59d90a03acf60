/*
 * Plays the VegasSlots machine through its buttons once EnterSlots has walked from the lobby into
 * it. Deal rewrites the visible icons while the reels still spin and recalculates the payout, so a
 * test fixes the result before the spin ends; Spin then frames in 0.05-second steps until spinning
 * turns false. Assertions read coins and experience from PlayerPrefs, the screen's texts and the
 * machine's public fields, such as line wins and the scatter count.
 */
using System;
using UnityEngine;
using Xunit;

// The slot machine, played by taps on its buttons. Where a test needs a given result, it deals the
// icons through the machine's own public members after the spin's tap, then lets the reels settle.
public class SlotTests : GameTest
{
    // Only the middle line wins: three cherries from the left (5 a unit of bet); the lone cherry
    // and lemon that start lines 8 and 9 pay nothing.
    static readonly string[] CherryLine = { "bar bell lemon seven lemon", "cherry cherry cherry bar seven", "seven lemon bell bell bar" };

    // Sets the visible rows, top to bottom, of the reels just dealt, and pays them out again.
    static void Deal(VegasSlots slots, params string[] rows)
    {
        // Row 0 is the top row and goes into each reel's last slot, row 2 into the third from
        // last; a name not in Scenes.IconNames becomes ID -1.
        for (int row = 0; row < 3; row++)
        {
            string[] icons = rows[row].Split(' ');
            for (int r = 0; r < 5; r++)
            {
                SlotInfo[] order = slots.reelInfo[r].slotOrder;
                order[order.Length - 1 - row].ID = Array.IndexOf(Scenes.IconNames, icons[r]);
            }
        }
        slots.PopulateFaceIcons();
        // The scatter count restarts at zero for these rows before the payout is worked out again.
        slots.tempScatter = 0;
        slots.CalculatePayout();
    }

    static void Spin(VegasSlots slots, params string[] rows)
    {
        Host.Tap(Find("Spin"));
        if (rows.Length > 0) Deal(slots, rows);
        while (slots.spinning) Host.Frame(0.05f);
        // One more frame after the reels stop, before the test reads the result.
        Host.Frame();
    }

    static float Win(VegasSlots slots, int line) { return slots.linesInfo.lineInfo[line].winningValue; }

    [Fact]
    public void SpinPaysTheLinesAndCountsTheWinUp()
    {
        VegasSlots slots = EnterSlots(1000);
        Host.Tap(Find("Spin"));
        // Tapping spin charges at once: 9 lines at 1 each.
        Assert.Equal(1000 - 9, Coins);
        Deal(slots, CherryLine);
        while (slots.spinning) Host.Frame(0.05f);
        Host.Frame();
        // Three cherries pay 5, so 1000 - 9 + 5 = 996, and experience grows by the 9 staked.
        Assert.Equal(1000 - 9 + 5, Coins);
        Assert.Equal("5", Text("win_text").text);
        Assert.True(Find("gemble").activeSelf);
        Assert.Equal(9, PlayerPrefs.GetFloat("Experience"));
        // The coin display counts up and reaches 996 only after about two seconds.
        Assert.NotEqual("996", Text("Coins").text);
        Host.Play(2);
        Assert.Equal("996", Text("Coins").text);

        // Every configured icon, the last one too, is dealt onto the reels.
        bool lastDealt = false;
        // Up to ten fresh deals, stopping once the last icon ID appears on any reel.
        for (int deal = 0; deal < 10 && !lastDealt; deal++)
        {
            slots.GenerateNewReels();
            lastDealt = Array.Exists(slots.reelInfo, reel => Array.Exists(reel.slotOrder, slot => slot.ID == Scenes.IconNames.Length - 1));
        }
        Assert.True(lastDealt);
    }

    [Fact]
    public void RunsPayFromLeftOrRightThroughWilds()
    {
        VegasSlots slots = EnterSlots(1000);
        Host.Tap(Find("Spin"));
        Deal(slots, "bar bell lemon seven lemon", "wild cherry wild cherry bell", "seven lemon bell bar seven");
        Assert.Equal(10, Win(slots, 0));
        Assert.Equal(0, Win(slots, 7));
        // A run of two, wild cherry, pays 2.
        Deal(slots, "bar bell lemon seven lemon", "wild cherry bell bar seven", "seven lemon bell bell bar");
        Assert.Equal(2, Win(slots, 0));
        slots.payoutOrder = PayoutOrder.fromRight;
        // Read from the right, wild wild cherry is three cherries and pays 5.
        Deal(slots, "bar bell lemon seven lemon", "bell bar cherry wild wild", "seven lemon bell bar seven");
        Assert.Equal(5, Win(slots, 0));
    }

    [Fact]
    public void ButtonsChangeTheStakeAndOpenThePayTableAndTheLobby()
    {
        EnterSlots(1000);
        // The stake goes from 1 to 2, and five decreases from 2 end at 1000, not at 1.
        Host.Tap(Find("IncreaseBet"));
        Assert.Equal("2", Text("bet_text").text);
        for (int i = 0; i < 5; i++) Host.Tap(Find("DecreaseBet"));
        Assert.Equal("1000", Text("bet_text").text);
        // Lines go from 9 up to 1 and back down to 9; after one more decrease, MaxBet restores 9
        // lines at the 1000 stake, 9000 in all.
        Host.Tap(Find("IncreaseLines"));
        Assert.Equal("1", Text("lines_text").text);
        Host.Tap(Find("DecreaseLines"));
        Assert.Equal("9", Text("lines_text").text);
        Host.Tap(Find("DecreaseLines"));
        Host.Tap(Find("MaxBet"));
        Assert.Equal("9", Text("lines_text").text);
        Assert.Equal("9000", Text("total_bet_text").text);
        Host.Tap(Find("PayTable"));
        // A tap on the open pay table closes it.
        Host.Tap(Find("paytable"));
        Assert.Null(Find("paytable"));
        Host.Tap(Find("Lobby"));
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void TooFewCoinsOpenTheStore()
    {
        // 8 coins cannot cover 9 lines at 1, so no spin starts, nothing is charged and the
        // purchase pop-up opens.
        VegasSlots slots = EnterSlots(8);
        Host.Tap(Find("Spin"));
        Assert.False(slots.spinning);
        Assert.Equal(8, Coins);
        Assert.NotNull(Find("inapp_popup"));
    }

    [Fact]
    public void ThreeScattersGiveThreeFreeSpinsPlayedEveryTwoSeconds()
    {
        VegasSlots slots = EnterSlots(1000);
        // Three scatters on the middle row give three free spins.
        Spin(slots, "bar bell lemon seven lemon", "scatter bar scatter bell scatter", "seven lemon bell bar seven");
        Assert.Equal("3", Text("scatter_count").text);
        Assert.NotNull(Find("free_spin"));
        float coins = Coins;
        // The next free spin starts between 1.5 and 2.1 seconds later, charges nothing and lowers
        // the count to 2.
        Host.Play(1.5f);
        Assert.False(slots.spinning);
        Host.Play(0.6f);
        Assert.True(slots.spinning);
        Assert.True(Coins >= coins);
        Assert.Equal("2", Text("scatter_count").text);
    }

    [Fact]
    public void BonusIconsOnALineOpenTheBoxesWhosePicksPayLevelTimesScore()
    {
        // At level 2 the result doubles the box score, so a score of 40 reads Level 2 * 20 = 40.
        VegasSlots slots = EnterSlots(1000, level: 2);
        Spin(slots, "bar bell lemon seven lemon", "bonus bonus bonus bar seven", "seven lemon bell bell bar");
        Assert.NotNull(Find("bonus_word"));
        Host.Play(3.2f);
        Assert.Null(Find("bonus_word"));
        // Boxes are tapped in order, luckybox_1 first, until the result shows.
        for (int box = 1; Find("bonus_result") == null; box++) Host.Tap(Find("luckybox_" + box));
        int score = int.Parse(Text("bonus_score").text);
        Assert.Equal("Level 2 * " + score / 2 + " = " + score, Text("bonus_result_text").text);
        float coins = Coins;
        Host.Tap(Find("bonus_result_ok"));
        Assert.Equal(coins + score, Coins);
        Assert.Null(Find("BonusGameManager"));
    }

    [Fact]
    public void FiveScattersAnywhereGiveFifteenFreeSpinsButBonusIconsOffALineNoBonus()
    {
        VegasSlots slots = EnterSlots(1000);
        Host.Tap(Find("Spin"));
        // Scatters in two, two and one places make five, giving 15 free spins; the three bonus
        // icons are spread across rows and start no bonus.
        Deal(slots, "scatter bonus scatter seven lemon", "bell scatter bar scatter bonus", "seven lemon bonus bar scatter");
        Assert.Equal(15, slots.tempScatter);
        Assert.Equal(0, slots.tempBonusState);
    }

    [Fact]
    public void AutoSpinSpinsUntilScattersStopIt()
    {
        VegasSlots slots = EnterSlots(1000);
        // The settings button turns into auto, and the next frame starts a spin.
        Host.Tap(Find("setting"));
        Assert.NotNull(Find("auto"));
        Host.Frame();
        Assert.True(slots.spinning);
        Deal(slots, CherryLine);
        while (slots.spinning) Host.Frame(0.05f);
        // Auto spins again between 1.5 and 2.1 seconds after a stop; a stop with three scatters
        // ends auto mode and brings the settings button back.
        Host.Play(1.5f);
        Assert.False(slots.spinning);
        Host.Play(0.6f);
        Assert.True(slots.spinning);
        Deal(slots, "bar bell lemon seven lemon", "scatter bar scatter bell scatter", "seven lemon bell bar seven");
        while (slots.spinning) Host.Frame(0.05f);
        Host.Frame();
        Assert.Null(Find("auto"));
        Assert.NotNull(Find("setting"));
    }

    [Fact]
    public void ReachingTheThresholdRaisesTheLevelAndItsPopUpPays()
    {
        // 995 plus the 9 staked is 1004, past the 1000 threshold: level 2, the old threshold kept
        // as LastLevelExperience and a new one above 1004.
        PlayerPrefs.SetFloat("Experience", 995);
        VegasSlots slots = EnterSlots(1000);
        Spin(slots);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1000, PlayerPrefs.GetFloat("LastLevelExperience"));
        Assert.True(PlayerPrefs.GetFloat("ExperienceToLevel") > 1004);
        // The level-up pop-up offers 2000 and pays it on ok.
        Assert.Equal("2000", Text("level_up_value").text);
        float coins = Coins;
        Host.Tap(Find("levelup_ok"));
        Assert.Equal(coins + 2000, Coins);
        Assert.Null(Find("levelup"));
    }

    [Fact]
    public void SpinsDropItemsAndEveryFiftiethEarnsACandy()
    {
        // Spin 49 earns nothing; spin 50 earns a candy and resets the counter to 0.
        PlayerPrefs.SetInt("SpinCount", 48);
        PlayerPrefs.SetInt("Candy", 1);
        VegasSlots slots = EnterSlots(1000);
        Spin(slots, CherryLine);
        Assert.Equal(1, PlayerPrefs.GetInt("Candy"));
        Spin(slots, CherryLine);
        Assert.Equal(2, PlayerPrefs.GetInt("Candy"));
        Assert.Equal(0, PlayerPrefs.GetInt("SpinCount"));
        while (Find("item_manager") == null) slots.ItemCheck();
        Assert.Equal(1, PlayerPrefs.GetInt("Item_1") + PlayerPrefs.GetInt("Item_2") + PlayerPrefs.GetInt("Item_7"));
        Host.Tap(Find("item_close"));
        Assert.Null(Find("item_manager"));
    }

    [Fact]
    public void GambleTakesTheWinAndDoublesOrLosesIt()
    {
        VegasSlots slots = EnterSlots(1000);
        Spin(slots, CherryLine);
        // Gambling takes the 5 won back off the coins: 996 - 5 = 991.
        Host.Tap(Find("gemble"));
        Host.Frame();
        Assert.Equal(991, Coins);
        Assert.Equal("5", Text("gemble_value").text);
        // Red doubles the 5 to 10 or loses it to 0; after 2.1 seconds of real time a loss closes
        // the gamble, and collect after a win adds 10: 991 + 10 = 1001.
        Host.Tap(Find("red"));
        string value = Text("gemble_value").text;
        Assert.Contains(value, new[] { "10", "0" });
        Host.Play(2.1f, wallClock: true);
        if (value == "0")
            Assert.Null(Find("gemblemanager"));
        else
        {
            Host.Tap(Find("collect"));
            Assert.Equal(1001, Coins);
            Assert.Equal("1,001", Text("Coins").text);
        }
    }

    [Fact]
    public void InSlotWheelPaysLinesTimesPrizeAndRefreshesTheCoins()
    {
        EnterSlots(1000);
        // A start_text of 1 opens the in-machine wheel; within 4.5 seconds its prize, a multiple
        // of 9 for the 9 lines, is paid, temp_state returns to 0 and the coins are redrawn.
        Text("start_text").text = "1";
        Host.Play(4.5f);
        int prize = int.Parse(Text("rullrec_game_bonus").text);
        Assert.Equal(0, prize % 9);
        Assert.Equal(1000 + prize, Coins);
        Assert.Equal("0", Text("temp_state").text);
        Assert.Equal((1000 + prize).ToString("n0"), Text("Coins").text);
    }
}
