/*
 * Runs a console copy of the Unity player: each line read from standard input becomes one command,
 * and the Engine advances frame by frame only when a command asks for it. The constructor resets
 * the engine with Build as its scene builder, stores 128 font sprites and two prefabs in
 * Resources, then loads logo, so every later command acts on a scene that is already built. Run
 * turns a command into Input values, a UI call or a scene load; click, key and press each end with
 * exactly one Engine.Frame, so the scripts see the input before the engine clears it. Make, Tap,
 * Label and Art give each object its position and placeholder sprites, whose names are what show
 * prints.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.FormattableString;

/// <summary>
/// Does the Unity player's part: makes the prefabs and the placeholder art, builds each scene's
/// objects when that scene loads, runs frames and takes one command a line.
/// </summary>
public class Player
{
    public static void Main()
    {
        Player player = new Player();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                player.Run(line);
            }
            catch (Exception e)
            {
                // Scripts are called through reflection, so an exception they throw arrives
                // wrapped and the inner message is printed. Missing arguments, bad numbers and
                // unknown key names also end here, and the loop goes on with the next line.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>Starts an empty engine at the first scene, logo.</summary>
    public Player()
    {
        // Reset clears any earlier objects and resources, so it has to come before the fonts and
        // prefabs are stored.
        Engine.Reset(Build);
        // A font sprite for each character of CharParent's table.
        for (int i = 0; i < 128; i++)
        {
            // For example, i = 65 stores a sprite named font_65 under Images/font_65.
            Engine.resources["Images/font_" + i] = Art("font_" + i);
        }
        GameObject chip = new GameObject("CharChip");
        chip.AddComponent<SpriteRenderer>();
        chip.AddComponent<CharChip>();
        // AddPrefab takes the template out of the live list, so its CharChip is never started or
        // updated; it lives only in Resources under this path.
        Engine.AddPrefab("Prefabs/CharChip", chip);
        GameObject angel = new GameObject("Angel");
        angel.AddComponent<SpriteRenderer>();
        // This box is 0.3 wide and 0.4 tall around the figure's centre, and it is what
        // Physics2D.OverlapPoint tests a click against.
        angel.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.4f);
        angel.AddComponent<Game_AngelCtrl>();
        Engine.AddPrefab("Prefabs/Angel", angel);
        // This loads at once rather than at a frame's end, so the logo objects are built and
        // started before the first command is read.
        Engine.LoadScene("logo");
    }

    public void Run(string line)
    {
        // A line splits into at most three parts, and the third keeps the rest of the line: "type
        // NameSpace A B" gives w[2] = "A B". A blank line gives no parts and falls through to the
        // usage text.
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length > 0 ? w[0] : "")
        {
            case "wait":
                // A value of 0 or a negative N runs no frames, and a non-number throws.
                for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                break;
            case "click":
                // The engine clears mouseDown and keyDown at the end of the frame, so exactly one
                // frame of Update calls sees the click.
                Input.mouseDown = true;
                Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                Engine.Frame();
                break;
            case "key":
                // Parsing is case-sensitive, and only names that KeyCode defines will parse.
                Input.keyDown = Enum.Parse<KeyCode>(w[1]);
                Engine.Frame();
                break;
            case "type":
                // This sets the text without running a frame; with no third part, the text is
                // cleared.
                GameObject.Find(w[1]).GetComponent<InputField>().text = w.Length > 2 ? w[2] : "";
                break;
            case "press":
                // The wired handler is called directly, with no hit test on position, and one
                // frame then runs so that effects such as a requested scene load take place.
                GameObject.Find(w[1]).GetComponent<Button>().onClick();
                Engine.Frame();
                break;
            case "scene":
                // The scene loads at once, outside any frame: objects that are not kept go before
                // the new scene is built.
                Engine.LoadScene(w[1]);
                break;
            case "show":
                foreach (GameObject o in Engine.objects) Console.WriteLine(Describe(o));
                break;
            default:
                Console.WriteLine("commands: wait N, click X Y, key NAME, type NAME TEXT, press NAME, scene NAME, show");
                break;
        }
    }

    /// <summary>The objects of each scene that the scripts find, by name, with their components.</summary>
    private void Build(string scene)
    {
        // The game's own scenes are covered by a fade; the ranking asset's sample and unknown scenes
        // are not.
        if ("logo title game submiti submitii ranking manual stest".Split(' ').Contains(scene))
        {
            GameObject fade = Make("Fade", 0, 0);
            // The cover is black at full alpha, because Color defaults a to 1; FadeChange then
            // rewrites the alpha every frame.
            fade.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0);
            fade.AddComponent<FadeChange>();
        }
        switch (scene)
        {
            case "logo":
                // This is the only scene that builds QuickRanking; later scenes reach it through
                // QuickRanking.Instance.
                Make("QuickRanking", 0, 0).AddComponent<QuickRanking>().rankingClassName = "GameI_Ranking";
                Make("RogoTimer", 0, 0).AddComponent<RogoTimer>();
                break;
            case "title":
                // A SoundManager kept from an earlier scene carries the title music on.
                if (GameObject.Find("SoundManager") == null)
                {
                    SoundManager sound = Make("SoundManager", 0, 0).AddComponent<SoundManager>();
                    sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
                    sound.seSource = sound.gameObject.AddComponent<AudioSource>();
                    for (int i = 0; i < 5; i++)
                    {
                        // Clips are named 0 to 4, so AudioSource prints each track by its index:
                        // playing bgmtrack[1] shows as "bgm 1".
                        sound.bgmtrack[i] = new AudioClip { name = i.ToString() };
                        sound.setrack[i] = new AudioClip { name = i.ToString() };
                    }
                }
                Make("Copyright", 0, -2.4f).AddComponent<Text>();
                Make("Title_ButtonCtrl", 0, 0).AddComponent<Title_ButtonCtrl>();
                // The title buttons are 1.6 by 0.4 and stand 0.5 apart, so their boxes (y 0.6 to
                // 1.0, 0.1 to 0.5, and so on) never overlap.
                Tap("Button_GameI", 0, 0.8f, 1.6f);
                Tap("Button_GameII", 0, 0.3f, 1.6f);
                Tap("Button_Ranking", 0, -0.2f, 1.6f);
                Tap("Button_Manual", 0, -0.7f, 1.6f);
                Tap("Button_STest", 0, -1.2f, 1.6f);
                GameObject privacy = Make("PrivacyLink", 1.4f, -2.0f);
                privacy.AddComponent<BoxCollider2D>().size = new Vector2(1.0f, 0.2f);
                privacy.AddComponent<Title_PrivacyLink>();
                break;
            case "game":
                // The figures stand at x -0.96 to 0.96, y 0 to 1.32; the OK button is clear of them.
                Game_FinishJudge judge = Make("backg", 0, 0).AddComponent<Game_FinishJudge>();
                judge.monaChr = Arts("mona_", 3);
                Make("AngelParent", 0, 0).AddComponent<Game_AngelBorn>().Chr = Arts("angel_", 8);
                Make("Mona_1", -1.6f, 1.8f).AddComponent<SpriteRenderer>().sprite = judge.monaChr[0];
                Label("CharParent_ScoreNC", -1.9f, 2.2f);
                Label("CharParent_Score", -1.4f, 2.2f);
                Label("CharParent_CountD", 0, 0);
                Tap("Button_OK", 0, -0.8f);
                break;
            case "submiti":
            case "submitii":
                Make("Submit_ButtonCtrl", 0, 0).AddComponent<Submit_ButtonCtrl>();
                Submit_NameSend nameSend = Make("Submit_NameSend", 0, 0).AddComponent<Submit_NameSend>();
                Label("CharParent_SScoreNC", -0.48f, 1.6f);
                Make("YourScore", -0.8f, 1.0f).AddComponent<Text>();
                Make("NameSpace", -0.8f, 0.4f).AddComponent<InputField>();
                // "press Send" reaches this scene's NSend, which takes what "type" put into
                // NameSpace.
                Make("Send", 0.8f, 0.4f).AddComponent<Button>().onClick = nameSend.NSend;
                Tap("Button_OK", 0, -0.8f);
                break;
            case "ranking":
                Make("GameI_Ranking", -1.2f, 1.6f).AddComponent<Text>();
                Make("GameII_Ranking", 0.4f, 1.6f).AddComponent<Text>();
                // ranking adds its two boards, then jumps to manual's case for the shared
                // controller and headings.
                goto case "manual";
            case "manual":
                Make("Ranking_ButtonCtrl", 0, 0).AddComponent<Ranking_ButtonCtrl>();
                Label("CharParent_GameINC", -1.2f, 2.0f);
                Label("CharParent_GameIINC", 0.4f, 2.0f);
                break;
            case "stest":
                Make("STest_ButtonCtrl", 0, 0).AddComponent<STest_ButtonCtrl>();
                Label("CharParent_STestNC", -0.4f, 2.2f);
                Label("CharParent_BGMNC", -1.6f, 1.2f);
                Label("CharParent_BGMTrack", -1.0f, 1.2f);
                Label("CharParent_SENC", -1.6f, 0.4f);
                Label("CharParent_SETrack", -1.0f, 0.4f);
                Tap("Button_BPrev", -0.2f, 1.2f);
                Tap("Button_BNext", 0.4f, 1.2f);
                Tap("Button_BPlay", 1.0f, 1.2f);
                Tap("Button_SPrev", -0.2f, 0.4f);
                Tap("Button_SNext", 0.4f, 0.4f);
                Tap("Button_SPlay", 1.0f, 0.4f);
                Tap("Button_OK", 0, -0.8f);
                break;
            case "scoreboard":
                // scoreboard gets no fade, and its Text fields are handed to the board as fields
                // rather than found by name.
                SampleScoreBoard board = Make("SampleScoreBoard", 0, 0).AddComponent<SampleScoreBoard>();
                board.scoreBoardText = Make("ScoreBoardText", 0, 1.0f).AddComponent<Text>();
                board.playerCounter = Make("PlayerCounter", 0, -1.0f).AddComponent<Text>();
                Make("BackButton", 0, -2.0f).AddComponent<Button>().onClick = board.BackToMainGame;
                break;
        }
    }

    private static GameObject Make(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>A tapped sprite: named and tagged alike, with a box collider.</summary>
    private static GameObject Tap(string tag, float x, float y, float width = 0.5f)
    {
        GameObject o = Make(tag, x, y);
        o.tag = tag;
        // The sprite has the same name as the tag, so show prints, for example, "Button_OK (0,
        // -0.8) sprite Button_OK colour (1, 1, 1, 1)".
        o.AddComponent<SpriteRenderer>().sprite = Art(tag);
        o.AddComponent<BoxCollider2D>().size = new Vector2(width, 0.4f);
        return o;
    }

    private static CharParent Label(string name, float x, float y)
    {
        return Make(name, x, y).AddComponent<CharParent>();
    }

    /// <summary>Placeholder art: a sprite with a name and nothing else.</summary>
    private static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    private static Sprite[] Arts(string prefix, int count)
    {
        // Arts("angel_", 8) gives angel_0 to angel_7, in that order.
        return Enumerable.Range(0, count).Select(i => Art(prefix + i)).ToArray();
    }

    private static float Number(string text)
    {
        // The invariant culture makes "1.5" parse as 1.5 under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static string Describe(GameObject o)
    {
        Vector3 p = o.transform.position;
        // Rounded first, so that a sum such as -0.4 + 0.4 shows as 0, not -0.
        string line = Invariant($"{o.name} ({Math.Round(p.x, 2) + 0.0:0.##}, {Math.Round(p.y, 2) + 0.0:0.##})");
        SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            Color c = sr.color;
            line += Invariant($" sprite {sr.sprite?.name ?? "none"} colour ({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})");
        }
        // Text takes precedence over InputField. An object with neither gets no text part, while
        // an empty text still prints as "".
        string text = o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text;
        if (text != null) line += " text \"" + text + "\"";
        return line;
    }
}
