/*
 * Checks the screens between chapters (the story, the loading screen, the result screen and the
 * game-over monitor) and the two PlayerPrefs save components, gamesaver and winsave. Timed screens
 * are checked just before and just after the moment they load their next level or switch a
 * texture. Save checks set PlayerPrefs keys, run one frame and read the keys back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The flow between levels and the checkpoint.
public class FlowTests : SceneTest
{
    [Fact]
    public void Story_tells_its_lines_and_loads_loading_at_28_5_seconds()
    {
        var story = Wired<storytell>();
        // The first line shows on the first frame without sound. By 5.5 s the second line shows,
        // the sound is on and fadein is set.
        Engine.Frame();
        Assert.Equal("Yesterday, I took something I shouldn't take...", Shown(story.showtext));
        Assert.False(story.Bsound.activeSelf);
        Engine.Run(5.5f);
        Assert.Equal("When I was on my way home from school", Shown(story.showtext));
        Assert.True(story.Bsound.activeSelf);
        Assert.True(Bool(story.screenimg, "fadein"));
        // The next level loads between 28.4 and 28.6 s.
        Engine.Run(22.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void Skipping_the_story_hides_the_button_and_loads_within_2_5_seconds()
    {
        var story = Wired<storytell>();
        Engine.Frame();
        // skip hides the button at once, and loading follows within 2.52 s.
        story.skip();
        Assert.False(story.skipbtn.activeSelf);
        Engine.Run(2.52f);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(3, 2, "ch3")]
    [InlineData(2, 1, "ch2")]
    public void Loading_screen_shows_the_chapter_memory_and_holds_the_chapter_until_8_seconds(int level, int memory, string chapter)
    {
        // gamelvl picks the memory one below it: 3 gives memories[2] and ch3, and 2 gives
        // memories[1] and ch2.
        PlayerPrefs.SetInt("gamelvl", level);
        var loading = Wired<missioncontrol>();
        var font = Add<loadfont>().GetComponent<Text>();
        var img = loading.GetComponent<Image>();
        img.color = new Color(1, 1, 1, 0);
        Engine.Frame();
        Assert.Same(loading.memories[memory], img.sprite);
        // The dots grow one at a time: one on the first frame, two by 0.6 s and three by 1.1 s.
        Assert.Equal("Loading.", font.text);
        Engine.Run(0.6f);
        Assert.Equal("Loading..", font.text);
        Engine.Run(0.5f);
        Assert.Equal("Loading...", font.text);
        // Alpha starts at 0 and passes 2 by 3.9 s, since Color does not clamp. It is lower again
        // by 7.8 s, and the chapter loads by 8 s.
        Engine.Run(2.8f);
        float faded = img.color.a;
        Assert.True(faded > 2f);
        Engine.Run(3.9f);
        Assert.True(img.color.a < faded);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(chapter, Application.loadedLevelName);
    }

    [Fact]
    public void Result_screen_fades_its_text_in_and_loads_mainpage_after_4_seconds()
    {
        var result = Wired<resultcontrol>();
        var text = result.showtext.GetComponent<Text>();
        text.color = new Color(1, 1, 1, 0);
        // Alpha passes 1.2 by 3.9 s, and mainpage loads between 3.9 and 4.1 s.
        Engine.Run(3.9f);
        Assert.True(text.color.a > 1.2f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Fact]
    public void Game_over_monitor_shows_its_texture_for_5_seconds_then_resets_the_pref()
    {
        PlayerPrefs.SetInt("gameover", 1);
        var monitor = Wired<openingmonitor>();
        var mat = monitor.GetComponent<Renderer>().material;
        // gameover 1 shows mobilescreen[1] for 5 s. By 5.1 s the pref is reset to 0 and the
        // texture is back to mobilescreen[0].
        Engine.Run(4.9f);
        Assert.Same(monitor.mobilescreen[1], mat.GetTexture("_MainTex"));
        Assert.Equal(1, Pref("gameover"));
        Engine.Run(0.2f);
        Assert.Equal(0, Pref("gameover"));
        Assert.Same(monitor.mobilescreen[0], mat.GetTexture("_MainTex"));
    }

    [Fact]
    public void Checkpoint_copies_the_save_with_ad_awards_and_writes_the_start_back_on_a_loss()
    {
        PlayerPrefs.SetInt("whiteballnum", 2);
        PlayerPrefs.SetInt("awawhiteballnum", 5);
        PlayerPrefs.SetInt("studyprogress", 40);
        PlayerPrefs.SetInt("coin", 7);
        var saver = Add<gamesaver>();
        // On the first frame Gwhiteballnum is 2 plus the 5 awarded, giving 7; the award is cleared
        // and Gcoin copies coin's 7.
        Engine.Frame();
        Assert.Equal(7, Pref("Gwhiteballnum"));
        Assert.Equal(7, Pref("Gcoin"));
        Assert.Equal(0, Pref("awawhiteballnum"));

        PlayerPrefs.SetInt("studyprogress", 55);
        PlayerPrefs.SetInt("whiteballnum", 9);
        // islose writes back the checkpoint's studyprogress 40 and whiteballnum 2 over the later
        // 55 and 9, then clears islose.
        saver.islose = true;
        Engine.Frame();
        Assert.Equal(40, Pref("studyprogress"));
        Assert.Equal(2, Pref("whiteballnum"));
        Assert.False(saver.islose);

        PlayerPrefs.SetInt("awaredballnum", 5);
        // A win clears the red ball award to 0.
        saver.iswin = true;
        Engine.Frame();
        Assert.Equal(0, Pref("awaredballnum"));
    }

    [Fact]
    public void Winsave_restores_the_main_copies_until_a_win_then_keeps_the_new_values()
    {
        PlayerPrefs.SetInt("mainhitpointlvl", 3);
        PlayerPrefs.SetInt("maincoin", 4);
        var save = Add<winsave>();
        // On the first frame the main copies are written back: hitpointlvl 3 and coin 4.
        Engine.Frame();
        Assert.Equal(3, Pref("hitpointlvl"));
        Assert.Equal(4, Pref("coin"));

        save.iswin = true;
        PlayerPrefs.SetInt("powerlvl", 2);
        PlayerPrefs.SetInt("coin", 12);
        // After iswin, the new powerlvl 2 and coin 12 are copied into the main keys.
        Engine.Frame();
        Assert.Equal(2, Pref("mainpowerlvl"));
        Assert.Equal(12, Pref("maincoin"));
    }
}
