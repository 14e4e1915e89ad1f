/*
 * Checks the title screen through a Session. The logo hands over at frame 240, each menu button
 * blinks, fades and loads its scene, and the privacy link opens only when tapped. CharParent lays
 * out one sprite chip per character. Results are read from scene names, component colours and
 * printed lines after counted frames.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests
{
    [Fact]
    public void LogoReachesTheTitleByFrame240()
    {
        Session s = new Session("wait 239");
        Assert.Equal("logo", SceneManager.GetActiveScene().name);
        Assert.Equal("scene title\nbgm 0\n", s.Run("wait 1"));
        // The year is read from the clock, so the label must always end with the current year.
        Assert.Equal("(C) Example Studio 2019-" + DateTime.Now.Year, Session.Get<UnityEngine.UI.Text>("Copyright").text);
    }

    [Theory]
    [InlineData("Button_GameI", "game", 0, false)]
    [InlineData("Button_GameII", "game", 1, false)]
    [InlineData("Button_Ranking", "ranking", -1, true)]
    [InlineData("Button_Manual", "manual", -1, true)]
    [InlineData("Button_STest", "stest", -1, false)]
    public void EachTitleButtonBlinksFadesAndLoadsItsScene(string button, string scene, int mode, bool musicGoesOn)
    {
        Session s = Session.AtTitle();
        // Resetting the mode first shows that only the two game buttons set it; the other scenes
        // leave it at -1.
        Game_FinishJudge.gamem = -1;
        SpriteRenderer buttonSR = Session.Get<SpriteRenderer>(button);
        Assert.Equal("se 1\n", s.Click(button));
        s.Run("wait 1");
        // The tapped button drops to half red one frame later and is back at full red five frames
        // after that.
        Assert.Equal(0.5f, buttonSR.color.r);
        s.Run("wait 5");
        Assert.Equal(1.0f, buttonSR.color.r);
        // A second tap while the first choice runs counts for nothing.
        Assert.Equal("", s.Click("Button_GameI"));
        s.Run("wait 93");
        // 99 frames after the tap the fade is fully opaque but the title is still active; the new
        // scene loads within five more frames.
        Assert.Equal(1.0f, Session.Get<SpriteRenderer>("Fade").color.a);
        Assert.Equal("title", SceneManager.GetActiveScene().name);
        string printed = s.Run("wait 5");
        Assert.Contains("scene " + scene, printed);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(mode, Game_FinishJudge.gamem);
        Assert.Equal(musicGoesOn, Session.Get<SoundManager>("SoundManager").bgmCheck());
    }

    [Fact]
    public void ThePrivacyLinkOpensThePolicyOnlyWhenTapped()
    {
        Session s = Session.AtTitle();
        // A tap at another point prints nothing.
        Assert.Equal("", s.Run("click 0 -1.8"));
        Assert.Equal("open https://studio.example/unity/privacy\n", s.Click("PrivacyLink"));
    }

    [Fact]
    public void CharParentShowsAFontSpritePerCharacterAndReusesItsChips()
    {
        Session.AtTitle();
        GameObject label = new GameObject("Label");
        label.transform.position = new Vector3(1, 1, 0);
        CharParent text = label.AddComponent<CharParent>();
        text.SetText("A~Z!", 0.5f, 0.25f, 1);
        Assert.Equal(4, label.transform.childCount);
        Assert.Equal("font_33", label.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        // A character outside the table gets no sprite.
        Assert.Null(label.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite);
        // The fourth chip sits 0.24 right of the label's x of 1, and its green matches the 0.25
        // passed in.
        Assert.Equal(1.24f, label.transform.GetChild(3).position.x, 4);
        Assert.Equal(0.25f, label.transform.GetChild(3).GetComponent<SpriteRenderer>().color.g);
        text.SetText("B", 1, 1, 1);
        // A shorter text keeps all four chips, and the third one still shows a sprite that the
        // one-character text did not set.
        Assert.Equal(4, label.transform.childCount);
        Assert.Equal("font_34", label.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("font_58", label.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite.name);
    }
}
