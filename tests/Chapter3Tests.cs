/*
 * Drives chapter 3 (toilet: CH3AI, ch3cameraControl, ch3mobilecontrol) and chapter 3.1 (shower:
 * CH31AI, Shower, Ch31cameracontrol) through the SceneTest helpers. Chapter3 and Chapter31 create
 * the shared AI, camera and phone or shower. Passing false leaves the AI component disabled, so
 * the test sets brocor, lightoff or the ghost flags by hand and times everything from that point
 * instead of from the AI's schedule. Brother, CurtainGhost, Brother31 and Ghosts31 build single
 * scenarios on top of these and return the piece under test. Brother31 seeds Unity's random
 * generator so the shower brother's choices repeat on every run. Moments are bracketed by runs
 * just short of and just past each threshold.
 */
using UnityEngine;
using Xunit;

// Chapter 3 on the toilet and chapter 3.1 in the shower.
public class Chapter3Tests : SceneTest
{
    /// <summary>
    /// Set by Chapter3; ai is disabled in tests that pass false.
    /// </summary>
    CH3AI ai;
    ch3cameraControl cam;
    ch3mobilecontrol phone;

    void Chapter3(bool running = true)
    {
        ai = Add<CH3AI>();
        ai.enabled = running;
        Add<flashlightcol>();
        cam = Add<ch3cameraControl>();
        phone = Add<ch3mobilecontrol>();
    }

    static void Click(KeyCode key)
    {
        // Press, one frame, release: each Click is a single keypress, so the next Click of the
        // same key starts a fresh press.
        Engine.Press(key);
        Engine.Frame();
        Engine.Release(key);
    }

    [Fact]
    public void Sitting_makes_progress_the_light_goes_off_at_60_seconds_and_100_ends_the_chapter()
    {
        Chapter3();
        var lights = Add<bathroomlighting>();
        WireAll();
        var bathroom = lights.bathroom.GetComponent<Light>();
        var emission = lights.GetComponent<Renderer>().material;
        // With the AI running, progress is 1 at 1.6 s and the bathroom light and emission are on.
        Engine.Run(1.6f);
        Assert.Equal(1, ai.poopprogress);
        Assert.True(bathroom.enabled && emission.IsKeywordEnabled("_EMISSION"));
        // The brother comes between 39.8 and 40.2 s, and the light goes off between 59.9 and 60.1
        // s.
        Engine.Run(38.2f);
        Assert.False(ai.brocor);
        Engine.Run(0.4f);
        Assert.True(ai.brocor);
        Engine.Run(19.7f);
        Assert.False(ai.lightoff);
        Engine.Run(0.2f);
        Assert.True(ai.lightoff);
        // One frame after lightoff, the bathroom light and the _EMISSION keyword are off and the
        // skylight is on.
        Engine.Frame();
        Assert.False(bathroom.enabled || emission.IsKeywordEnabled("_EMISSION"));
        Assert.True(lights.skylight.GetComponent<Light>().enabled);
        // By 75.2 s a door or curtain ghost has been sent, and by 90.2 s the bathroom light is
        // back.
        Engine.Run(15.1f);
        Assert.True(ai.ch3ghostdoor || ai.ch3ghostcurtain);
        Engine.Run(15f);
        Assert.True(bathroom.enabled);
        // At 148.2 s gamelvl is still 0. Within the next 5 s progress reaches 100, gamelvl 4 is
        // saved, and ch3gametime lies between 446 and 451.
        Engine.Run(58f);
        Assert.Equal(0, Pref("gamelvl"));
        Assert.True(Until(() => Pref("gamelvl") == 4, 5f));
        Assert.Equal(100, ai.poopprogress);
        Assert.InRange(PlayerPrefs.GetFloat("ch3gametime"), 446f, 451f);
    }

    [Theory]
    [InlineData(false, 4)]
    [InlineData(true, 2)]
    public void Progress_is_faster_with_the_phone_dark(bool lit, int progress)
    {
        Chapter3();
        WireAll();
        // The right mouse button turns the phone on; the screenon check confirms the starting
        // state for both cases.
        if (lit) Click(KeyCode.Mouse1);
        Assert.Equal(lit, phone.screenon);
        // In 6.1 s a dark phone reaches progress 4 and a lit one only 2, so progress runs twice as
        // fast in the dark.
        Engine.Run(6.1f);
        Assert.Equal(progress, ai.poopprogress);
    }

    [Fact]
    public void Looks_run_the_camera_the_door_shows_its_button_Q_calls_mum_and_a_right_click_toggles_the_phone()
    {
        // With the AI off, no brother or ghost interferes with the camera checks.
        Chapter3(false);
        WireAll();
        var sit = Tagged("sitcol");
        // Touching the sitcol object seats the player and shows the look-front button.
        Engine.Collide(cam.gameObject, sit);
        Assert.True(cam.lookfrontbtn.activeSelf && cam.issit);
        cam.lookfront();
        // Looking front while the flashlight collider touches flight1 sets peekdoor and shows
        // frontfl and Flightbtn. Leaving the seat then hides frontfl and clears issit.
        Engine.Collide(cam.flcol.gameObject, Tagged("flight1"));
        Engine.Frame();
        Assert.True(Bool(cam, "peekdoor"));
        Assert.True(cam.frontfl.activeSelf && cam.Flightbtn.activeSelf);
        Engine.Separate(cam.gameObject, sit);
        Engine.Frame();
        Assert.False(cam.frontfl.activeSelf || cam.issit);
        // Looking right sets peekcurtain. Reseated, flight2 shows curtainfl and Clightbtn, and
        // nolookright hides both.
        cam.lookright();
        Engine.Frame();
        Assert.True(Bool(cam, "peekcurtain"));
        Engine.Collide(cam.gameObject, sit);
        Engine.Collide(cam.flcol.gameObject, Tagged("flight2"));
        Engine.Frame();
        Assert.True(cam.curtainfl.activeSelf && cam.Clightbtn.activeSelf);
        cam.nolookright();
        Engine.Frame();
        Assert.False(cam.curtainfl.activeSelf || cam.Clightbtn.activeSelf);

        // runforward sets gotodoor and clears both watch flags; touching ch3door then shows
        // closedoorbtn.
        cam.runforward();
        Engine.Frame();
        Assert.True(Bool(cam, "gotodoor"));
        Assert.False(cam.watchright || cam.watchfront);
        Engine.Collide(cam.gameObject, Tagged("ch3door"));
        Engine.Frame();
        Assert.True(cam.closedoorbtn.activeSelf);

        // Q calls mum. With callmon cleared by hand, an immediate second Q does nothing; only
        // after 60 s does Q call again.
        Click(KeyCode.Q);
        Assert.True(cam.callmon);
        cam.callmon = false;
        Click(KeyCode.Q);
        Assert.False(cam.callmon);
        Engine.Run(60f);
        Click(KeyCode.Q);
        Assert.True(cam.callmon);

        // Each right click flips screenon: on, then off.
        Click(KeyCode.Mouse1);
        Assert.True(phone.screenon);
        Click(KeyCode.Mouse1);
        Assert.False(phone.screenon);
    }

    ch3bro Brother()
    {
        // The AI is stopped and brocor is set by hand, so the brother's visit starts at time 0 of
        // each test.
        Chapter3(false);
        var bro = Add<ch3bro>();
        WireAll();
        ai.brocor = true;
        return bro;
    }

    [Fact]
    public void The_brother_opens_the_door_peeks_at_10_seconds_and_scares_a_player_at_the_door()
    {
        var bro = Brother();
        // The door is open at 9.9 s and the peek starts by 10.1 s with the eyes shown. 1.4 s after
        // the player reaches the door, frontjs and brodoor are active, and mainpage loads 2.1 s
        // later.
        Engine.Run(9.9f);
        Assert.True(Bool(bro.door, "dooropen"));
        Assert.False(Bool(bro, "peek"));
        Engine.Run(0.2f);
        Assert.True(Bool(bro, "peek") && bro.eye1.GetComponent<SkinnedMeshRenderer>().enabled);
        cam.runforward();
        Engine.Frame();
        Engine.Collide(cam.gameObject, Tagged("ch3door"));
        Engine.Run(1.4f);
        Assert.True(Bool(bro.cam, "frontjs") && bro.brodoor.activeSelf);
        Engine.Run(2.1f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(9f, false)]
    [InlineData(12f, true)]
    public void Closing_the_door_before_he_peeks_sends_him_away_later_it_is_too_late(float at, bool scared)
    {
        var bro = Brother();
        // Closing at 9 s, before the 10 s peek, sends him away: brocor goes false and there is no
        // scare. Closing at 12 s is too late: he scares and brocor stays set.
        Engine.Run(at);
        bro.closingdoor();
        Engine.Run(3f);
        Assert.Equal(scared, Bool(bro.cam, "frontjs"));
        Assert.Equal(scared, ai.brocor);
    }

    [Fact]
    public void A_brother_left_peeking_for_15_seconds_scares_at_the_door_or_waits_behind_the_curtain()
    {
        var bro = Brother();
        // 25.5 s is the 10 s peek plus 15 s plus a 0.5 s margin. A brother on the curtain side
        // gives no front scare; otherwise frontjs is set.
        Engine.Run(25.5f);
        Assert.NotEqual(bro.curtainside, Bool(bro.cam, "frontjs"));
    }

    [Fact]
    public void Calling_mum_sends_the_brother_away()
    {
        var bro = Brother();
        // Q at 5 s sends him away within 4.1 s: brocor and callmon are false and bropos is 0, and
        // no front scare follows in the next 20 s.
        Engine.Run(5f);
        Click(KeyCode.Q);
        Engine.Run(4.1f);
        Assert.False(ai.brocor || cam.callmon);
        Assert.Equal(0, ai.bropos);
        Engine.Run(20f);
        Assert.False(Bool(bro.cam, "frontjs"));
    }

    [Fact]
    public void Door_and_curtain_ghosts_scare_at_5_and_7_seconds_unless_flashed()
    {
        Chapter3(false);
        // The door ghost and the curtain ghost each get their own ch3coldetect. The light is
        // switched off and the curtain ghost is sent by hand.
        var door = Add<ch3door>();
        var curtain = Add<ch3curtain>();
        door.col = Add<ch3coldetect>();
        curtain.col = Add<ch3coldetect>();
        WireAll();
        ai.lightoff = true;
        ai.ch3ghostcurtain = true;
        // A flash at 6 s, before the curtain's 7 s scare, clears the flag, hides the eyes and
        // leaves js unset.
        Engine.Run(6f);
        Engine.Trigger(curtain.col.gameObject, Tagged("flashlight1"));
        Engine.Frame();
        Assert.False(ai.ch3ghostcurtain || curtain.eye1.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(Bool(curtain, "js"));

        ai.ch3ghostdoor = true;
        // The door ghost has not set both jslight and js at 4.9 s, and by 5.1 s js and the
        // camera's ghostjs are set.
        Engine.Run(4.9f);
        Assert.False(door.jslight.activeSelf && Bool(door, "js"));
        Engine.Run(0.2f);
        Assert.True(Bool(door, "js") && Bool(door.cam, "ghostjs"));
        // A flash once the scare began comes too late.
        Engine.Trigger(door.col.gameObject, Tagged("flashlight1"));
        // 1.8 s later gamelvl is 3, gameover is 1 and mainpage is loaded.
        Engine.Run(1.8f);
        Assert.Equal((3, 1), (Pref("gamelvl"), Pref("gameover")));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    // A curtain ghost sent while the light is off.
    ch3curtain CurtainGhost()
    {
        Chapter3(false);
        var curtain = Add<ch3curtain>();
        curtain.col = Add<ch3coldetect>();
        WireAll();
        ai.lightoff = true;
        ai.ch3ghostcurtain = true;
        return curtain;
    }

    [Fact]
    public void A_flash_once_the_curtain_ghosts_scare_began_comes_too_late()
    {
        var curtain = CurtainGhost();
        // The flash at 7.1 s comes after the scare began, so mainpage still loads within 1.9 s.
        Engine.Run(7.1f);
        Engine.Trigger(curtain.col.gameObject, Tagged("flashlight1"));
        Engine.Run(1.9f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(6f, "")]
    [InlineData(7.1f, "mainpage")]
    public void The_light_coming_back_sends_a_ghost_away_until_its_scare_began(float at, string level)
    {
        // With the light back at 6 s the ghost leaves with no js and no level load; at 7.1 s the
        // scare goes on and mainpage loads within 3 s. An empty expected name also expects both
        // the ghost flag and js to be false.
        var curtain = CurtainGhost();
        Engine.Run(at);
        ai.lightoff = false;
        Engine.Run(3f);
        Assert.Equal(level != "", ai.ch3ghostcurtain || Bool(curtain, "js"));
        Assert.Equal(level, Application.loadedLevelName);
    }

    CH31AI ai31;
    Shower shower;
    Ch31cameracontrol cam31;

    void Chapter31(bool running)
    {
        ai31 = Add<CH31AI>();
        ai31.enabled = running;
        shower = Add<Shower>();
        cam31 = Add<Ch31cameracontrol>();
    }

    [Fact]
    public void The_shower_runs_water_then_steam_bathing_makes_progress_and_100_ends_the_chapter()
    {
        Chapter31(true);
        var lights = Add<ch31bathroomlighting>();
        WireAll();
        // Steam is switched off first so its later activation shows. Water runs by 1.1 s without
        // steam; steam appears by 2.1 s with start alpha 0.3, and no brother has come yet.
        shower.steam.SetActive(false);
        shower.goshower();
        Engine.Run(1.1f);
        Assert.True(Bool(shower, "open") && shower.shower.activeSelf);
        Assert.False(shower.steam.activeSelf);
        Engine.Run(1f);
        Assert.True(shower.steam.activeSelf);
        Assert.Equal(0.3f, shower.steam.GetComponent<ParticleSystem>().main.startColor.a);
        Assert.False(ai31.brocor);

        // While bathing, progress is 1 and brocor is set by 3.1 s, the head is up by 5.1 s, and
        // progress is 4 by 8.2 s.
        Engine.Collide(cam31.gameObject, Tagged("bath"));
        Engine.Run(3.1f);
        Assert.Equal(1, shower.bathprogress);
        Assert.True(ai31.brocor);
        Engine.Run(2f);
        Assert.True(Bool(shower.cameraanim, "headup"));
        Engine.Run(3.1f);
        Assert.Equal(4, shower.bathprogress);

        // Within 60 s the light goes out, and the next frame has the bathroom light and the
        // brother light off while the shower particles keep alpha 0.3. The side ghost comes within
        // 30 s, the light returns within 30 s, and gamelvl 5 is saved within 120 s with progress
        // at 100.
        Assert.True(Until(() => ai31.lightoff, 60f));
        Engine.Frame();
        Assert.False(lights.bathroom.GetComponent<Light>().enabled || lights.bathroombrolight.activeSelf);
        Assert.Equal(0.3f, shower.shower.GetComponent<ParticleSystem>().main.startColor.a);
        Assert.True(Until(() => ai31.ch31ghostside, 30f));
        Assert.True(Until(() => !ai31.lightoff, 30f));
        Assert.True(Until(() => Pref("gamelvl") == 5, 120f));
        Assert.Equal(100, shower.bathprogress);
    }

    [Fact]
    public void Turning_right_in_the_bath_stops_progress_and_drops_the_booster()
    {
        Chapter31(false);
        WireAll();
        shower.goshower();
        Engine.Collide(cam31.gameObject, Tagged("bath"));
        // With the AI off, the head is up after 6 s in the bath. bathright then freezes progress
        // for 4 s, drops the head and zeroes bathbooster.
        Engine.Run(6f);
        Assert.True(Bool(shower.cameraanim, "headup"));
        int progress = shower.bathprogress;
        cam31.bathright();
        Engine.Run(4f);
        Assert.Equal(progress, shower.bathprogress);
        Assert.False(Bool(shower.cameraanim, "headup"));
        Assert.Equal(0f, shower.bathbooster);
    }

    [Fact]
    public void Going_back_and_turning_right_move_the_camera_and_the_curtains_open_on_their_calls()
    {
        Chapter31(false);
        var curtain = Add<ch31curtain>();
        WireAll();
        // On the first frame the camera is at the bath position with its right button shown;
        // walkback leaves that position and shows backrightbtn.
        Engine.Frame();
        Assert.True(Bool(cam31, "bathpos") && cam31.bathrightbtn.activeSelf);
        cam31.walkback();
        Engine.Frame();
        Assert.False(Bool(cam31, "bathpos") || cam31.bathrightbtn.activeSelf);
        Assert.True(cam31.backrightbtn.activeSelf);
        // Seated at sitcol, backright turns the camera, shows openbcurtain, sets isbackturnright
        // and hides gotobathbtn.
        Engine.Collide(cam31.gameObject, Tagged("sitcol"));
        cam31.backright();
        Engine.Frame();
        Assert.True(Bool(cam31, "backright") && cam31.openbcurtain.activeSelf && cam31.isbackturnright);
        Assert.False(cam31.gotobathbtn.activeSelf);
        // gofront and nobackright undo the back turn, so bathright can then show openfcurtain.
        cam31.gofront();
        cam31.nobackright();
        cam31.bathright();
        Engine.Frame();
        Assert.True(Bool(cam31, "bathright") && cam31.openfcurtain.activeSelf);

        // The front curtain drives the curtain's openleft and the back curtain drives the ring's
        // openright; closefcurtain clears only openleft.
        curtain.openfcurtain();
        curtain.openbcurtain();
        Engine.Frame();
        Assert.True(Bool(curtain.curtain, "openleft") && Bool(curtain.ring, "openright"));
        curtain.closefcurtain();
        Engine.Frame();
        Assert.False(Bool(curtain.curtain, "openleft"));
    }

    // The seed fixes where he waits: 14 behind the bath curtain, 2 behind the back curtain, 1 nowhere (he leaves).
    ch31bro Brother31(int seed)
    {
        // Seeding comes before Chapter31 creates the running AI, so every random draw after it
        // follows the same sequence.
        Random.InitState(seed);
        Chapter31(true);
        var bro = Add<ch31bro>();
        WireAll();
        // brojs starts off so that its activation marks the scare, and bath contact puts the
        // player in the bath.
        bro.brojs.SetActive(false);
        Engine.Collide(cam31.gameObject, Tagged("bath"));
        return bro;
    }


    [Fact]
    public void The_shower_brother_peeks_at_3_seconds_then_waits_behind_a_curtain_and_scares_a_bather()
    {
        var bro = Brother31(14);
        // With seed 14, brocor is set within 5 s, and the peek and open door come 3.1 s later, not
        // at 2.9 s. bathpeek follows within 11 s.
        Assert.True(Until(() => ai31.brocor, 5f));
        Engine.Run(2.9f);
        Assert.False(Bool(bro, "peek"));
        Engine.Run(0.2f);
        Assert.True(Bool(bro, "peek") && Bool(bro.door, "dooropen"));
        Assert.True(Until(() => Bool(bro.broprejs, "bathpeek"), 11f));
        // brojs is still off 7.9 s after bathpeek and on by 8.1 s, with the UI hidden; 2 s later
        // gamelvl is 4, gameover is 1 and mainpage is loaded.
        Engine.Run(7.9f);
        Assert.False(bro.brojs.activeSelf);
        Engine.Run(0.2f);
        Assert.True(bro.brojs.activeSelf);
        Assert.False(bro.ui.activeSelf);
        Engine.Run(2f);
        Assert.Equal((4, 1), (Pref("gamelvl"), Pref("gameover")));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Fact]
    public void The_shower_brother_who_left_on_his_own_peeks_again_on_his_next_visit()
    {
        // With seed 1 he leaves within 15 s without a scare and peeks again within 60 s.
        var bro = Brother31(1);
        Assert.True(Until(() => ai31.brocor, 5f));
        Assert.True(Until(() => !ai31.brocor, 15f));
        Assert.False(bro.brojs.activeSelf);
        Assert.True(Until(() => Bool(bro, "peek"), 60f));
    }

    [Fact]
    public void Opening_the_curtain_he_waits_behind_for_2_seconds_sends_the_brother_away()
    {
        // With seed 2, once backpeek shows, opening the back curtain sends him away within 2.1 s,
        // and the next 8 s bring no scare and no level load.
        var bro = Brother31(2);
        Assert.True(Until(() => Bool(bro.broprejs, "backpeek"), 15f));
        bro.openbackcur();
        Engine.Run(2.1f);
        Assert.False(ai31.brocor);
        Engine.Run(8f);
        Assert.False(bro.brojs.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
    }

    ch31ghostcol ghostcol;
    ch31bathroomlighting lights31;

    void Ghosts31()
    {
        // The AI is off, the ghosts and lighting are present, and the light is switched off by
        // hand.
        Chapter31(false);
        ghostcol = Add<ch31ghostcol>();
        lights31 = Add<ch31bathroomlighting>();
        Add<ch31ghost1>();
        Add<ch31ghostL>();
        Add<ch31ghostR>();
        WireAll();
        ai31.lightoff = true;
    }

    [Fact]
    public void The_side_ghost_scares_a_bather_after_8_seconds()
    {
        Ghosts31();
        // A side ghost sent while bathing has loaded nothing at 7.9 s and has set shower.num to 3
        // by 8.1 s; 2 s later gamelvl is 4, gameover is 1 and mainpage is loaded.
        Engine.Collide(cam31.gameObject, Tagged("bath"));
        ai31.ch31ghostside = true;
        Engine.Run(7.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(3, shower.num);
        Engine.Run(2f);
        Assert.Equal((4, 1), (Pref("gamelvl"), Pref("gameover")));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void A_walking_ghost_that_reaches_the_player_scares_and_ends_the_game(bool left)
    {
        Ghosts31();
        if (left) ai31.ch31ghostleftwalk = true;
        else ai31.ch31ghostrightwalk = true;
        // One frame lets the walk begin, then the ghost collider meets the MainCamera object.
        // shower.num is 3 at 1.9 s with no load yet, and the level loads by 2.1 s.
        Engine.Frame();
        Engine.Collide(ghostcol.gameObject, Tagged("MainCamera"));
        Engine.Run(1.9f);
        Assert.Equal(3, shower.num);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal((4, 1), (Pref("gamelvl"), Pref("gameover")));
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Fact]
    public void Walking_ghosts_hand_over_to_each_other_and_the_light_sends_them_away()
    {
        Ghosts31();
        // Lighting is disabled so lightoff stays as the test sets it. The loop restarts the left
        // walk up to 20 times until the right walk takes over, and each left walk must end within
        // 6 s.
        lights31.enabled = false;
        for (int walk = 0; walk < 20 && !ai31.ch31ghostrightwalk; walk++)
        {
            Engine.Frame();
            ai31.ch31ghostleftwalk = true;
            Assert.True(Until(() => !ai31.ch31ghostleftwalk, 6f));
        }
        Assert.True(ai31.ch31ghostrightwalk);
        Assert.False(ai31.ch31ghostleftwalk);
        // Turning the light on clears the right walk by the next frame and resets ghostpos to 0.
        ai31.lightoff = false;
        Engine.Frame();
        Assert.False(ai31.ch31ghostrightwalk);
        Assert.Equal(0, ai31.ghostpos);
    }
}
