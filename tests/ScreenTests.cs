/*
 * Drives the game through its text command interface and checks screens, dialogs, sound, shop
 * prices, localization, sharing, saved player data, booster prices and the sorted list helper.
 * Most tests first set up a known state with Game.Fresh or Game.Play. They then issue commands
 * through Program.Command and read results from static state such as PlayerData, Engine.sceneName
 * and SoundManager, or from printed text captured with Game.Output. That state is shared across
 * tests, so a test resets what it depends on before asserting.
 */
using System.Globalization;
using System.Linq;
using LunarConsolePluginInternal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ScreenTests
{
    [Fact]
    public void PlayGoesThroughTheHelpOnlyOnAFirstStartAndSettingsAndShopOpen()
    {
        // A fresh start means the first play must pass through HelpScene, and the second play at
        // the end shows that the help is then skipped.
        Game.Fresh();
        Program.Command("settings");
        Assert.True(Game.IsOpen(DialogsID.settings));
        Program.Command("close");
        Program.Command("shop");
        Assert.True(Game.IsOpen(DialogsID.shop));
        Program.Command("close");

        Program.Command("play");
        Assert.Equal("HelpScene", Engine.sceneName);
        Program.Command("next");
        Program.Command("next");
        // After two "next" steps the help finger's animator state is 2, and a third "next" leaves
        // the help for PlayScene.
        Assert.Equal(2, Object.FindObjectOfType<HelpFinger>().GetComponent<Animator>().GetInteger("state"));
        Program.Command("next");
        Assert.Equal("PlayScene", Engine.sceneName);

        Program.Command("pause");
        Program.Command("home");
        Program.Command("play");
        Assert.Equal("PlayScene", Engine.sceneName);
    }

    [Fact]
    public void ABoostersFirstPressShowsItsHelpAndTheNextUsesIt()
    {
        Game.Play();
        // The first trash press opens the help dialog instead of using the booster, so the coins
        // stay at the starting 500.
        Game.Click("trash");
        Animator animation = Singleton<DialogTrash>.instance.animators[0];
        Assert.True(Game.IsOpen(DialogsID.helpTrash));
        Assert.False(PlayerData.isBHelpTrash.bValue);
        // The dialog's animator stays off through 0.4 seconds of waiting and is on by 0.6 seconds,
        // so it starts after a delay between those two times.
        Program.Wait(0.4f);
        Assert.False(animation.enabled);
        Program.Wait(0.2f);
        Assert.True(animation.enabled);
        Assert.Equal(500, PlayerData.coins);

        Program.Command("close");
        // With the help closed, the same press now uses the booster and charges its first price:
        // 500 − 450 = 50, matching the first trash price checked in the booster price test.
        Program.Command("trash");
        Assert.Equal(450, PlayerData.coins);
    }

    [Fact]
    public void PauseAndCloseStopAndPlayTheMusicHomeAndRestartLoadTheirScenes()
    {
        Game.Play();
        Program.Command("pause");
        Assert.True(Game.IsOpen(DialogsID.pause));
        Assert.False(SoundManager.instance.music.isPlaying);
        Program.Command("close");
        Assert.False(Game.IsOpen(DialogsID.pause));
        Assert.True(SoundManager.instance.music.isPlaying);

        // Placing one tile gives the restart something to clear, so the zero tile count afterwards
        // shows that the board was reset.
        Game.Tap(Game.Isolated());
        Program.Command("pause");
        Program.Command("restart");
        Assert.Equal("PlayScene", Engine.sceneName);
        Assert.Equal(0, Game.Tiles());

        Program.Command("pause");
        Program.Command("home");
        Assert.Equal("StartScene", Engine.sceneName);
        // Leaving the paused game for home turns the music back on.
        Assert.True(SoundManager.instance.music.isPlaying);
    }

    [Fact]
    public void AClickSoundsOnlyWhileSoundIsOnAndTheMusicToggleStopsTheMusic()
    {
        Game.Fresh();
        // Game.Output captures printed text, and a click prints a "♪" line only while sound is on.
        Assert.Contains("♪ buttonClick", Game.Output(() => Program.Command("settings")));
        Program.Command("sound");
        Assert.False(PlayerData.isSound);
        Assert.DoesNotContain("♪", Game.Output(() => Program.Command("music")));
        Assert.False(PlayerData.isMusik);
        Assert.False(SoundManager.instance.music.isPlaying);
        // With music switched off, closing settings does not restart it.
        Program.Command("close");
        Assert.False(SoundManager.instance.music.isPlaying);
    }

    [Fact]
    public void TheShopShowsThePricesAndTheBannerHidesOnceAdsAreOff()
    {
        // Ads are on after a fresh start, so the banner is shown.
        Assert.Contains("show Banner", Game.Output(Game.Fresh));
        Program.Command("shop");
        // The five ShopPrice labels are compared in the order FindObjectsOfType returns them.
        Assert.Equal(new[] { "$0.99", "$1.99", "$1.99", "$2.99", "$3.99" }, Object.FindObjectsOfType<ShopPrice>().Select(p => p.GetComponent<Text>().text));

        PlayerData.isAds = false;
        // Turning ads off alone is not enough; raising the billing update event is what makes the
        // banner hide.
        Assert.Contains("hide Banner", Game.Output(() => EventManager.SetEvent(InAppBilling.eBillingDataUpdate, null)));
    }

    [Fact]
    public void TheSystemLanguageIsPickedAndALabelKeepsItsTextForAnUnknownKey()
    {
        // The UI culture is saved and restored in finally so that later tests keep the original
        // culture even if an assert fails.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            // Clearing the instance lets a new Localizator choose its language again from the
            // current culture: Russian gives "ru", while German falls back to "en".
            Localizator.instance = null;
            Assert.Equal("ru", new GameObject("ru").AddComponent<Localizator>().curLanguage);
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Localizator.instance = null;
            Assert.Equal("en", new GameObject("en").AddComponent<Localizator>().curLanguage);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }

        GameObject labels = new GameObject("labels");
        Text known = labels.AddComponent<Text>();
        known.text = "play";
        TextMesh unknown = labels.AddComponent<TextMesh>();
        unknown.text = "no such key";
        // One LocalizationText sits on an object holding both a Text and a TextMesh; only the
        // Text's known key "play" becomes "Play", and unknown keys keep their text.
        labels.AddComponent<LocalizationText>();
        Text unknownText = new GameObject("unknown").AddComponent<Text>();
        unknownText.text = "no such key";
        unknownText.gameObject.AddComponent<LocalizationText>();
        // Settle lets the new components run their start logic before the labels are read.
        Program.Settle();
        Assert.Equal("Play", known.text);
        Assert.Equal("no such key", unknown.text);
        Assert.Equal("no such key", unknownText.text);
    }

    [Fact]
    public void ShareStartsASendIntentAndReviewAndRateOpenTheirAddresses()
    {
        Game.Fresh();
        // Sharing logs one startActivity call that wraps a plain-text send intent, with subject
        // and text extras, in a chooser.
        string shared = Game.Output(() => Program.Command("share"));
        Assert.Contains("startActivity(android.content.Intent{createChooser(android.content.Intent{setAction(android.content.Intent.ACTION_SEND), setType(text/plain), "
            + "putExtra(android.content.Intent.EXTRA_SUBJECT, Subject text), putExtra(android.content.Intent.EXTRA_TEXT, Actual text (Link))}, Share Via)})", shared);
        Assert.Contains("open " + ShareAndRate.shareURL, Game.Output(() => Program.Command("review")));
        Assert.Contains("open market://details?id=YOUR_ID", Game.Output(() => Program.Command("rate")));
    }

    [Fact]
    public void PlayerDataHasItsDefaultsOnAFreshInstallAndLoadsWhatWasSaved()
    {
        // With the saved prefs wiped, LoadData falls back to its defaults: 500 coins, zero scores,
        // and music, sound, first start and ads all on.
        PlayerPrefs.DeleteAll();
        PlayerData.LoadData();
        Assert.True(PlayerData.isMusik && PlayerData.isSound && PlayerData.isFirstStart && PlayerData.isAds);
        Assert.False(PlayerData.isRated || PlayerData.isActiveGPS || PlayerData.isDoubleCoins);
        Assert.Equal(new[] { 500, 0, 0 }, new[] { PlayerData.coins, PlayerData.score, PlayerData.maxscore });
        Assert.True(PlayerData.isBHelpStop.bValue);

        // Values written under the tag keys are read back by the next LoadData.
        PlayerPrefs.SetInt(PlayerData.coinsTag, 42);
        PlayerPrefs.SetInt(PlayerData.isSoundTag, 0);
        PlayerPrefs.SetString(PlayerData.gridStateTag, "0-1");
        PlayerData.LoadData();
        Assert.Equal(42, PlayerData.coins);
        Assert.False(PlayerData.isSound);
        Assert.Equal("0-1", PlayerData.gridState);
    }

    [Fact]
    public void BoosterPricesRiseBy50UpTo250()
    {
        PlayerPrefs.DeleteAll();
        // With prefs cleared, the hammer starts at 100 and the trash at 50.
        Assert.Equal(100, PlayerData.GetBoosterPrice(BoosterType.hammer));
        int[] prices = new int[6];
        // Each round reads the trash price and then advances it: 50, 100, 150, 200, 250, and the
        // sixth read stays at 250 because the price is capped.
        for (int i = 0; i < prices.Length; i++)
        {
            prices[i] = PlayerData.GetBoosterPrice(BoosterType.trash);
            PlayerData.SetNextBoosterPrice(BoosterType.trash);
        }
        Assert.Equal(new[] { 50, 100, 150, 200, 250, 250 }, prices);
    }

    /// <summary>
    /// Entry compares only by key, so two entries with the same key count as equal for SortedList
    /// even when their values differ.
    /// </summary>
    class Entry : System.IComparable<Entry>
    {
        public int key;
        public string value;

        public int CompareTo(Entry other)
        {
            return key.CompareTo(other.key);
        }
    }

    [Fact]
    public void SortedListKeepsItsOrderReplacesAnEqualElementAndEachMayRemoveTheCurrentOne()
    {
        SortedList<Entry> list = new SortedList<Entry>();
        list.Add(new Entry { key = 3, value = "c" });
        list.Add(new Entry { key = 1, value = "a" });
        Entry old = new Entry { key = 2, value = "b" };
        list.Add(old);
        // Adding a second entry with key 2 replaces the stored one and returns the replaced entry,
        // so the list reads a, B, c in key order.
        Assert.Same(old, list.Add(new Entry { key = 2, value = "B" }));
        Assert.Equal("aBc", string.Concat(list.Select(e => e.value)));

        // Removing each element during Each neither skips an element nor throws, and the list ends
        // empty.
        list.Each(e => list.Remove(e));
        Assert.Equal(0, list.Count);
    }
}
