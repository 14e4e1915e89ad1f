/*
 * Drives the manual and sound test scenes through a Session and checks the printed sound and scene
 * lines and the sprite names on each CharParent label. Each test enters its scene from the title,
 * so the printed output starts with the title's own lines.
 */
using Xunit;

public class ScreenTests
{
    [Fact]
    public void TheManualKeepsTheTitleMusicAndATapLeadsBack()
    {
        Session s = Session.Enter("Button_Manual");
        // The title's bgm 0 comes before the tap's se 1, and no bgm line follows the scene change,
        // so the manual keeps that music.
        Assert.EndsWith("bgm 0\nse 1\nscene manual\n", s.Printed);
        Assert.Equal("font_41", GameTests.Chips("CharParent_GameINC"));
        Assert.Equal("font_41,font_41", GameTests.Chips("CharParent_GameIINC"));
        Assert.Equal("se 2\n", s.Run("click 0 0"));
        Assert.Equal("scene title\n", s.Run("wait 46"));
    }

    [Fact]
    public void TheSoundTestPlaysATrackAndTheOkButtonLeadsBackToTheTitleMusic()
    {
        Session s = Session.Enter("Button_STest");
        // Entering the sound test stops the music on both sides of the scene change.
        Assert.EndsWith("bgm stop\nscene stest\nbgm stop\n", s.Printed);
        Assert.Equal("font_51,font_47,font_53,font_46,font_36,font_0,font_52,font_37,font_51,font_52",
            GameTests.Chips("CharParent_STestNC"));
        Assert.Equal("font_16,font_16", GameTests.Chips("CharParent_BGMTrack"));
        s.Click("Button_BNext");
        s.Click("Button_BNext");
        // Two steps forward change only the second of the track number's two chips.
        Assert.Equal("font_16,font_18", GameTests.Chips("CharParent_BGMTrack"));
        Assert.Equal("bgm 1\n", s.Click("Button_BPlay"));
        Assert.Equal("se 0\n", s.Click("Button_SPlay"));
        Assert.Equal("se 2\n", s.Click("Button_OK"));
        Assert.Equal("bgm stop\nscene title\nbgm 0\n", s.Run("wait 105"));
    }

    [Fact]
    public void TheSoundTestNumbersWrapBothWaysAndTrackZeroStopsTheMusic()
    {
        Session s = Session.Enter("Button_STest");
        s.Click("Button_BPrev");
        // Stepping back from the first track wraps to the last one, which plays bgm 4. Stepping
        // forward again wraps to the first one, which stops the music.
        Assert.Equal("font_16,font_21", GameTests.Chips("CharParent_BGMTrack"));
        Assert.Equal("bgm 4\n", s.Click("Button_BPlay"));
        s.Click("Button_BNext");
        Assert.Equal("font_16,font_16", GameTests.Chips("CharParent_BGMTrack"));
        Assert.Equal("bgm stop\n", s.Click("Button_BPlay"));
        s.Click("Button_SPrev");
        Assert.Equal("font_16,font_20", GameTests.Chips("CharParent_SETrack"));
        Assert.Equal("se 4\n", s.Click("Button_SPlay"));
        s.Click("Button_SNext");
        Assert.Equal("font_16,font_16", GameTests.Chips("CharParent_SETrack"));
    }
}
