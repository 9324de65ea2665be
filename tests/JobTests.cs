/*
 * Runs the game through the example Scene as a player would, one job per test. Each test deletes
 * the stored prefs and uses up any preloaded interstitial. It captures console output and builds a
 * fresh Scene. Results are read back through Scene.Screen, and the expected answers are looked up
 * in the level data read through the scene's DataController. Most tests begin with "wait 1"
 * because clicks are ignored for a moment after loading.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the example's scene, its buttons and its clock.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects everything printed since the test began, so Do returns the whole history and not
    /// just the latest commands' output.
    /// </summary>
    private readonly StringWriter m_output = new StringWriter();
    private readonly Scene m_scene;
    private readonly LevelsContainer m_data;

    public JobTests()
    {
        // The best score starts at 0 in every test; File.Delete does not throw when the file is
        // absent.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        AppLovin.ShowInterstitial(); // uses up one that an earlier test left preloaded
        // Set before the Scene is built so its first screen dump is captured too.
        Console.SetOut(m_output);
        m_scene = new Scene();
        m_data = GameObject.Find("Managers").GetComponent<DataController>().LoadLevels();
    }

    private string Do(params string[] commands)
    {
        foreach (string command in commands) m_scene.Command(command);
        return m_output.ToString();
    }

    private string Screen(string key) => m_scene.Screen()[key];

    /// <summary>
    /// Single throws unless exactly one level has the question on screen, so each question text
    /// must be unique.
    /// </summary>
    private Level Current() => m_data.levels.Single(l => l.question == Screen("Question text"));

    private int Right() => Current().solution;

    /// <summary>
    /// Input goes off by 0.6 s after loading and is back on by 0.7 s.
    /// </summary>
    [Fact]
    public void StartShowsTitleAndRecordAndTurnsInputOnAfterAPause()
    {
        Assert.Equal(m_data.title.ToUpper(), Screen("Logo text"));
        Assert.Equal("RECORD : 0", Screen("Record text"));
        Assert.Equal("on", Screen("Menu"));
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Do("wait 0.6");
        Assert.Equal("off", Screen("EventSystem"));
        Do("wait 0.1");
        Assert.Equal("on", Screen("EventSystem"));
    }

    [Fact]
    public void PlayShowsAQuestionWithItsAnswersAndACountdownFrom20()
    {
        Do("wait 1", "play");
        for (int n = 1; n <= 4; n++) Assert.Equal(Current().answers[n - 1], Screen("Answer" + n + " text"));
        Assert.Equal("SCORE : 0", Screen("GameScore text"));
        Assert.Equal("BackgroundEntry", Screen("Background clip"));
        Assert.Equal("GameEntry", Screen("Game clip"));
        Do("wait 3");
        Assert.Equal("17", Screen("Timer text"));
    }

    [Fact]
    public void RightAnswerScores100ForEachSecondLeftAndStoresANewBest()
    {
        // Three seconds after play the timer reads 17, so a right answer gives 17 × 100 = 1700.
        // The best score is stored under rateUsAn + "record".
        Do("wait 1", "play", "wait 3");
        int right = Right();
        Do("answer " + right);
        Assert.Equal("pressedGood", Screen("Button" + right + " sprite"));
        Assert.Equal("CORRECT", Screen("ResultText text"));
        Assert.Equal("correct", Screen("ResultImage sprite"));
        Assert.Equal("SCORE : 1700", Screen("GameScore text"));
        Assert.Equal("ResultPass", Screen("Result clip"));
        Assert.Equal("RECORD : 1700", Screen("Record text"));
        Assert.Equal(1700, PlayerPrefs.GetInt(m_data.rateUsAn + "record", 0));
    }

    [Fact]
    public void WrongAnswerLosesAndShowsAnInterstitial()
    {
        Do("wait 1", "play", "wait 1");
        // Picks a different button number: 4 becomes 1, and any other n becomes n + 1.
        int wrong = Right() % 4 + 1;
        Assert.Contains("Interstitial shown", Do("answer " + wrong));
        Assert.Equal("pressedBad", Screen("Button" + wrong + " sprite"));
        Assert.Equal("WRONG", Screen("ResultText text"));
        Assert.Equal("wrong", Screen("ResultImage sprite"));
        Assert.Equal("ResultLose", Screen("Result clip"));
        Assert.True(AppLovin.HasPreloadedInterstitial());
    }

    [Fact]
    public void TimeIsUp21SecondsIntoARound()
    {
        // At 20 s no result is shown yet; time runs out within the next second.
        Do("wait 1", "play", "wait 20");
        Assert.Null(Screen("ResultText text"));
        Assert.Contains("Interstitial shown", Do("wait 1"));
        Assert.Equal("TIME'S UP", Screen("ResultText text"));
        Assert.Equal("time up", Screen("ResultImage sprite"));
    }

    [Fact]
    public void NextRoundRestartsTheCountdownAndKeepsTheScore()
    {
        // The first round scores 1700 with 17 s left. The second round, answered 2 s after "next",
        // has 18 s left and adds 1800, for 3500.
        Do("wait 1", "play", "wait 3");
        Do("answer " + Right(), "wait 1", "next");
        Assert.Equal("20", Screen("Timer text"));
        Do("wait 2", "answer " + Right());
        Assert.Equal("SCORE : 3500", Screen("Score text"));
    }

    [Fact]
    public void BackAfterALossThenPlayStartsFromZeroWithPlainButtons()
    {
        Do("wait 1", "play", "wait 1");
        Do("answer " + Right(), "wait 1", "next", "wait 1");
        Do("answer " + (Right() % 4 + 1), "wait 1", "back");
        Assert.Equal("BackgroundExit", Screen("Background clip"));
        Do("play", "wait 3");
        // After "back", all four buttons return to the plain "pressed" sprite, and the score
        // restarts from 0.
        for (int n = 1; n <= 4; n++) Assert.Equal("pressed", Screen("Button" + n + " sprite"));
        Do("answer " + Right());
        Assert.Equal("SCORE : 1700", Screen("Score text"));
    }

    [Fact]
    public void RateOpensTheStoreAddressOfTheLevelsData()
    {
        Assert.Contains("Opened https://play.google.com/store/apps/details?id=" + m_data.rateUsAn, Do("wait 1", "rate"));
    }

    [Fact]
    public void MoreGamesOpensItsAddressFromTheMenuAndThePopup()
    {
        // Splitting into three pieces means the address was opened exactly twice.
        Assert.Equal(3, Do("wait 1", "more", "popup", "wait 1", "popup-more").Split("Opened " + Utilidades.googleMoreGamesUrl).Length);
    }

    [Fact]
    public void PopupOpensAndClosesWithAPause()
    {
        Do("wait 1", "popup");
        Assert.Equal("on", Screen("PopUp"));
        Assert.Equal("off", Screen("EventSystem"));
        // The close is a click, so it only runs once EventSystem is back on, which the wait allows
        // for.
        Do("wait 0.5", "popup-close");
        Assert.Equal("off", Screen("PopUp"));
    }

    [Fact]
    public void TheXButtonAndTheBackdropHideThePopup()
    {
        Do("wait 1", "popup", "wait 1", "popup-x");
        Assert.Equal("off", Screen("PopUp"));
        Do("popup", "wait 1", "popup-backdrop");
        Assert.Equal("off", Screen("PopUp"));
    }

    [Fact]
    public void PlayButtonAnimatesPressReleaseAndClick()
    {
        Do("wait 1", "play");
        Assert.Equal(new[] { "ButtonDown", "ButtonUp", "default" }, GameObject.Find("PlayButton").GetComponent<Animation>().played);
    }

    [Fact]
    public void InternetReportsWhetherTheMachineHasANetworkRoute()
    {
        Assert.Contains("internet: " + NetworkInterface.GetIsNetworkAvailable(), Do("internet"));
    }

    [Fact]
    public void ClicksDuringThePauseAreIgnoredAndMistakesReported()
    {
        // At time 0 input is still off, so play does nothing. Only answers 1 to 4 are registered,
        // so "answer 5" is unknown.
        Assert.Contains("input is off: click ignored", Do("play"));
        Assert.Equal("off", Screen("Game"));
        Assert.Contains("unknown command: answer 5", Do("wait 1", "play", "wait 1", "answer 5"));
        Assert.Equal("on", Screen("Game"));
    }

    [Fact]
    public void TheBestScoreIsKeptAcrossStartsAndOnlyABetterOneReplacesIt()
    {
        Do("wait 1", "play", "wait 1");
        // A right answer 1 s in stores 1900. Play from the result screen, then 5 s, leaves 15 and
        // scores 1500, which is lower and does not replace it. A new Scene reads 1900 back from
        // the prefs file.
        Do("answer " + Right(), "wait 1", "play", "wait 5");
        Do("answer " + Right());
        Assert.Equal("SCORE : 1500", Screen("Score text"));
        Assert.Equal("RECORD : 1900", new Scene().Screen()["Record text"]);
    }
}
