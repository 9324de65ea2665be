/*
 * Builds the game's scene the way the inspector would, runs it, and turns each typed line into a
 * click or a clock step. The constructor creates every GameObject, which registers itself with
 * Host. It sets every controller field and maps each command word to a handler. Only then does it
 * call Host.Load, so Awake and Start see a fully wired scene. Command routes one line and then
 * calls Show. Show prints only the entries of Screen that differ from the last snapshot it kept.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game's scene: builds its objects with their fields set as the inspector
/// would, loads it, and sends each typed click to the handlers that its button names.
/// </summary>
public class Scene
{
    /// <summary>
    /// Keyed by the exact command text, such as "answer 3" or "popup-x"; Command looks up the whole
    /// line, so an extra word makes the command unknown.
    /// </summary>
    private readonly Dictionary<string, Action> m_buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Command ignores every click while this object is inactive.
    /// </summary>
    private readonly GameObject m_eventSystem;
    /// <summary>
    /// The last snapshot printed; it starts empty, so the first Show prints every entry.
    /// </summary>
    private Dictionary<string, string> m_screen = new Dictionary<string, string>();

    public Scene()
    {
        // Must run before any GameObject is made, because each one adds itself to Host.objects.
        // Without it, a second Scene would keep the old objects and pending timers.
        Host.Clear();
        m_eventSystem = new GameObject("EventSystem");

        // The tests find the DataController through this object's name, "Managers".
        GameObject managers = new GameObject("Managers");
        GameController game = managers.AddComponent<GameController>();
        UIController ui = managers.AddComponent<UIController>();
        DataController data = managers.AddComponent<DataController>();
        AdInterstitialController ads = managers.AddComponent<AdInterstitialController>();
        FinishLevel finish = managers.AddComponent<FinishLevel>();
        OnRateClick rate = managers.AddComponent<OnRateClick>();
        OnMoreGamesClick more = managers.AddComponent<OnMoreGamesClick>();

        GameObject menu = Panel("Menu");
        game.m_logoText = Add<Text>("Logo", menu);
        ui.m_recordText = Add<Text>("Record", menu);
        PlayButtonAnimation play = Add<Animation>("PlayButton", menu).gameObject.AddComponent<PlayButtonAnimation>();

        GameObject background = Panel("Background");
        GameObject gamePanel = Panel("Game");
        game.m_question = Add<Text>("Question", gamePanel);
        game.m_answers = new Text[4];
        for (int n = 1; n <= 4; n++)
        {
            // A per-iteration copy; the lambdas would otherwise share n, which is 5 once the loop
            // ends, and every button would send 5.
            int pressed = n;
            // Each AnswerN text sits under its ButtonN image, so the screen shows both "AnswerN
            // text" and "ButtonN sprite".
            game.m_answers[n - 1] = Add<Text>("Answer" + n, Add<Image>("Button" + n, gamePanel).gameObject);
            m_buttons["answer " + n] = () => game.OnAnswerClick(pressed);
        }
        game.m_timerText = Add<Text>("Timer", gamePanel);
        game.m_inGameScore = Add<Text>("GameScore", gamePanel);

        GameObject result = Panel("Result");
        game.m_resultImage = Add<Image>("ResultImage", result);
        game.m_resultText = Add<Text>("ResultText", result);
        game.m_scoreText = Add<Text>("Score", result);

        GameObject popUp = Panel("PopUp");
        DisableThis popUpX = Add<DisableThis>("PopUpX", popUp);

        game.m_interController = ads;
        game.m_uiController = ui;
        game.m_dataController = data;
        // These sprites carry only a name, which is what Screen prints for an Image.
        game.m_pressed = new Sprite { name = "pressed" };
        game.m_pressedGood = new Sprite { name = "pressedGood" };
        game.m_pressedBad = new Sprite { name = "pressedBad" };
        game.m_resultSprites = new[] { new Sprite { name = "correct" }, new Sprite { name = "wrong" }, new Sprite { name = "time up" } };

        ui.m_gameController = game;
        ui.m_eventSystem = m_eventSystem;
        ui.m_popUp = popUp;
        ui.m_mainMenu = menu;
        ui.m_background = background;
        // Each animated panel gets its Animation on the panel itself, so its last clip shows as
        // "Background clip", "Game clip" or "Result clip".
        ui.m_backgroundAnimation = background.AddComponent<Animation>();
        ui.m_game = gamePanel;
        ui.m_gameAnimation = gamePanel.AddComponent<Animation>();
        ui.m_result = result;
        ui.m_resultAnimation = result.AddComponent<Animation>();
        finish.m_uiController = ui;
        finish.m_gameController = game;
        rate.m_gameController = game;

        m_buttons["play"] = () =>
        {
            // Press, release and click animation run in that order, so PlayButton's clips read
            // ButtonDown, ButtonUp, default; no pointer data is passed.
            play.OnPointerDown(null);
            play.OnPointerUp(null);
            play.PlayAnimation();
            ui.UIBackground(true);
            ui.UIGame(true);
            game.OnPlayButton();
        };
        m_buttons["next"] = finish.OnWin;
        m_buttons["back"] = finish.OnLose;
        m_buttons["rate"] = rate.OnRateButtonClick;
        m_buttons["more"] = more.OnMoreGamesButtonClick;
        m_buttons["popup"] = () => ui.UIPopUp(true);
        m_buttons["popup-more"] = ui.OnPopUp;
        m_buttons["popup-close"] = () => ui.UIPopUp(false);
        m_buttons["popup-x"] = popUpX.DisableObjectParent;
        // The popup object gets its own DisableThis here, separate from the one on its child
        // PopUpX.
        m_buttons["popup-backdrop"] = popUp.AddComponent<DisableThis>().DisableObject;

        // Comes last so Awake and Start find every field set; Load also runs whatever is due at
        // time 0 before the first Show.
        Host.Load();
        Show();
    }

    /// <summary>
    /// Runs one typed command, then prints what changed on screen.
    /// </summary>
    public void Command(string line)
    {
        string[] words = line.Split(' ');
        try
        {
            // "wait" and "internet" are checked before the button table and the input gate, so
            // they work while input is off. The invariant culture makes "0.5" parse on any locale.
            // A bad number throws and is reported below.
            if (words.Length == 2 && words[0] == "wait") Host.Advance(double.Parse(words[1], CultureInfo.InvariantCulture));
            else if (line == "internet") Console.WriteLine("internet: " + CheckInternetConnection.InternetStatus());
            else if (!m_buttons.ContainsKey(line)) Console.WriteLine("unknown command: " + line);
            else if (!m_eventSystem.activeSelf) Console.WriteLine("input is off: click ignored");
            else m_buttons[line]();
        }
        catch (Exception e)
        {
            // A throwing handler is reported instead of ending the input loop, and Show still runs
            // afterwards.
            Console.WriteLine("error: " + e.Message);
        }
        Show();
    }

    /// <summary>
    /// Whether each panel is on, and the text, sprite or last clip that each object shows.
    /// </summary>
    public Dictionary<string, string> Screen()
    {
        Dictionary<string, string> screen = new Dictionary<string, string>();
        foreach (GameObject o in Host.objects)
        {
            // Only top-level objects report on or off; a child's own active flag is never shown.
            if (o.transform.parent == null) screen[o.name] = o.activeSelf ? "on" : "off";
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Animation animation = o.GetComponent<Animation>();
            if (text != null) screen[o.name + " text"] = text.text;
            // An Image without a sprite, or an Animation that has played nothing, shows null.
            // Objects with the same name overwrite each other's keys, and the later object wins.
            if (image != null) screen[o.name + " sprite"] = image.sprite?.name;
            if (animation != null) screen[o.name + " clip"] = animation.played.LastOrDefault();
        }
        return screen;
    }

    private void Show()
    {
        Dictionary<string, string> screen = Screen();
        foreach (KeyValuePair<string, string> item in screen)
        {
            // Prints keys that are new or whose value changed. A key that disappears is not
            // printed.
            if (!m_screen.TryGetValue(item.Key, out string before) || before != item.Value) Console.WriteLine(item.Key + ": " + item.Value);
        }
        m_screen = screen;
    }

    private static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    private static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        // The parent link keeps the child out of Screen's on/off list and lets
        // GetComponentInParent walk up to the panel.
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }
}
