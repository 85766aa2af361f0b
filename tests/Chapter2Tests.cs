/*
 * Drives the chapter 2 scene through the SceneTest helpers and checks its timed behaviour. The
 * areas covered are the night schedule of CH2AI, the jet duel between ch2jetcontrol and ch2vsai,
 * the brother catching or scaring the player, the mother's reactions to the phone, and the two
 * ghosts. Brother builds the shared camera, jet menu and brother, and BrothersGame builds the duel
 * before calling Brother, so duel tests must call BrothersGame before reading jet, enemy or
 * jetmenu. Moments are checked by a pair of Run calls, one just short of the time and one just
 * past it, so each pair brackets when a change must happen.
 */
using UnityEngine;
using Xunit;

// Chapter 2: the brother plays, the mother watches.
public class Chapter2Tests : SceneTest
{
    /// <summary>
    /// Set by Brother and BrothersGame; they stay null in tests that call neither.
    /// </summary>
    ch2brother bro;
    ch2cameraControl cam;
    jetmenucontrol jetmenu;
    ch2jetcontrol jet;
    ch2vsai enemy;
    GameObject player;

    /// <summary>
    /// The jet menu is disabled so its own updates do not run, leaving isplayvs to be set by the
    /// tests. The camera object is handed to the brother before WireAll, and the Player-tagged
    /// object is fetched only after it.
    /// </summary>
    void Brother()
    {
        jetmenu = Add<jetmenucontrol>();
        jetmenu.enabled = false;
        cam = Add<ch2cameraControl>();
        bro = Add<ch2brother>();
        bro.camanim = cam.gameObject;
        WireAll();
        player = Tagged("Player");
    }

    void BrothersGame()
    {
        // Every bought level is set to 1 and three white balls are stocked; the later checks of
        // 100 and 140 HP and of whitenum going from 3 to 2 are made with these values in place.
        foreach (var level in new[] { "Ghitpointlvl", "Gpowerlvl", "Gsensitivitylvl" })
            PlayerPrefs.SetInt(level, 1);
        PlayerPrefs.SetInt("Gwhiteballnum", 3);
        Add<choosebullet>().enabled = false;
        jet = Add<ch2jetcontrol>();
        // The jet starts at x 200 and the enemy at x 203, higher up at y 74; the scroll check
        // later expects the jet's x to go from 200 to 201.5.
        jet.transform.position = new Vector3(200, 5, 0);
        enemy = Add<ch2vsai>();
        enemy.transform.position = new Vector3(203, 74, 0);
        enemy.playerjet = jet.gameObject;
        var shot = Engine.Prefab("shot");
        shot.tag = "playerbullet";
        shot.AddComponent<bulletmovement>();
        // Every slot of jet.bullet holds the same playerbullet-tagged shot, so any shot the jet
        // fires can be found by that tag.
        for (int i = 0; i < jet.bullet.Length; i++) jet.bullet[i] = shot;
        for (int i = 0; i < enemy.enemybullet.Length; i++)
        {
            // One shot of each type, told apart by the letter after "enemy": w, y, r, p.
            var enemyshot = enemy.enemybullet[i] = Engine.Prefab("enemy" + "wyrp"[i]);
            enemyshot.tag = "enemybullet";
            enemyshot.AddComponent<emenywhiteb>();
            // Each enemy shot also carries Spawned, whose kinds string is matched after the
            // 500-frame chase below.
            enemyshot.AddComponent<Spawned>();
        }
        Brother();
        // Set after Brother, because Brother is what creates jetmenu.
        jetmenu.isplayvs = true;
    }

    [Fact]
    public void The_night_cuts_the_power_from_10_seconds_sends_a_ghost_and_ends_at_360_seconds()
    {
        var ai = Wired<CH2AI>();
        // Dlight is still on at 14.9 s with skylight and screenlight off; by 15.1 s all three have
        // swapped.
        Engine.Run(14.9f);
        Assert.True(ai.Dlight.activeSelf);
        Assert.False(ai.skylight.activeSelf || ai.screenlight.activeSelf);
        Engine.Run(0.2f);
        Assert.False(ai.Dlight.activeSelf);
        Assert.True(ai.skylight.activeSelf && ai.screenlight.activeSelf);
        // By 20.1 s a ghost position from 1 to 3 has been drawn: 1 sets only broghost, 2 sets only
        // playerghost, and 3 sets neither.
        Engine.Run(5f);
        Assert.InRange(ai.ghostpos, 1, 3);
        Assert.Equal(ai.ghostpos == 1, ai.broghost);
        Assert.Equal(ai.ghostpos == 2, ai.playerghost);
        // By 30.1 s Dlight is back on and ghostpos is reset to 0.
        Engine.Run(10f);
        Assert.True(ai.Dlight.activeSelf);
        Assert.Equal(0, ai.ghostpos);
        // 30.1 + 329.8 = 359.9 s, when gamelvl is still 0; by 360.1 s the chapter has saved
        // gamelvl 3.
        Engine.Run(329.8f);
        Assert.Equal(0, Pref("gamelvl"));
        Engine.Run(0.2f);
        Assert.Equal(3, Pref("gamelvl"));
    }

    [Fact]
    public void The_brothers_jet_reads_the_bought_levels_moves_by_the_wheel_and_fires_on_space()
    {
        BrothersGame();
        var phone = Wired<bromobilecontrol>();
        // After one frame the jet has 100 HP and the enemy 140.
        Engine.Frame();
        Assert.Equal(100f, jet.playerhp);
        Assert.Equal(140f, enemy.enemyhp);
        // By 0.6 s an enemy shot exists; hitting the jet with it costs 10 HP, taking it from 100
        // to 90.
        Engine.Run(0.6f);
        Engine.Collide(GameObject.FindWithTag("enemybullet"), jet.gameObject);
        Assert.Equal(90f, jet.playerhp);
        // Holding the jet under the enemy for 500 frames keeps the enemy firing. The recorded
        // kinds may only be single w shots or y shots in threes, so neither r nor p appears.
        for (int frame = 0; frame < 500; frame++)
        {
            jet.transform.position = new Vector3(enemy.transform.position.x, 5, 0);
            Engine.Frame();
        }
        Assert.Matches("^(w|yyy)+$", Spawned.kinds);
        jet.transform.position = new Vector3(200, 5, 0);
        // A wheel value of −1 for one frame moves the jet 1.5 to the right, from 200 to 201.5. The
        // axis is set back to 0 before the next frame so the jet stops moving.
        Engine.Axis("Mouse ScrollWheel", -1);
        Engine.Frame();
        Assert.Equal(201.5f, jet.transform.position.x);
        Engine.Axis("Mouse ScrollWheel", 0);
        // Space fires one white ball, so whitenum goes from 3 to 2. That shot hitting the enemy
        // takes 5 HP, from 140 to 135.
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.Equal(2, jet.whitenum);
        Engine.Collide(GameObject.FindWithTag("playerbullet"), enemy.gameObject);
        Assert.Equal(135f, enemy.enemyhp);

        // Within 1.1 s, W switches the phone texture to mobilescreen[1], and the brother must then
        // peek at the phone within 20 s.
        Engine.Press(KeyCode.W);
        Engine.Run(1.1f);
        Assert.Same(phone.mobilescreen[1], phone.GetComponent<Renderer>().material.GetTexture("_MainTex"));
        Assert.True(Until(() => Bool(bro, "ispeekmobile"), 20f));
    }

    [Fact]
    public void Backspace_held_2_seconds_quits_the_brothers_game_and_saves_the_balls()
    {
        // One Space press spends a ball, leaving 2.
        BrothersGame();
        Engine.Frame();
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        // A 1.5 s hold followed by a release restarts the count, so the second hold is still
        // playing at 1.9 s and has quit by 2.1 s.
        Engine.Press(KeyCode.Backspace);
        Engine.Run(1.5f);
        Engine.Release(KeyCode.Backspace);
        Engine.Frame();
        Engine.Press(KeyCode.Backspace);
        Engine.Run(1.9f);
        Assert.True(jetmenu.isplayvs);
        Engine.Run(0.2f);
        // Quitting ends the duel, hides jetgame and writes the remaining 2 balls to Gwhiteballnum;
        // one frame later the brother's isplaygame is cleared.
        Assert.False(jetmenu.isplayvs || jet.jetgame.activeSelf);
        Assert.Equal(2, Pref("Gwhiteballnum"));
        Engine.Frame();
        Assert.False(Bool(bro, "isplaygame"));
    }

    [Fact]
    public void A_win_over_the_brothers_enemy_moves_it_to_the_next_levels_HP()
    {
        BrothersGame();
        Engine.Frame();
        // HP is forced to 0 rather than fought down. The next frame shows "YEAH~!" and ends
        // isplayvs.
        enemy.enemyhp = 0;
        Engine.Frame();
        Assert.Equal("YEAH~!", Shown(enemy.wingame));
        Assert.False(jetmenu.isplayvs);
        // 2.1 s after the first win the enemy is back at 140 HP. A second win, checked 2.2 s on,
        // brings 160 HP and shootpower 15.
        Engine.Run(2.1f);
        Assert.Equal(140f, enemy.enemyhp);
        enemy.enemyhp = 0;
        Engine.Run(2.2f);
        Assert.Equal((160f, 15), (enemy.enemyhp, enemy.shootpower));
    }

    [Fact]
    public void The_brother_playing_VS_catches_a_player_who_peeks_back_for_5_seconds()
    {
        Brother();
        jetmenu.isplayvs = true;
        // Peeking at the brother while the duel runs must set caughtpeek within 40 s and set
        // isgetcaught, and mainpage loads 3.1 s later.
        cam.peekbro();
        Assert.True(Until(() => Bool(cam, "caughtpeek"), 40f));
        Assert.True(Bool(bro, "isgetcaught"));
        Engine.Run(3.1f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void Looking_at_the_brother_who_drew_41_stops_his_scare(bool look, bool scared)
    {
        Brother();
        // Rchoice is forced to 41 so the brother becomes ready to scare within 200 s.
        Set(bro, "Rchoice", 41);
        Assert.True(Until(() => Bool(bro, "isreadytojs"), 200f));
        // Looking at him within 2.3 s stops the scare, clears isreadytojs and turns Flight on. Not
        // looking lets brojs fire and leaves isreadytojs set.
        if (look) cam.lookbro();
        Engine.Run(2.3f);
        Assert.Equal(scared, Bool(cam, "brojs"));
        Assert.Equal(!look, Bool(bro, "isreadytojs"));
        Assert.Equal(look, cam.Flight.activeSelf);
    }

    ch2mother Mother(bool phonelit)
    {
        // The phone is disabled so its own updates do not change screenon, which keeps the lit or
        // dark value passed in.
        var phone = Add<mobilecontrol>();
        phone.enabled = false;
        phone.screenon = phonelit;
        var mother = Add<ch2mother>();
        WireAll();
        return mother;
    }

    [Fact]
    public void The_mother_watches_tv_then_claps_or_scares_at_a_phone_lit_for_3_seconds()
    {
        var mother = Mother(true);
        // She is watching tv at 5.1 s, and within 300 s she either readies a hand or peeks.
        Engine.Run(5.1f);
        Assert.True(Bool(mother, "watchtv"));
        Assert.True(Until(() => Bool(mother, "readyhandup") || Bool(mother, "peek"), 300f));
        // With the phone lit, there is no clap at 2.9 s and a clap by 3.1 s; mainpage loads 3.2 s
        // after that.
        Engine.Run(2.9f);
        Assert.False(Bool(mother.camanim, "monclap"));
        Engine.Run(0.2f);
        Assert.True(Bool(mother.camanim, "monclap"));
        Engine.Run(3.2f);
        Assert.Equal("mainpage", Application.loadedLevelName);
    }

    [Fact]
    public void The_mother_who_drew_41_peeks_at_a_dark_phone_and_looks_away_without_a_clap()
    {
        var mother = Mother(false);
        // With Rchoice 41 she peeks within 6 s. Ten seconds later she has stopped both looking and
        // peeking, with no clap.
        Set(mother, "Rchoice", 41);
        Assert.True(Until(() => Bool(mother, "peek"), 6f));
        Engine.Run(10f);
        Assert.False(Bool(mother.camanim, "monclap"));
        Assert.False(Bool(mother, "lookatplayer") || Bool(mother, "peek"));
    }

    [Fact]
    public void The_mother_who_drew_25_looks_at_a_dark_phone_for_10_seconds()
    {
        var mother = Mother(false);
        // With Rchoice 25 she is looking at the player by 5.5 s and has stopped by 15.5 s, with no
        // clap.
        Set(mother, "Rchoice", 25);
        Engine.Run(5.5f);
        Assert.True(Bool(mother, "lookatplayer"));
        Engine.Run(10f);
        Assert.False(Bool(mother, "lookatplayer") || Bool(mother.camanim, "monclap"));
    }

    [Fact]
    public void A_ghost_not_flashed_within_3_seconds_scares_a_flashed_one_is_sent_away()
    {
        var ai = Add<CH2AI>();
        // CH2AI is disabled so it draws no ghost position; ghostpos and the ghost flags are set by
        // hand. Each ghost gets its own ch2coldetect.
        ai.enabled = false;
        var toBrother = Add<ch2ghost1>();
        var toPlayer = Add<ch2ghost2>();
        toBrother.col = Add<ch2coldetect>();
        toPlayer.col = Add<ch2coldetect>();
        WireAll();
        ai.ghostpos = 2;
        ai.playerghost = true;
        // The player's ghost still shows its eyes at 2.9 s, just under its 3 s limit. A flash on
        // its collider then clears playerghost, hides the eyes and resets ghostpos to 0 within one
        // frame.
        Engine.Run(2.9f);
        Assert.True(toPlayer.eye1.GetComponent<SkinnedMeshRenderer>().enabled);
        Engine.Trigger(toPlayer.col.gameObject, Tagged("flashlight1"));
        Engine.Frame();
        Assert.False(ai.playerghost || toPlayer.eye1.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal(0, ai.ghostpos);

        // The brother's ghost is left unflashed: by 3.1 s js and the camera's tobro are set and
        // UIcontrol is hidden.
        ai.broghost = true;
        Engine.Run(3.1f);
        Assert.True(Bool(toBrother, "js") && Bool(toBrother.cam, "tobro"));
        Assert.False(toBrother.UIcontrol.activeSelf);
        // A flash once the scare began comes too late.
        Engine.Trigger(toBrother.col.gameObject, Tagged("flashlight1"));
        // 1.9 s later gamelvl is 2, gameover is 1 and mainpage is loaded, while the player's
        // ghost, sent away earlier, never started js.
        Engine.Run(1.9f);
        Assert.Equal((2, 1), (Pref("gamelvl"), Pref("gameover")));
        Assert.Equal("mainpage", Application.loadedLevelName);
        Assert.False(Bool(toPlayer, "js"));
    }
}
