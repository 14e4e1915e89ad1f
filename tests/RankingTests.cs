using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests
{
    /// <summary>A name sent from a submission scene loaded with that score.</summary>
    private static void Submit(Session s, string scene, string name, int score)
    {
        Game_FinishJudge.score = score;
        s.Run("scene " + scene, "type NameSpace " + name, "press Send");
    }

    [Fact]
    public void AScoreIsSubmittedOnceAfterAGameAndTheOkButtonLeadsToTheTitle()
    {
        Session s = GameTests.Play("Button_GameI");
        GameTests.Tap(s, true);
        s.Run("wait 90");
        s.Click("Button_OK");
        Assert.EndsWith("scene submiti\nbgm stop\n", s.Run("wait 360"));
        Assert.Equal("font_51,font_35,font_47,font_50,font_37,font_0,font_51,font_53,font_34,font_45,font_41,font_52",
            GameTests.Chips("CharParent_SScoreNC"));
        // The score shows with three digits, so 2 becomes 002.
        Assert.Equal("あなたのスコア : 002", Session.Get<Text>("YourScore").text);
        Assert.Equal("GameI_Ranking", QuickRanking.Instance.rankingClassName);
        // Pressing Send twice stores the name only once.
        s.Run("type NameSpace AYA", "press Send", "press Send");
        Assert.Equal(new[] { ("AYA", 2) }, QuickRanking.boards["GameI_Ranking"]);
        s.Click("Button_OK");
        s.Run("wait 1");
        // One frame after OK, the button is dimmed to red 0.5; title loads 104 frames later, with
        // bgm 0.
        Assert.Equal(0.5f, Session.Get<SpriteRenderer>("Button_OK").color.r);
        Assert.EndsWith("bgm stop\nscene title\nbgm 0\n", s.Run("wait 104"));
    }

    [Fact]
    public void TheRankingListsEachBoardsTop10BestFirstAndATapLeadsBackToTheTitle()
    {
        Session s = Session.Enter("Button_Ranking");
        // Scores of i * 7 % 12 for i = 1 to 11 are 7, 2, 9, 4, 11, 6, 1, 8, 3, 10, 5, all
        // different, so the top 10 runs from P5 with 11 down to P2 with 2 and drops P7 with 1.
        for (int i = 1; i <= 11; i++) Submit(s, "submitii", "P" + i, i * 7 % 12);
        Submit(s, "submiti", "AYA", 10);
        Submit(s, "submiti", "BEN", 30);
        s.Click("Button_OK");
        Assert.EndsWith("scene title\nbgm 0\n", s.Run("wait 105"));
        s.Click("Button_Ranking");
        s.Run("wait 105", "wait 150");
        Assert.Equal("font_41", GameTests.Chips("CharParent_GameINC"));
        Assert.Equal("1. BEN 30\n2. AYA 10", Session.Get<Text>("GameI_Ranking").text);
        // GameII's board is still empty here; it fills in the frame that the next click runs.
        Assert.Equal("", Session.Get<Text>("GameII_Ranking").text);
        // The last step of the fetch sequence: a tap counts for nothing yet.
        Assert.Equal("", s.Run("click 0 0"));
        string[] lines = Session.Get<Text>("GameII_Ranking").text.Split('\n');
        Assert.Equal(10, lines.Length);
        Assert.Equal("1. P5 11", lines[0]);
        Assert.Equal("10. P2 2", lines[9]);
        // One frame later the tap counts: se 2 plays, and title loads 46 frames after that.
        Assert.Equal("se 2\n", s.Run("wait 1", "click 0 0"));
        Assert.Equal("scene title\n", s.Run("wait 46"));
    }

    [Fact]
    public void OnASlowConnectionEachBoardShowsItsOwnReply()
    {
        Session s = Session.Enter("Button_Ranking");
        Submit(s, "submiti", "AYA", 10);
        Submit(s, "submitii", "BEN", 20);
        s.Click("Button_OK");
        s.Run("wait 105");
        // Each reply lands 40 frames after its fetch, past the 30 frames between the steps.
        QuickRanking.latency = 40;
        s.Click("Button_Ranking");
        s.Run("wait 105", "wait 250");
        Assert.Equal("1. AYA 10", Session.Get<Text>("GameI_Ranking").text);
        Assert.Equal("1. BEN 20", Session.Get<Text>("GameII_Ranking").text);
    }

    [Fact]
    public void TheSampleScoreboardShowsTheLastRankingAndThePlayerCount()
    {
        Session s = Session.Enter("Button_Ranking");
        Submit(s, "submitii", "AYA", 8);
        Submit(s, "submitii", "BEN", 12);
        // The scoreboard reads the last ranking fetched before it loads, and the count of entries
        // on the GameII board.
        s.Run("scene submitii", "scene scoreboard");
        Assert.Equal("1. BEN 12\n2. AYA 8", Session.Get<Text>("ScoreBoardText").text);
        Assert.Equal("Total Player Count: 2", Session.Get<Text>("PlayerCounter").text);
        // Build knows no SampleGame scene, so only the scene line prints.
        Assert.Equal("scene SampleGame\n", s.Run("press BackButton"));
    }
}
