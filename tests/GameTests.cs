/*
 * Each test gets a fresh game scene from the constructor and drives it through Program.Execute as
 * typed commands would. It then checks the console lines that the stubs print in the form "object:
 * what = value". Run returns only the lines printed by its own commands. Timings rest on the
 * stub's 20 ms frames, so a wait of S seconds runs S / 0.02 frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the game scene through the example's code, sends typed commands and reads what they print.
public class GameTests
{
    private readonly StringWriter _output = new StringWriter();

    public GameTests()
    {
        // Prefs and paid products are static and outlive a test instance, so each test starts with
        // zero hints and nothing bought.
        PlayerPrefs.DeleteAll();
        Billing.Paid.Clear();
        GameScene.Register();
        SceneManager.LoadScene(1);
        // One frame runs every active component's Start before the test begins.
        Engine.Frame();
        // Output is captured only from here, so lines from loading and that first frame never
        // reach the assertions.
        Console.SetOut(_output);
    }

    private string Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Execute(command);
        string printed = _output.ToString();
        _output.GetStringBuilder().Clear();
        return printed;
    }

    [Fact]
    public void SplashLoadsTheGameAfterThreeSeconds()
    {
        SceneManager.LoadScene(0);
        // The game scene must not load within 2.9 seconds but must load by 3.1: that is 145
        // frames, then 10 more.
        Assert.DoesNotContain("loaded = 1", Run("wait 2.9"));
        Assert.Contains("loaded = 1", Run("wait 0.2"));
    }

    [Fact]
    public void Terms()
    {
        // Execute finds Term's methods by name. Deaccept's quit only prints here, because no
        // handler is attached to Application.quitting in these tests. Term is destroyed between
        // 0.9 and 1.1 seconds after Accept.
        Assert.Equal("Term: Active = true\nApplication: OpenURL = https://studio.example/home/privacy-policy\n"
            + "Application: Quit = true\nTerm: Active = false\n", Run("Term.Show", "Term.OpenTerm", "Term.Deaccept", "Term.Accept", "wait 0.9"));
        Assert.Contains("Term: destroyed = true", Run("wait 0.2"));
    }

    [Fact]
    public void TutorialLocksTheButtonsOnTheFirstPlayOnly()
    {
        // After the tutorial completes and Play is saved as 1, Step1 prints only its animation,
        // with no button lines.
        Assert.Equal("HintButton: interactable = false\nPauseButton: interactable = false\nStep1: Animation = played\n"
            + "Step1: active = false\nStep2: Animation = played\nAnalytics: TutorialComplete = 1\n"
            + "Step2: active = false\nStep3: Animation = played\nAnalytics: TutorialComplete = 2\n"
            + "Tutorial: active = false\nStep3: active = false\nHintButton: interactable = true\n"
            + "PauseButton: interactable = true\nPlayerPrefs: Play = 1\nAnalytics: TutorialComplete = 3\n",
            Run("Tutorial.Step1", "Tutorial.Step2", "Tutorial.Step3", "Tutorial.CompleteTutorial"));
        PieceTutorial leaf = GameObject.Find("Leaf").GetComponent<PieceTutorial>();
        Assert.True(leaf.CanDrag && leaf.CanRotate);
        Assert.Equal("Step1: Animation = played\n", Run("Tutorial.Step1"));
    }

    [Fact]
    public void GameplayOffersAVideoHintAfterSixtySecondsWithoutHints()
    {
        // Disabled and enabled again, the gameplay UI still runs one clock.
        GameObject.Find("Gameplay").SetActive(false);
        GameObject.Find("Gameplay").SetActive(true);
        // Level 0 is played through the Pack object. The AddHint image must stay hidden through
        // 59.9 seconds and appear by 60.1.
        Assert.DoesNotContain("AddHint", Run("Pack.PlayLevel 0", "wait 59.9"));
        Assert.Contains("AddHint: active = true", Run("wait 0.2"));
        Assert.Contains("Hint = 2\nRewardTitle: text = Hint x2", Run("Gameplay.AddHint"));
        Assert.Contains("Clock: IsShake = true", Run("Pack.PlayLevel 1"));
        Assert.Contains("Clock: IsShake = false", Run("UIController.BackToHome"));
    }

    [Fact]
    public void HintPanelShowsItsVideoButtonWithAVideo()
    {
        Assert.Contains("HintVideo: active = true", Run("Hint.SetActive true"));
    }

    [Fact]
    public void VideoHintPanelPicksItsImageByHintCount()
    {
        Assert.Contains("VideoHintButton: active = true\nVideoHintImage: sprite = VideoHintNormal", Run("VideoHint.SetActive true"));
        Singleton<HintController>.Instance.AddHint(1);
        Assert.Contains("VideoHintMax", Run("VideoHint.SetActive true"));
    }

    [Fact]
    public void ShopRewardsAWatchedVideoUpToTheCap()
    {
        Assert.Contains("ShopVideoHint: active = true", Run("Shop.SetActive true"));
        // The count goes 0, 2, 3, as AddToMax(2) yields: min(0+2, 3) = 2, then min(2+2, 3) = 3,
        // which reads as Hint Max.
        Assert.Contains("Hint = 2\nRewardTitle: text = Hint x2", Run("Shop.WatchHint ShopVideoHint"));
        Assert.Contains("Hint = 3\nRewardTitle: text = Hint Max", Run("Shop.WatchHint ShopVideoHint"));
        // Admob.WatchedToEnd false sets a public field through Execute; a skipped video prints
        // only Admob's line and grants nothing.
        Assert.Equal("Admob: reward video = skipped\n", Run("Admob.WatchedToEnd false", "Shop.WatchHint ShopVideoHint"));
        Assert.Equal("Billing: hints_6 = unpaid\nBilling: hints_25 = unpaid\nBilling: diamond_member = unpaid\n"
            + "Billing: remove_ads = unpaid\n", Run("Shop.BuyHint6", "Shop.BuyHint25", "Shop.BuyDiamondMember", "Shop.BuyRemoveAds"));
    }

    [Fact]
    public void RewardShowsTheCountOrTheMax()
    {
        Assert.Contains("Hint x4\nRewardImage: sprite = HintCountIcon\nRewardCount: text = 4", Run("Reward.Show 4"));
        // Called directly, because a command passes one value and Execute fills any further
        // optional parameter with its default.
        GameObject.Find("Reward").GetComponent<RewardUI>().Show(4, true);
        Assert.EndsWith("Hint Max\nRewardImage: sprite = HintMaxIcon\nRewardCount: active = false\nReward: Active = true\n"
            + "Reward: Active = false\n", Run("Reward.Hide"));
    }

    [Fact]
    public void RateGivesTwoHintsWhenThePlayerComesBackAndNothingOnceRated()
    {
        Assert.Contains("Rate: Active = true\nPlayerPrefs: Rated = 1\nPlayerPrefs: Hint = 2\nApplication: OpenURL", Run("Rate.Show", "Rate.Rate"));
        // The focus command sends OnApplicationFocus(true) to every active object. The rate panel
        // closes, the rate button is dimmed to alpha 0.5, and the reward appears.
        Assert.StartsWith("Rate: Active = false\nRateButton: raycastTarget = false\nRateButton: color = (1, 1, 1, 0.5)\n"
            + "RewardTitle: text = Hint x2", Run("focus"));
        Assert.Contains("RateButton: raycastTarget = false", Run("Setting.SetActive true"));
        Assert.DoesNotContain("Rate", Run("Rate.Show", "Rate.Rate"));
    }

    [Fact]
    public void AnimalPackTrialPlaysTwoLevels()
    {
        Assert.EndsWith("Complete: Active = false\nGameplay: Active = false\nHome: Active = true\nClock: IsShake = false\n"
            + "Pack: Active = true\nTry: active = true\n", Run("Pack.OpenPack"));
        Assert.Contains("PackContent: Active = true", Run("wait 0.3"));
        Assert.EndsWith("Level 1\nAdmob: reward video = watched\nTryMore: active = true\nPack: Active = false\n"
            + "PackContent: Active = false\nGameplay: Active = true\n", Run("Pack.Try"));
        Assert.EndsWith("Level 2\nAdmob: reward video = watched\nComplete: Active = false\nGameplay: Active = true\n"
            + "TryMore: active = false\n", Run("Pack.TryMore"));
        Assert.Equal("Billing: animal_pack = unpaid\nBilling: animal_pack = unpaid\n", Run("Pack.Buy", "Pack.BuyFromShop"));
    }

    [Fact]
    public void CompletePanelPlaysTheFirework()
    {
        Assert.Contains("Firework: ParticleSystem = played", Run("Complete.SetActive true"));
    }

    [Fact]
    public void GalleryUnlocksTheImagesBelowTheLevelAndNoMore()
    {
        // Unlock 3 sets two images, Image0 and Image1, and UnlockLevel 2 sets Image2 alone. Unlock
        // 9 reaches no further than Image2, because only three images exist.
        Assert.Equal("Image0: sprite = Gallery0\nImage1: sprite = Gallery1\n", Run("Gallery.Unlock 3"));
        Assert.Equal("Image2: sprite = Gallery2\n", Run("Gallery.UnlockLevel 2"));
        Assert.EndsWith("Image2: sprite = Gallery2\n", Run("Gallery.Unlock 9", "Gallery.UnlockLevel 3"));
    }

    [Fact]
    public void SoundButtonsShowAndSwitchTheirChannel()
    {
        // Reloading after output capture starts lets one 20 ms frame show the Start lines that the
        // constructor's frame kept out. With no saved values, both buttons show as on.
        SceneManager.LoadScene(1);
        Assert.EndsWith("Music: sprite = MusicOn\nSound: sprite = SoundOn\n", Run("wait 0.02"));
        // Switch flips the saved default of on to 0, mutes the source and swaps the sprite.
        Assert.Equal("PlayerPrefs: Music = 0\nMusicSource: mute = true\nMusic: sprite = MusicOff\n", Run("Music.Switch"));
        Assert.Equal("PlayerPrefs: Sfx = 0\nSfxSource: mute = true\nSound: sprite = SoundOff\n", Run("Sound.Switch"));
    }

    // The rules the jobs rest on.

    [Fact]
    public void AddToMaxStopsAtThreeAndLeavesAHigherCount()
    {
        HintController hints = Singleton<HintController>.Instance;
        // Starting from zero, AddToMax(2) gives min(2, 3) = 2 and false, then min(4, 3) = 3 and
        // true. After AddHint(2) the count is 5, which AddToMax leaves unchanged while still
        // returning true.
        Assert.False(hints.AddToMax(2));
        Assert.True(hints.AddToMax(2));
        Assert.Equal(3, hints.HintCount);
        hints.AddHint(2);
        Assert.True(hints.AddToMax(2));
        Assert.Equal(5, hints.HintCount);
    }

    [Fact]
    public void CheckHintNeedsAVideoAndFewerThanThreeHints()
    {
        Assert.Contains("ShopVideoHint: active = false", Run("Shop.SetActive true", "Admob.Loaded false", "Shop.SetActive true"));
        Singleton<HintController>.Instance.AddHint(3);
        // With 3 hints the video hint stays hidden. SetActive on an object already in that state
        // returns before logging, so no line names it.
        Assert.DoesNotContain("ShopVideoHint", Run("Admob.Loaded true", "Shop.SetActive true"));
    }

    [Fact]
    public void PausedSecondsAndHiddenGameplayStopTheClocks()
    {
        // Counted play is 30 + 29.9 = 59.9 seconds, since the 40 paused seconds add nothing; 0.2
        // seconds more passes 60.
        Assert.DoesNotContain("AddHint", Run("Pack.PlayLevel 0", "wait 30", "UIController.PauseGame", "wait 40", "UIController.ResumeGame", "wait 29.9"));
        Assert.Contains("AddHint: active = true", Run("wait 0.2"));
        // After going home, 100 seconds away and a new level, the saved hint count reaches 1
        // between 19.8 and 20 seconds into that level.
        Assert.DoesNotContain("Hint = 1", Run("UIController.BackToHome", "wait 100", "Pack.PlayLevel 0", "wait 19.8"));
        Assert.Contains("PlayerPrefs: Hint = 1", Run("wait 0.2"));
    }

    [Fact]
    public void PaidAnimalPackUnlocksFromThePackAndFromTheShopAndSkippedTryMoreReturns()
    {
        Billing.Paid.Add("animal_pack");
        Assert.DoesNotContain("PLAY", Run("Pack.Buy", "wait 0.9"));
        Assert.StartsWith("Price: text = PLAY\nPackInfo: active = false\nGallery: active = true", Run("wait 0.2"));
        Assert.Contains("Shop: Active = false\nPack: Active = true\nTry: active = true\nPrice: text = PLAY", Run("Pack.BuyFromShop"));
        Assert.EndsWith("skipped\nComplete: Active = false\nGameplay: Active = false\nHome: Active = true\n"
            + "Clock: IsShake = false\nPack: Active = true\n", Run("Admob.WatchedToEnd false", "Pack.TryMore"));
    }
}
