/*
 * Drives the Chapter 1 scripts through the Engine host one frame at a time and checks what the
 * player would see and what gets saved. Most tests build the scene with Chapter1 and switch off
 * the scripts they don't exercise, because Engine never calls Start or Update on a disabled
 * script. They then advance time with Engine.Run, which runs the seconds divided by the 0.02 s
 * step, rounded, as frames. Contacts, key presses and button taps go in through Engine's host
 * calls. A timing is checked by straddling it: a run just short of the moment, then a 0.2 s run
 * past it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Chapter 1, laid out as its scene would be (example/Chapter1Scene.cs, shared with the example).
public class Chapter1Tests : SceneTest
{
    /// <summary>
    /// Rebuilt by Chapter1. The properties below read through it, so they can only be used after
    /// Chapter1 has run in the same test.
    /// </summary>
    Chapter1Scene scene;
    GameObject player;
    CH1AI ai => scene.ai;
    brother bro => scene.bro;
    cameraControl cam => scene.cam;
    corridor cor => scene.cor;
    dinning din => scene.din;
    kitchen kit => scene.kit;
    flashlight1 dinfl => scene.dinfl;
    flashlight1 corfl => scene.corfl;
    mobilecontrol mobile => scene.mobile;
    phonetimenpower power => scene.power;
    studying study => scene.study;
    gamesaver saver => scene.saver;
    corridorlighting light => scene.light;
    corridorlightingM lightM => scene.lightM;

    /// <summary>
    /// Builds a fresh scene and keeps the object tagged Player, which the brother tests pair with
    /// the camera to stand for the player looking at him.
    /// </summary>
    void Chapter1()
    {
        scene = new Chapter1Scene();
        player = Tagged("Player");
    }

    static bool Shows(GameObject eye) => eye.GetComponent<SkinnedMeshRenderer>().enabled;

    // The host's part when a flash reaches a ghost.
    static void Flash(coldetect ghost, string tag = "flashlight1") => Engine.Trigger(ghost.gameObject, Tagged(tag));

    [Fact]
    public void The_night_narrates_opens_the_door_sends_ghosts_and_is_won_at_360_seconds_fading_from_clear()
    {
        Chapter1();
        // With these four scripts disabled, only the night's own timeline and the remaining
        // scripts get Start and Update calls.
        cor.enabled = din.enabled = kit.enabled = bro.enabled = false;
        // 6 s is 300 frames at 0.02 s.
        Engine.Run(6f);
        Assert.Equal("***SIGH***", Shown(ai.words));
        // The total is now 59.9 s, or 2995 frames, so the door must still be shut at the next
        // check.
        Engine.Run(53.9f);
        var door = ai.dshut.GetComponent<Animator>();
        Assert.False(door.GetBool("open"));
        int frames = 0;
        // The cap of 1100 frames stops a door that never opens from looping forever. The range
        // then requires it to open within 1 to 1000 frames, that is, by 20 s later.
        for (; !door.GetBool("open") && frames < 1100; frames++) Engine.Frame();
        Assert.InRange(frames, 1, 1000);
        while (ai.ghostpos == 0) Engine.Frame();
        // The placement number picks which flag must be set: 1 is the corridor, 2 the kitchen, and
        // any other value the dining room.
        Assert.True(ai.ghostpos == 1 ? ai.ghostcor : ai.ghostpos == 2 ? ai.ghostkitchen : ai.ghostdin);

        Engine.Run(360f - 120f);
        while (!ai.timeup) Engine.Frame();
        // One more frame after timeup lets the scripts react to it before the end-of-night state
        // is checked.
        Engine.Frame();
        Assert.False(ai.gameui.activeSelf);
        Assert.False(ai.corghost.activeSelf || ai.kitghost.activeSelf || ai.dinghost.activeSelf);
        // The study progress on screen and the saved one must agree, and the phone is saved at
        // full charge.
        Assert.Equal(study.studyprogress, Pref("studyprogress"));
        Assert.Equal(100, Pref("phonepower"));
        // 3.5 s later the phone screen and the closing message must be up, with the fade still
        // fully clear.
        Engine.Run(3.5f);
        Assert.True(mobile.screenon);
        Assert.True(ai.showmessage.activeSelf);
        Assert.Equal("Oh noooooooooooooooooo", Shown(ai.words));
        var fade = ai.fadeimg.GetComponent<Image>();
        Assert.Equal(0f, fade.color.a);
        Engine.Run(4.6f);
        Assert.InRange(fade.color.a, 1f, 1.4f);
        Assert.Equal(0, Pref("gamelvl"));
        Assert.Equal("result", Application.loadedLevelName);
    }

    [Fact]
    public void Brother_peeks_after_43_seconds_goes_back_when_looked_at_and_his_scare_ends_the_game()
    {
        Chapter1();
        cor.enabled = din.enabled = kit.enabled = false;
        // 42.9 s and then 0.2 s straddle the 43 s mark at which the brother peeks.
        Engine.Run(42.9f);
        Assert.False(Bool(bro, "peak"));
        Engine.Run(0.2f);
        Assert.True(Bool(bro, "peak"));
        // Colliding the camera with the player stands for looking at the brother. After 1.1 s of
        // looking he must have gone back.
        Engine.Collide(cam.gameObject, player);
        Engine.Run(1.1f);
        Assert.False(Bool(bro, "peak"));
        Engine.Separate(cam.gameObject, player);

        // Waits up to 250 s of game time for his scare. The game UI must be hidden as soon as it
        // starts, and 2 s later the loss is saved and mainpage loads.
        Assert.True(Until(() => Bool(cam, "isbrojs"), 250f));
        Assert.False(ai.gameui.activeSelf);
        Engine.Run(2f);
        Assert.Equal(1, Pref("gamelvl"));
        Assert.Equal(1, Pref("gameover"));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(1.1f, false)]
    [InlineData(0.5f, true)]
    public void Only_a_full_second_of_looking_stops_the_scare_of_a_brother_who_drew_41(float look, bool scared)
    {
        Chapter1();
        cor.enabled = din.enabled = kit.enabled = false;
        // Presets the brother's draw to 41 so this path is taken every time, instead of depending
        // on a random value.
        Set(bro, "Rchoice", 41);
        Assert.True(Until(() => Bool(bro, "readytojs"), 300f));
        Engine.Collide(cam.gameObject, player);
        // 1.1 s of looking must stop the scare; 0.5 s must not. The 4.5 s run afterwards leaves
        // time for the scare to happen in the 0.5 s case.
        Engine.Run(look);
        Engine.Separate(cam.gameObject, player);
        Engine.Run(4.5f);
        Assert.Equal(scared, Bool(cam, "isbrojs"));
    }

    [Fact]
    public void A_brother_peeking_at_the_phone_can_go_back_by_himself()
    {
        Chapter1();
        cor.enabled = din.enabled = kit.enabled = false;
        // A draw of 25 leads to the peek at the phone. He must be back within 10.1 s with no
        // scare, without the player looking.
        Set(bro, "Rchoice", 25);
        Assert.True(Until(() => Bool(bro, "peakm"), 300f));
        Engine.Run(10.1f);
        Assert.False(Bool(bro, "peakm") || Bool(cam, "isbrojs"));
    }

    [Fact]
    public void A_brother_about_to_scare_when_the_night_ends_is_sent_back_and_the_night_is_won()
    {
        Chapter1();
        cor.enabled = din.enabled = kit.enabled = false;
        Set(bro, "Rchoice", 35);
        // With the draw at 35 and GameT preset to 47, the night's end falls inside the 56 s run.
        // It must end as a win with no scare and no saved game over.
        Set(ai, "GameT", 47f);
        Engine.Run(56f);
        Assert.False(Bool(cam, "isbrojs"));
        Assert.Equal(0, Pref("gameover"));
        Assert.Equal("result", Application.loadedLevelName);
    }

    [Fact]
    public void Corridor_ghost_runs_after_3_seconds_flickers_the_light_and_a_flash_sends_it_away()
    {
        Chapter1();
        ai.ghostpos = 1;
        ai.ghostcor = true;
        // 2.9 s and then 0.2 s straddle the corridor ghost's 3 s start. Before it runs, the eye
        // shows and the light flickers at a low intensity.
        Engine.Run(2.9f);
        Assert.True(Shows(cor.eye1));
        Assert.False(Bool(cor, "isrun"));
        Assert.InRange(light.GetComponent<Light>().intensity, 0.01f, 0.05f);
        var emission = lightM.GetComponent<Renderer>().material.GetColor("_EmissionColor");
        // The lamp's emission red channel must equal the light script's RanNum converted to gamma
        // space, to 4 decimal places.
        Assert.Equal(Mathf.LinearToGammaSpace(light.RanNum), emission.r, 4);
        Engine.Run(0.2f);
        Assert.True(Bool(cor, "isrun"));

        // The tag "flashlight" is used here instead of Flash's default "flashlight1". One frame
        // later the eye is hidden and the AI's placement is cleared.
        Flash(cor.col, "flashlight");
        Engine.Frame();
        Assert.False(Shows(cor.eye1));
        Assert.Equal(0, ai.ghostpos);
        Assert.False(ai.ghostcor);
        // A further frame restores the steady light: intensity 0.2 and an emission red of 0.6.
        Engine.Frame();
        Assert.Equal(0.2f, light.GetComponent<Light>().intensity);
        Assert.Equal(0.6f, lightM.GetComponent<Renderer>().material.GetColor("_EmissionColor").r);
    }

    [Fact]
    public void Corridor_ghost_reaching_the_player_scares_and_loads_mainpage()
    {
        Chapter1();
        ai.ghostpos = 1;
        ai.ghostcor = true;
        Engine.Run(3.1f);
        // A trigger with the object tagged "corcol" is how the ghost reaches the player. After 1.9
        // s the loss is saved and mainpage loads.
        Flash(cor.col, "corcol");
        Engine.Frame();
        Assert.True(cor.jumpscare.activeSelf);
        Assert.True(Bool(cam, "isghostjscor"));
        Assert.False(ai.gameui.activeSelf);
        Engine.Run(1.9f);
        Assert.Equal(1, Pref("gameover"));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    // Starts the dining ghost and runs until it or, having moved, the kitchen ghost begins its scare.
    coldetect ScareStarts()
    {
        Chapter1();
        // Placement 3 with the dining flag set starts the dining-room ghost.
        ai.ghostpos = 3;
        ai.ghostdin = true;
        // For the first 7.9 s the dining ghost neither moves nor starts its scare. Then up to 60 s
        // are allowed for either ghost to begin.
        Engine.Run(7.9f);
        Assert.False(ai.ghostkitchen || Bool(din, "look"));
        Assert.True(Until(() => Bool(din, "look") || Bool(kit, "look"), 60f));
        // Returns the collider of whichever ghost started, so the callers flash the right one.
        return Bool(din, "look") ? din.col : kit.col;
    }

    [Fact]
    public void Dining_ghost_moves_rooms_or_starts_a_scare_that_ends_the_game_at_7_seconds()
    {
        ScareStarts();
        // 6.9 s and then 0.2 s straddle the 7 s at which the scare shows its jump-scare object and
        // sets the camera's flag.
        Engine.Run(6.9f);
        Assert.False(din.js.activeSelf || kit.js.activeSelf);
        Engine.Run(0.2f);
        Assert.True(din.js.activeSelf || kit.js.activeSelf);
        Assert.True(Bool(cam, "isghostjsdin"));
        Engine.Run(1.9f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(6.5f, false)]
    [InlineData(7.2f, true)]
    public void A_flash_before_6_9_seconds_sends_the_scaring_ghost_away_a_later_one_does_not(float at, bool scared)
    {
        var ghost = ScareStarts();
        // 6.5 s and 7.2 s fall on either side of 6.9 s. The 2.5 s run afterwards gives a scare
        // time to load mainpage, and a scare also leaves the ghost's placement set.
        Engine.Run(at);
        Flash(ghost);
        Engine.Run(2.5f);
        Assert.Equal(scared, Application.loadedLevelName == "mainpage");
        Assert.Equal(scared, ai.ghostpos != 0);
    }

    [Fact]
    public void A_fresh_saves_phone_starts_the_night_charged_and_a_loss_keeps_it_so()
    {
        Chapter1();
        Engine.Run(1f);
        // On a fresh save the phone starts at 100 and the clock at 18:00. A loss must still save
        // the charge as 100.
        Assert.Equal(100, power.power);
        Assert.Equal("18:00", Shown(power.gameObject));
        saver.islose = true;
        Engine.Frame();
        Assert.Equal(100, Pref("phonepower"));
    }

    [Fact]
    public void Flashlights_charge_in_steps_to_2_and_70_and_flash_with_the_level_icon_and_a_power_cost()
    {
        Chapter1();
        var light = dinfl.GetComponent<Light>();
        Engine.Run(1f);
        // Half a second of charge gives 0.4 and 50°, 0.9 s gives 0.8 and 55°, and 2.4 s gives the
        // top step of 2 and 70°. The light stays off until release.
        dinfl.charging();
        Engine.Run(0.5f);
        Assert.Equal((0.4f, 50f), (light.intensity, light.spotAngle));
        Engine.Run(0.4f);
        Assert.Equal((0.8f, 55f), (light.intensity, light.spotAngle));
        Engine.Run(1.5f);
        Assert.Equal((2f, 70f), (light.intensity, light.spotAngle));
        Assert.False(light.enabled);
        dinfl.release();
        Engine.Frame();
        Assert.True(light.enabled);
        Assert.True(dinfl.lvl5.activeSelf && !dinfl.lvl4.activeSelf);
        // Releasing at the top step lights the beam, shows the level 5 icon and costs one point of
        // power.
        Assert.Equal(99, power.power);

        // A second phonepower is wired by hand to the same two flashlights, so the key-driven
        // flashlight2 has its own battery for the rest of this test.
        var other = Add<phonepower>();
        other.flight = dinfl;
        other.flight1 = corfl;
        Engine.Wire(other);
        var key = Wired<flashlight2>();
        Engine.Frame();
        Engine.Press(KeyCode.F);
        // Holding F for 1.3 s charges to 1.2. Releasing shows the level 3 icon and flags a power
        // cost.
        Engine.Run(1.3f);
        Assert.Equal(1.2f, key.GetComponent<Light>().intensity);
        Engine.Release(KeyCode.F);
        Engine.Frame();
        Assert.True(key.lvl3.activeSelf && key.powercost);
        // At 0 power the icon and the light both go off within one frame.
        other.power = 0;
        Engine.Frame();
        Assert.False(key.lvl3.activeSelf || key.GetComponent<Light>().enabled);

        var self = Wired<ch2selflighting>();
        Engine.Frame();
        self.charging();
        // 2.1 s of charge on the self-lighting script also reaches level 5 and flags its cost.
        Engine.Run(2.1f);
        self.release();
        Engine.Frame();
        Assert.True(self.lvl5.activeSelf && self.powercostd);
    }

    [Fact]
    public void An_empty_battery_gives_no_light()
    {
        Chapter1();
        Engine.Run(1f);
        // With the battery emptied before charging, a full second of charge still gives no light
        // and no level icon.
        power.power = 0;
        dinfl.charging();
        Engine.Run(1f);
        dinfl.release();
        Engine.Frame();
        Assert.False(dinfl.GetComponent<Light>().enabled);
        Assert.False(dinfl.lvl2.activeSelf);
    }

    [Fact]
    public void Phone_screen_drains_the_battery_stops_study_and_shows_the_clock()
    {
        Chapter1();
        // One frame after the scene starts, the battery icon is the first sprite and none of the
        // minigame buttons show.
        Engine.Frame();
        var icon = power.bicon.GetComponent<Image>();
        Assert.Same(power.iconimg[0], icon.sprite);
        Assert.DoesNotContain(new[] { mobile.arrowup, mobile.arrowdown, mobile.confirmbtn, mobile.arrowleftbtn, mobile.arrowrrightbtn,
            mobile.firebtn, mobile.surrenderbtn, mobile.changebulletbtn }, button => button.activeSelf);
        mobile.btnclick();
        Engine.Frame();
        Assert.True(mobile.minigame.activeSelf && mobile.arrowup.activeSelf && mobile.screenon);
        // 15.1 s with the screen on costs one point of power, moves the clock to 18:02 and keeps
        // study at 0%.
        Engine.Run(15.1f);
        Assert.Equal(99, power.power);
        Assert.Equal("18:02", Shown(power.gameObject));
        Assert.Equal("0%", Shown(study.gameObject));
        mobile.btnclick();
        Engine.Frame();
        Assert.False(mobile.minigame.activeSelf || mobile.arrowup.activeSelf || mobile.screenon);
        // Once the screen is off, 10.1 s brings study to 1%.
        Engine.Run(10.1f);
        Assert.Equal("1%", Shown(study.gameObject));

        // Both flashlights flagging a cost take one more point in a single frame, 99 down to 98.
        dinfl.powercost = corfl.powercost = true;
        Engine.Frame();
        Assert.Equal(98, power.power);
        // At 0 power the icon becomes the fifth sprite and the clock text is emptied.
        power.power = 0;
        Engine.Frame();
        Assert.Same(power.iconimg[4], icon.sprite);
        Assert.Equal("", Shown(power.gameObject));
    }

    [Fact]
    public void The_clock_of_chapter_2_starts_at_19_30_and_the_other_phone_shows_its_battery()
    {
        // The level is saved before the scene is built, so it is already in PlayerPrefs when the
        // scripts' Start runs on the first frame. 6.1 s then shows 19:31.
        PlayerPrefs.SetInt("gamelvl", 2);
        Chapter1();
        Engine.Run(6.1f);
        Assert.Equal("19:31", Shown(power.gameObject));

        var other = Wired<phonepower>();
        other.flight = dinfl;
        other.flight1 = corfl;
        Engine.Frame();
        Assert.Equal("100%", Shown(other.gameObject));
        // A charge below zero must also show the empty icon.
        other.power = -1;
        Engine.Frame();
        Assert.Same(other.iconimg[4], other.bicon.GetComponent<Image>().sprite);
    }

    [Fact]
    public void Looks_set_the_camera_bools_play_the_slide_and_flashlight_spots_show_their_light()
    {
        Chapter1();
        var slide = cam.slide.GetComponent<AudioSource>();
        // Each look sets its camera flags. Releasing the look behind switches the slide clip from
        // the first to the second and plays it.
        cam.lookleft();
        Engine.Frame();
        Assert.True(Bool(cam, "peekleft") && Bool(cam, "Qishold"));
        cam.nolookleft();
        cam.lookright();
        Engine.Frame();
        Assert.True(Bool(cam, "peekright") && !Bool(cam, "peekleft"));
        cam.nolookright();
        cam.lookbehind();
        Engine.Frame();
        Assert.True(Bool(cam, "mobiletocor"));
        Assert.Same(cam.slideclip[0], slide.clip);
        cam.nolookbehind();
        Assert.Same(cam.slideclip[1], slide.clip);
        Assert.True(slide.isPlaying);

        var spot = Tagged("flight1");
        // Touching the spot tagged flight1 shows its light and button. Leaving the spot while
        // charging cancels the charge and marks the flashlight as left.
        Engine.Collide(cam.gameObject, spot);
        Assert.True(cam.light2.activeSelf && cam.light2btn.activeSelf);
        dinfl.charging();
        Engine.Separate(cam.gameObject, spot);
        Assert.False(cam.light2.activeSelf || dinfl.chargingFL);
        Assert.True(dinfl.isleave);

        // Once the night is up, a look to the right is undone within one frame and its button is
        // hidden.
        cam.lookright();
        ai.timeup = true;
        Engine.Frame();
        Assert.False(cam.lookrightbtn.activeSelf || cam.islookright || Bool(cam, "peekright"));
    }

    [Fact]
    public void Tips_show_until_hidden_by_their_calls_and_turnontips_twice_hides_them_all()
    {
        // These scripts are wired alone, without Chapter1, so their tip objects are the fresh ones
        // Engine.Wire creates.
        var t1 = Wired<ch1tips>();
        var t2 = Wired<ch2tips>();
        var t3 = Wired<ch3tips>();
        var t31 = Wired<ch31tips>();
        Engine.Frame();
        Assert.True(t1.lookleft.activeSelf && t2.lookfront.activeSelf && t3.closedoor.activeSelf && t31.bathtap.activeSelf);
        t1.controltips();
        t1.clighttip();
        t2.flighttip();
        t3.cdoortip();
        t31.bathtip();
        Engine.Frame();
        Assert.False(t1.lookleft.activeSelf || t1.clight.activeSelf || t2.frontlight.activeSelf || t3.closedoor.activeSelf || t31.bathtap.activeSelf);
        Assert.True(t1.klightr.activeSelf && t2.lookfront.activeSelf && t3.lookfront.activeSelf && t31.gobath.activeSelf);
        // Each tips script's turnontips is called twice in a row before the frame that checks
        // every tip is hidden.
        for (int twice = 0; twice < 2; twice++)
        {
            t1.turnontips();
            t2.turnontips();
            t3.turnontips();
            t31.turnontips();
        }
        Engine.Frame();
        Assert.False(t1.klightr.activeSelf || t2.lookfront.activeSelf || t3.flight.activeSelf || t31.backcur.activeSelf);
    }

    [Fact]
    public void An_opened_door_slams_after_3_seconds_with_its_sound()
    {
        var door = Wired<doorshut>();
        door.isopendoor = true;
        // The door opens on the first frame. 2.9 s and then 0.2 s straddle the 3 s slam, which
        // plays the door's sound.
        Engine.Frame();
        Assert.True(Bool(door, "open"));
        Engine.Run(2.9f);
        Assert.True(Bool(door, "open"));
        Engine.Run(0.2f);
        Assert.False(Bool(door, "open") || door.isopendoor);
        Assert.True(door.dooraud.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Small_visuals_scroll_the_tv_face_their_targets_swing_the_flashlight_and_log()
    {
        var tv = Add<TVnoise>().GetComponent<Renderer>().material;
        var offsets = new System.Collections.Generic.List<float>();
        // Records the texture offset only when it changes, so the list is the sequence of distinct
        // steps over 35 frames, ending with a wrap back to 0.
        for (int i = 0; i < 35; i++)
        {
            Engine.Frame();
            float x = tv.GetTextureOffset("_MainTex").x;
            if (offsets.Count == 0 || offsets[^1] != x) offsets.Add(x);
        }
        Assert.Equal(new[] { 0f, 0.1f, 0.3f, 0.5f, 0.6f, 0.8f, 0.9f, 0f }, offsets);

        var camtest = Wired<cameratest>();
        // From the origin, a target at (10, 0, 0) gives the stub's LookAt a yaw of atan2(10, 0) =
        // 90°. A camera at (0, 0, -5) gives atan2(0, -5) = 180°.
        camtest.taget1.transform.position = new Vector3(10, 0, 0);
        var mobiletest = Wired<testmobile>();
        mobiletest.camerapos.position = new Vector3(0, 0, -5);
        var swing = Add<flashlightM>();
        // Console output goes into log so the last assertion can find the "True" printed during
        // the frame.
        var log = new StringWriter();
        System.Console.SetOut(log);
        Add<CameraMovement>();
        Engine.Frame();
        Assert.Equal(90f, camtest.transform.eulerAngles.y, 3);
        Assert.Equal(180f, mobiletest.transform.eulerAngles.y, 3);
        Assert.True(Bool(swing, "mtl"));
        swing.movetoR();
        Engine.Frame();
        Assert.True(Bool(swing, "mtr") && !Bool(swing, "mtl"));
        Assert.Contains("True", log.ToString());
    }
}
