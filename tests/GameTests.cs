/*
 * Drives whole games through the console player's commands via Session and checks what the scripts
 * leave behind: figures found as Game_AngelCtrl components among the live objects, the sprite
 * names of chips under a CharParent object, the static Game_FinishJudge.score, and the sound and
 * scene lines that get printed. Play is the shared start; it stops on the first frame that has
 * figures, so each test counts its frames from there. Some tests set score directly before a tap
 * so they reach a threshold without playing up to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>From the title into a mode, through the fade-in and the countdown to the first figures.</summary>
    internal static Session Play(string button)
    {
        Session s = Session.Enter(button);
        // For 278 frames after the mode's button, the fade and countdown run with no figures; the
        // 279th frame brings the first ones, so changing either timing breaks this.
        s.Run("wait 278");
        Assert.Empty(Figures());
        s.Run("wait 1");
        return s;
    }

    internal static Game_AngelCtrl[] Figures()
    {
        return Engine.objects.Select(o => o.GetComponent<Game_AngelCtrl>()).Where(a => a != null).ToArray();
    }

    internal static string Tap(Session s, bool right)
    {
        // Picks the first figure, in creation order, whose GetAngelF matches and whose GetHap is
        // 0, and returns the lines the click printed.
        return s.Click(Figures().First(a => a.GetAngelF() == right && a.GetHap() == 0).gameObject);
    }

    internal static string Chips(string name)
    {
        // Returns the children of the named label in creation order; a chip with no sprite adds an
        // empty entry.
        return string.Join(",", Engine.objects.Where(o => o.transform.parent?.gameObject.name == name)
            .Select(o => o.GetComponent<SpriteRenderer>().sprite?.name));
    }

    [Fact]
    public void GameIPlaysFromTheTitleToItsSubmission()
    {
        Session s = Play("Button_GameI");
        Assert.EndsWith("scene game\nse 0\nse 0\nse 0\nse 1\nbgm 1\n", s.Printed);
        Assert.Equal(2, Figures().Length);
        Assert.Single(Figures(), a => a.GetAngelF());
        Assert.Equal(new[] { -0.16f, 0.16f }, Figures().Select(a => a.transform.position.x));
        Assert.Equal("se 3\n", Tap(s, true));
        Assert.Equal("font_16,font_16,font_18", Chips("CharParent_Score"));
        s.Run("wait 89");
        Assert.Equal(2, Figures().Length);
        // The row stays for 89 frames after the tap and is replaced on the 90th.
        s.Run("wait 1");
        Assert.Equal(2, Figures().Count(a => a.GetHap() == 0));
        Assert.Equal("se 4\n", Tap(s, false));
        // The right tap left 2, and the wrong tap halves that to 1.
        Assert.Equal(1, Game_FinishJudge.score);
        Assert.Contains("bgm 4", s.Run("wait 90"));
        Assert.Equal("font_39,font_33,font_45,font_37,font_0,font_47,font_54,font_37,font_50", Chips("CharParent_CountD"));
        Assert.Contains("scene submiti", s.Run("wait 360"));
    }

    [Fact]
    public void GameIIPlaysFromTheTitleToItsSubmission()
    {
        Session s = Play("Button_GameII");
        Assert.EndsWith("se 1\nbgm 2\n", s.Printed);
        Assert.Equal(28, Figures().Length);
        Assert.Single(Figures(), a => !a.GetAngelF());
        Assert.Equal(-0.96f, Figures()[0].transform.position.x, 4);
        Assert.Equal(1.32f, Figures()[27].transform.position.y, 2);
        Tap(s, true);
        s.Run("wait 30");
        Tap(s, true);
        s.Run("wait 30");
        Assert.Equal(4, Game_FinishJudge.score);
        // Button_OK ends a GameII round early: se 2 and bgm 4 print at once, and submitii loads
        // 360 frames later with the score unchanged.
        Assert.Equal("se 2\nbgm 4\n", s.Click("Button_OK"));
        Assert.Equal(12, Chips("CharParent_CountD").Split(',').Length);
        Assert.Contains("scene submitii", s.Run("wait 360"));
        Assert.Equal(4, Game_FinishJudge.score);
    }

    [Fact]
    public void GameIRowGrowsWithTheScoreUpToSevenAndHalvesOnAWrongTap()
    {
        Session s = Play("Button_GameI");
        // 38 plus 2 for the right tap makes 40, which gives a row of four figures 0.32 apart; 148
        // plus 2 makes 150, which gives seven, and the wrong tap halves 150 to 75.
        Game_FinishJudge.score = 38;
        Tap(s, true);
        s.Run("wait 90");
        Assert.Equal(new[] { -0.48f, -0.16f, 0.16f, 0.48f }, Figures().Select(a => (float)System.Math.Round(a.transform.position.x, 2)));
        Game_FinishJudge.score = 148;
        Tap(s, true);
        s.Run("wait 90");
        Assert.Equal(7, Figures().Length);
        Assert.Single(Figures(), a => a.GetAngelF());
        Tap(s, false);
        Assert.Equal(75, Game_FinishJudge.score);
    }

    [Fact]
    public void OnlyThe15thEscapeTintsTheWrongFiguresAndEmptyGroundDoesNothing()
    {
        Session s = Play("Button_GameI");
        // Escape presses 1 to 14 print nothing; the 15th plays se 1 and tints only the wrong
        // figures, and a 16th does nothing more.
        for (int i = 0; i < 14; i++) Assert.Equal("", s.Run("key Escape"));
        Assert.All(Figures(), a => Assert.Equal(1.0f, a.GetComponent<SpriteRenderer>().color.r));
        Assert.Equal("se 1\n", s.Run("key Escape"));
        Assert.Equal("", s.Run("key Escape"));
        Assert.All(Figures(), a => Assert.Equal(a.GetAngelF() ? 1.0f : 0.9375f, a.GetComponent<SpriteRenderer>().color.r));
        // No collider holds (1.5, -2) in the game scene, so the click prints nothing.
        Assert.Equal("", s.Run("click 1.5 -2"));
        Assert.Equal(0, Game_FinishJudge.score);
    }

    [Fact]
    public void GameIIClearsAt54AndBringsANewGrid()
    {
        Session s = Play("Button_GameII");
        // 52 plus 2 makes 54, which clears the grid: 27 figures get a happy count and one gets a
        // sad one.
        Game_FinishJudge.score = 52;
        Game_AngelCtrl tapped = Figures().First(a => a.GetAngelF());
        s.Click(tapped.gameObject);
        Assert.Equal(27, Figures().Count(a => a.GetHap() > 0));
        Assert.Equal(1, Figures().Count(a => a.GetSad() > 0));
        Assert.Equal("bgm 3\n", s.Run("wait 30"));
        Assert.Equal("font_35,font_44,font_37,font_33,font_50,font_1", Chips("CharParent_CountD"));
        // The next grid of 28 figures arrives 360 frames later, with bgm 2.
        Assert.Equal("bgm 2\n", s.Run("wait 360"));
        Assert.Equal(28, Figures().Length);
        Assert.All(Figures(), a => Assert.Equal(0, a.GetHap()));
    }

    [Fact]
    public void AWrongTapDecidesTheOthersButNotTheTappedFigure()
    {
        Session s = Play("Button_GameI");
        Game_AngelCtrl wrong = Figures().First(a => !a.GetAngelF());
        Tap(s, false);
        s.Run("wait 30");
        // The tapped wrong figure stays at sad 0, while the right one's sad count is set within 30
        // frames.
        Assert.Equal(0, wrong.GetSad());
        Assert.NotEqual(0, Figures().First(a => a.GetAngelF()).GetSad());
    }
}
