/*
 * Walks the start of the game and its lobby: timed scene changes from the splash and title, the
 * profile the title writes on a first start, the daily reward boxes, the lobby's profile display,
 * its pop-up order and slot locks, the hourly bonus, the daily wheel and the slot list. Tests seed
 * PlayerPrefs through Profile or by hand, and a key Profile leaves out or undoes, such as a
 * cleared DallyTime or a set Unlock key, decides what the lobby shows. Several timing checks
 * sample once before and once after a delay to pin it between the two.
 */
using System;
using UnityEngine;
using Xunit;

// Splash, title, daily reward, lobby, hourly bonus, daily wheel and slot select, by taps and frames.
public class FrontTests : GameTest
{
    [Fact]
    public void SplashLoadsTheTitleAfterTwoSeconds()
    {
        Open("Logo");
        // The change lands between 1.5 and 2.2 seconds of real time.
        Host.Play(1.5f, wallClock: true);
        Assert.Equal("Logo", Application.loadedLevelName);
        Host.Play(0.7f, wallClock: true);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void FirstStartWritesTheProfileAndLeadsToTheDailyReward()
    {
        Open("Title");
        // An empty profile gets its defaults: 1000 coins, level 1, 1000 experience to the next
        // level, one candy, a full prize table and no collection items.
        Assert.Equal(1000, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1000, PlayerPrefs.GetFloat("ExperienceToLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Candy"));
        Assert.Equal(40, PlayerPrefs.GetInt("Remains5"));
        Assert.Equal(0, PlayerPrefs.GetInt("Item_9"));
        // The hourly bonus starts more than 59 minutes from now.
        Assert.True(long.Parse(PlayerPrefs.GetString("BonusTime1")) > DateTime.Now.AddMinutes(59).Ticks);
        Assert.Null(Find("popup"));
        // The title's web request ends in a logged WebException, and the title still moves on.
        Assert.True(Logged("WebException"));
        // The title leaves for the daily reward between 4.9 and 5.1 seconds.
        Host.Play(4.9f);
        Assert.Equal("Title", Application.loadedLevelName);
        Host.Play(0.2f);
        Assert.Equal("Dally", Application.loadedLevelName);
    }

    [Fact]
    public void LaterStartKeepsTheProfileAndATapGoesToTheLobbyOnceTheRewardIsTaken()
    {
        // Profile sets the coins and level the title must keep, and marks today's reward taken, so
        // the tap leads to the lobby.
        Profile(5000, 3);
        Open("Title");
        Assert.Equal(5000, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Host.Tap(Find("title"));
        Assert.NotNull(Find("loading"));
        Host.Play(0.5f);
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void DailyRewardRevealsThreeBoxesAndPaysTheShownReward()
    {
        PlayerPrefs.SetFloat("Coins", 1000);
        Open("Dally");
        Host.Play(2.1f);
        Assert.Null(Find("reward_type"));
        float expected = 1000;
        TextMesh value = null;
        // The first two boxes open as reward_text1 and then reward_text3; reward_value mirrors the
        // opened box, and each ok adds its amount to the coins.
        foreach (string shown in new[] { "reward_text1", "reward_text3" })
        {
            Host.Tap(Find("dally"));
            value = Text("reward_value");
            Assert.Equal(Text(shown).text, value.text);
            expected += int.Parse(Text(shown).text);
            Host.Tap(Find("ok"));
            Assert.Equal(expected, Coins);
        }
        // The third box shows reward_text2 but must be bought; unpaid, the coins stay at the sum
        // of the first two, while today's day is still recorded.
        Host.Tap(Find("dally"));
        Assert.Equal(Text("reward_text2").text, value.text);
        Host.Tap(Find("inapp_ok"));
        Unpaid("newyork_daily");
        Assert.Equal(expected, Coins);
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("DallyTime"));
        Host.Tap(Find("cancel"));
        Assert.Equal("Lobby", Application.loadedLevelName);
    }

    [Fact]
    public void LobbyMakesTheProfileOnceAndShowsItWithTheBonusCountdown()
    {
        // 500 of the 1000 experience needed sets the bar's x scale to 3.5.
        PlayerPrefs.SetFloat("Experience", 500);
        Lobby();
        Assert.Equal("1,000", Text("cointext").text);
        Assert.Equal("1", Text("leveltext").text);
        Assert.Equal(3.5f, Find("Exp Bar").transform.localScale.x);
        // The bonus set 60 minutes ahead reads under an hour once the scene is open, with a
        // trailing space after the seconds.
        Assert.Matches("^0 h 59 m [0-9]+ s $", Text("bonustext1").text);
        Assert.Null(Find("bonus_collect"));
        // The profile object outlives a trip to a slot scene and back: the lobby reuses it rather
        // than making another.
        GameObject profile = Find("UserData(Clone)");
        Open("Lucky");
        OpenLobby();
        Assert.Same(profile, Find("UserData(Clone)"));
        PlayerPrefs.SetInt("Level", 4);
        // With state 2, the next frame shows the stored level 4 and sets the state back to 0.
        Text("lobby_state").text = "2";
        Host.Frame();
        Assert.Equal("4", Text("Level").text);
        Assert.Equal("0", Text("lobby_state").text);
    }

    [Fact]
    public void LobbyOpensOnePopUpInOrder()
    {
        Profile(1000, 2);
        // Profile marks every offer taken; these four keys undo that.
        PlayerPrefs.SetInt("DallyTime", 0);
        PlayerPrefs.SetInt("TripleChance", 0);
        PlayerPrefs.SetInt("FunCheck", 0);
        PlayerPrefs.SetString("BigSale", "go");
        OpenLobby();
        // With the daily reward due, the lobby leaves for its scene before any pop-up.
        Assert.Equal("Dally", Application.loadedLevelName);
        string[] popups = { "rullrec_manager", "fun_manager", "bigsale_manager" };
        string[] taken = { "DallyTime", "TripleChance", "FunCheck" };
        // Marking one offer taken per round brings up the next in line, the daily wheel, then the
        // fun offer, then the big sale, with only the fun offer hiding the slot icons.
        for (int i = 0; i < popups.Length; i++)
        {
            // Date keys count as taken when they hold today's day, FunCheck when it is 1.
            PlayerPrefs.SetInt(taken[i], taken[i] == "FunCheck" ? 1 : DateTime.Now.Day);
            OpenLobby();
            foreach (string popup in popups) Assert.Equal(popup == popups[i], Find(popup) != null);
            Assert.Equal(popups[i] != "fun_manager", Find("slot_icon_manager") != null);
        }
    }

    [Fact]
    public void SlotsTwoAndThreeAreLockedBelowLevelsFiveAndTenWithoutUnlock()
    {
        // Slot 2 unlocks at level 5 and slot 3 stays locked below 10; Unlock2 opens slot 3 even at
        // level 1 without touching slot 2's lock.
        Lobby(level: 4);
        Assert.NotNull(Find("lock1"));
        Assert.NotNull(Find("lock2"));
        Lobby(level: 5);
        Assert.Null(Find("lock1"));
        Assert.NotNull(Find("lock2"));
        PlayerPrefs.SetInt("Unlock2", 1);
        Lobby(level: 1);
        Assert.NotNull(Find("lock1"));
        Assert.Null(Find("lock2"));
    }

    [Fact]
    public void HourlyBonusWhenDueIsCollectedForAThousandCoins()
    {
        Profile(1000);
        // One second past due makes the collect button show at once.
        PlayerPrefs.SetString("BonusTime1", DateTime.Now.AddSeconds(-1).Ticks.ToString());
        OpenLobby();
        Assert.Null(Find("bonus_coin"));
        Host.Tap(Find("bonus_collect"));
        Assert.Null(Find("slot_icon_manager"));
        // Collecting pays 1000, sets lobby_state to 1 and moves the next bonus about an hour out;
        // the next frame hides the button, brings back the icons and redraws the coins.
        Host.Tap(Find("bonus_ok"));
        Assert.Equal(2000, Coins);
        Assert.Equal("1", Text("lobby_state").text);
        Assert.True(long.Parse(PlayerPrefs.GetString("BonusTime1")) > DateTime.Now.AddMinutes(59).Ticks);
        Host.Frame();
        Assert.Null(Find("bonus_collect"));
        Assert.NotNull(Find("slot_icon_manager"));
        Assert.Equal("2,000", Text("cointext").text);
    }

    [Fact]
    public void DailyWheelSpinsOncePaysAndOffersTheDoubleChance()
    {
        Profile(1000);
        // TripleChance 0 makes the wheel open with the lobby, spin and stop within 5.5 seconds.
        PlayerPrefs.SetInt("TripleChance", 0);
        Open("Lobby");
        Host.Play(5.5f);
        int prize = int.Parse(Text("special_bonus").text);
        Host.Tap(Find("s_ok"));
        Assert.Equal(1000 + prize, Coins);
        // The double chance is a purchase: unpaid, no second spin and no reward within 5.5
        // seconds.
        Host.Tap(Find("rullrec"));
        Host.Tap(Find("double_ok"));
        Unpaid("newyork_8");
        Host.Play(5.5f);
        Assert.Null(Find("rullrec_reward"));
        AndroidManager.Instance.answersPaid = true;
        Host.Tap(Find("rullrec"));
        Host.Tap(Find("double_ok"));
        // The paid spin lands within 7.5 seconds on one of these prizes.
        Host.Play(7.5f);
        int[] triples = { 3000, 6000, 4500, 12000, 750, 1500, 5250, 3000000, 2250, 3750, 7500 };
        Assert.Contains(int.Parse(Text("special_bonus").text), triples);
        // A text that is not a prize makes ok open the coin shop and close the wheel.
        Text("special_bonus").text = "1000 coins need";
        Host.Tap(Find("s_ok"));
        Assert.NotNull(Find("buycoin_manager"));
        Assert.Null(Find("rullrec_manager"));
    }

    [Fact]
    public void SlotSelectLoadsTheMachineAndTheJackpotTicks()
    {
        Lobby();
        string jackpot = Text("jackpot_text").text;
        Host.Play(3);
        Assert.NotEqual(jackpot, Text("jackpot_text").text);
        // Up to 200 half-second steps, 100 seconds of play, for a winner banner, which carries a
        // guest_ name and is gone 3.1 seconds later.
        for (int i = 0; i < 200 && Find("jackpot_winner") == null; i++) Host.Play(0.5f);
        Assert.StartsWith("guest_", Text("jackpot_name").text);
        Host.Play(3.1f);
        Assert.Null(Find("jackpot_winner"));
        // Paging right hides the first page, and left_button2_1 pages back before slot 1 is
        // opened.
        Host.Tap(Find("right_button1"));
        Assert.Null(Find("slot_page1"));
        Host.Tap(Find("left_button2_1"));
        Host.Tap(Find("slot_number1"));
        Assert.Equal("Lucky", Application.loadedLevelName);
    }

    [Fact]
    public void SlotSelectOpensEachMachineFromItsLevelAndElseBuysTheUnlock()
    {
        Lobby(level: 4);
        // At level 4 both locked slots try to sell their unlocks and the scene stays the lobby.
        Host.Tap(Find("slot_number2"));
        Host.Tap(Find("slot_number3"));
        Assert.Equal("Lobby", Application.loadedLevelName);
        Unpaid("newyork_unlock1");
        Unpaid("newyork_unlock2");
        // Unlock1 opens slot 2 below its level, and its machine runs mode 1.
        PlayerPrefs.SetInt("Unlock1", 1);
        Lobby(level: 4);
        Host.Tap(Find("slot_number2"));
        Assert.Equal("Lucky_1", Application.loadedLevelName);
        Host.Frame();
        VegasSlots machine = Find("Slot Machine").GetComponent<VegasSlots>();
        Assert.Equal(1, machine.mode_index);
        Host.Tap(Find("Spin"));
        Assert.True(machine.spinning);
        // Each gate is tried one level below, staying in the lobby, and at its level, where the
        // scene loads; Unlock1 stays set throughout, and the second-page slots need a page right
        // first.
        var gates = new[] { (10, "slot_number3", "Lucky_2"), (12, "slot_number2_1", "Lucky_3"), (14, "slot_number2_2", "Lucky_4") };
        foreach (var (level, slot, scene) in gates)
            foreach (int at in new[] { level - 1, level })
            {
                Lobby(level: at);
                if (slot.StartsWith("slot_number2_")) Host.Tap(Find("right_button1"));
                Host.Tap(Find(slot));
                Assert.Equal(at == level ? scene : "Lobby", Application.loadedLevelName);
            }
    }
}
