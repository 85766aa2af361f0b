/*
 * Builds the phone scene and plays its menus, ball game, missions, VS fights, shop and rewarded-ad
 * button frame by frame, checking active panels, shown texts, saved PlayerPrefs and counted
 * spawns. Phone adds every script, links each panel field so all menus share the same objects,
 * fills their template slots, wires them, hides every panel but the main menu, and runs one frame.
 * Tests then show panels with Open or Choose, move time with Engine.Run, Engine.Frame or Until,
 * and fake contacts with Hit. Values a test relies on are written to PlayerPrefs before Phone or
 * FreshSaveWithLevel1 runs.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

// Counts the copies of a template that join the scene, and keeps the sixth letter of each one's name (its shot type).
public class Spawned : MonoBehaviour
{
    /// <summary>
    /// Both counters are static and shared by every copy, so SceneTest's constructor zeroes them
    /// before each test.
    /// </summary>
    public static int count;
    public static string kinds = "";
    /// <summary>
    /// For a copy of an emenywhiteb template the letter kept is w, and for emenypurpleb it is p.
    /// </summary>
    void Start() { count++; kinds += gameObject.name[5]; }
}

// The phone's games, each menu script on the panel it shows and hides.
public class PhoneGamesTests : SceneTest
{
    /// <summary>
    /// Each field holds a script that Phone adds, so tests reach every panel and its texts through
    /// them.
    /// </summary>
    menucontrol menu;
    jetmenucontrol jet;
    shopmenucontrol shop;
    upgrademenucontrol upgrade;
    sellmenucontrol sell;
    sellpage page;
    plate plate;
    missionAI mission;
    jetcontrolmis misjet;
    mischoosebullet mischoose;
    jetAImission1 boss1;
    vsai vs;
    jetcontrol vsjet;
    choosebullet choose;
    /// <summary>
    /// Holds bosses 1 to 5 at indexes 0 to 4 and the VS enemy at index 5.
    /// </summary>
    MonoBehaviour[] bosses;
    GameObject ballgame, missiongame, vsgame;

    /// <summary>
    /// Templates made here are not passed to Add, so WireAll never reaches them; the laser is wired
    /// by hand for that reason.
    /// </summary>
    static GameObject Prefab<T>(string tag) where T : MonoBehaviour, new()
    {
        var p = Engine.Prefab(typeof(T).Name);
        p.tag = tag;
        p.AddComponent<T>();
        // Spawned lets a test count every copy made from this template.
        p.AddComponent<Spawned>();
        return p;
    }

    /// <summary>
    /// Copies entries in order until slots is full, so from must hold at least as many entries as
    /// slots; any extra are ignored.
    /// </summary>
    static void Fill(GameObject[] slots, params GameObject[] from)
    {
        for (int i = 0; i < slots.Length; i++) slots[i] = from[i];
    }

    /// <summary>
    /// Order matters: links and templates are set before WireAll, and panels are hidden before the
    /// first frame, so each panel's scripts first start when Open or a menu shows it.
    /// </summary>
    void Phone()
    {
        menu = Add<menucontrol>();
        jet = Add<jetmenucontrol>();
        shop = Add<shopmenucontrol>();
        upgrade = Add<upgrademenucontrol>();
        sell = Add<sellmenucontrol>();
        page = Add<sellpage>(sell.gameObject);
        // The ball game's root is the plate the balls fall onto, tagged plate.
        ballgame = new GameObject("ballgame") { tag = "plate" };
        plate = Add<plate>(ballgame);
        // The four ball templates carry the tags that tests later use to find or fake each colour
        // of ball.
        Fill(Add<BallAi>(ballgame).ball, Prefab<ballcol>("whiteball"), Prefab<ballcol>("yellowball"), Prefab<ballcol>("redball"), Prefab<ballcol>("purpleball"));
        missiongame = new GameObject("mission") { tag = "playerjet" };
        mission = Add<missionAI>(missiongame);
        misjet = Add<jetcontrolmis>(missiongame);
        mischoose = Add<mischoosebullet>(missiongame);
        // Both fight roots carry the playerjet tag.
        vsgame = new GameObject("vs") { tag = "playerjet" };
        vsjet = Add<jetcontrol>(vsgame);
        choose = Add<choosebullet>(vsgame);
        vs = Add<vsai>();
        boss1 = Add<jetAImission1>();
        bosses = new MonoBehaviour[] { boss1, Add<jetAImission2>(), Add<jetAImission3>(), Add<jetAImission4>(), Add<jetAImission5>(), vs };
        foreach (var boss in bosses)
        {
            boss.gameObject.tag = "enemyjet";
            // Every enemy sits at this one spot, which tests copy onto the player's jet to put it
            // in line for a shot.
            boss.transform.position = new Vector3(200, 45, 0);
        }

        // Chained assignments give every script that links to a panel the very same GameObject, so
        // one script hiding it and another showing it act on one object.
        menu.mainmenu = shop.mainmenu = menu.gameObject;
        menu.ballgame = plate.ballgame = ballgame;
        menu.jetfight = jet.jetmenu = jet.gameObject;
        menu.shop = shop.shopmenu = upgrade.backtoshop = sell.backtoshop = shop.gameObject;
        shop.buy = upgrade.upgrademenu = upgrade.gameObject;
        shop.sell = sell.sellmenu = sell.gameObject;
        jet.mission = mission.jetgame = misjet.jetgame = missiongame;
        jet.vs = vsjet.jetgame = vs.jetgame = vsgame;
        // Every back or quit link leads to the main menu.
        jet.backtomenu = shop.backtomenu = plate.backtomenu = mission.backtomenu = misjet.backtomenu = vs.backtomenu = vsjet.backtomenu = menu.gameObject;
        // The mission script gets only bosses 1, 2 and 5.
        mission.jet1 = boss1.gameObject;
        mission.jet2 = bosses[1].gameObject;
        mission.jet5 = bosses[4].gameObject;
        // The VS enemy aims at the VS root, not at the mission's.
        vs.playerjet = vsgame;

        // Shot templates run white, yellow, red, purple, matching the ball order, and both jets
        // share the same four.
        var shots = new[] { Prefab<bulletmovement>("playerbullet"), Prefab<yellowbulletm>("playerbullet"), Prefab<redbulletm>("playerbullet"), Prefab<purplebulletm>("playerbullet") };
        Fill(misjet.bullet, shots);
        Fill(vsjet.bullet, shots);
        // The purple enemy shot carries the enemylaser tag, not enemybullet.
        var enemyshots = new[] { Prefab<emenywhiteb>("enemybullet"), Prefab<emenyyellowb>("enemybullet"), Prefab<emenyredb>("enemybullet"), Prefab<emenypurpleb>("enemylaser") };
        var laser = Prefab<obslaser>("enemylaser");
        // This laser is fired only by the obstacle jet below, so it gets wired on its own.
        Engine.Wire(laser.GetComponent<obslaser>());
        var jets = Prefab<obsjet>("obstacles");
        jets.GetComponent<obsjet>().enemybullet = laser;
        Fill(mission.obstacles, Prefab<obsblock>("obstacles"), jets);
        foreach (var boss in bosses)
        {
            // The bosses are typed as MonoBehaviour, so each one's public enemybullet field is
            // reached by reflection.
            Fill((GameObject[])boss.GetType().GetField("enemybullet").GetValue(boss), enemyshots);
            // The VS enemy is skipped because its playerjet was already set to the VS root.
            if (boss != vs) boss.GetType().GetField("playerjet").SetValue(boss, missiongame);
        }
        // Creates one object tagged with each of these sound names before wiring.
        foreach (var sound in new[] { "obsblock", "singleshoot", "obselec" }) Tagged(sound);
        WireAll();
        foreach (var panel in new[] { jet.gameObject, shop.gameObject, upgrade.gameObject, sell.gameObject, ballgame, missiongame, vsgame })
            panel.SetActive(false);
        // Boss 1 starts shown, and missionAI hides it while its mission starts; the others start hidden.
        foreach (var unused in new[] { 1, 2, 3, 4, 5 }) bosses[unused].gameObject.SetActive(false);
        // The first frame starts the main menu and boss 1, the only enemy left shown.
        Engine.Frame();
    }

    // Shows a panel as its menu would, and lets its scripts start.
    static void Open(Component panel)
    {
        panel.gameObject.SetActive(true);
        Engine.Frame();
    }

    // A fresh save whose player bought HP, power and sensitivity level 1 (level 1 costs nothing).
    void FreshSaveWithLevel1()
    {
        // The saver is added before the rest of the scene.
        Add<gamesaver>();
        Phone();
        Open(upgrade);
        // Items 0 to 2 are HP, power and sensitivity; item 3 goes back to the shop.
        for (int item = 0; item < 3; item++) Choose(upgrade, item);
        upgrade.gameObject.SetActive(false);
    }

    // Points a menu at an item and presses and releases confirm; the panel it opens starts in the next frame.
    static void Choose(dynamic menu, int item)
    {
        // dynamic lets any menu exposing x, confirm and noconfirm be driven the same way.
        menu.x = item;
        menu.confirm();
        Engine.Frame();
        // Confirm is released before the next Choose, so every call is a fresh press.
        menu.noconfirm();
        Engine.Frame();
    }

    /// <summary>
    /// Reads the AudioSource on the sound object the script was given.
    /// </summary>
    static bool Playing(GameObject sound) => sound.GetComponent<AudioSource>().isPlaying;

    static void Hit(GameObject target, string tag, int times = 1)
    {
        // Each hit is a newly made object with the tag, so times of 2 is two separate contacts.
        for (int i = 0; i < times; i++) Engine.Collide(Tagged(tag), target);
    }

    [Fact]
    public void Menus_move_their_pointer_and_open_the_ball_game_the_jet_fight_and_the_shop()
    {
        Phone();
        // gamelvl 2 leaves Jet VS unlocked for the choice below.
        PlayerPrefs.SetInt("gamelvl", 2);
        menu.arrowdown();
        Engine.Frame();
        // One press down moves the shown pointer from item 0 to item 1 and plays the UI sound.
        Assert.True(menu.menupoint[1].activeSelf && !menu.menupoint[0].activeSelf);
        Assert.True(Playing(menu.uiaud));
        // Item 1 of the main menu is the jet fight, item 2 the shop and item 0 the ball game.
        Choose(menu, 1);
        Assert.True(jet.gameObject.activeSelf);
        Assert.False(menu.gameObject.activeSelf);
        Choose(jet, 0);
        Assert.True(missiongame.activeSelf && misjet.enterjetmis && menu.isplaygame);
        // The jet menu is shown again by hand before each next choice.
        Open(jet);
        Choose(jet, 1);
        Assert.True(jet.isplayvs && vsgame.activeSelf && vsjet.enterjetvs);
        Open(jet);
        Choose(jet, 2);
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(jet.gameObject.activeSelf);

        Choose(menu, 2);
        Assert.True(shop.gameObject.activeSelf);
        Choose(shop, 0);
        Assert.True(upgrade.gameObject.activeSelf && !shop.gameObject.activeSelf);
        // The back items are the last ones: 3 in the upgrade menu, 4 in the sell menu and 2 in the
        // shop.
        Choose(upgrade, 3);
        Assert.True(shop.gameObject.activeSelf && !upgrade.gameObject.activeSelf);
        Choose(shop, 1);
        Assert.True(sell.gameObject.activeSelf && !shop.gameObject.activeSelf);
        Choose(sell, 4);
        Assert.True(shop.gameObject.activeSelf && !sell.gameObject.activeSelf);
        Choose(shop, 2);
        Assert.True(menu.gameObject.activeSelf && !shop.gameObject.activeSelf);
        Choose(menu, 0);
        Assert.True(ballgame.activeSelf && menu.isplaygame && plate.enterballgame);
    }

    [Fact]
    public void Every_menus_pointer_stays_in_its_range()
    {
        Phone();
        var menus = new MonoBehaviour[] { menu, jet, shop, upgrade, sell };
        // Highest pointer index for each menu in the same order, matching the back items chosen in
        // the first test.
        var last = new[] { 2, 2, 2, 3, 4 };
        for (int i = 0; i < menus.Length; i++)
        {
            dynamic m = menus[i];
            Open(menus[i]);
            m.arrowup();
            Engine.Frame();
            Assert.Equal(0, (int)m.x);
            // Six presses pass every menu's last item, so x must stop at that item.
            for (int step = 0; step < 6; step++) m.arrowdown();
            Engine.Frame();
            Assert.Equal(last[i], (int)m.x);
            Assert.True(m.menupoint[last[i]].activeSelf);
        }
    }

    /// <summary>
    /// At gamelvl 1 the VS item stays shut and plays the wrong sound; at 2 it opens.
    /// </summary>
    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void Jet_VS_is_locked_before_chapter_2(int gamelvl, bool opens)
    {
        Phone();
        PlayerPrefs.SetInt("gamelvl", gamelvl);
        Open(jet);
        Choose(jet, 1);
        Assert.Equal(opens, vsgame.activeSelf);
        Assert.Equal(!opens, Playing(jet.wrong));
    }

    [Fact]
    public void Holding_confirm_on_the_locked_VS_plays_the_wrong_sound_once()
    {
        Phone();
        PlayerPrefs.SetInt("gamelvl", 1);
        Open(jet);
        // Confirm is pressed and then held without noconfirm.
        jet.x = 1;
        jet.confirm();
        Engine.Frame();
        // The sound is stopped while confirm is still held; the next frame must not start it
        // again.
        jet.wrong.GetComponent<AudioSource>().Stop();
        Engine.Frame();
        Assert.False(Playing(jet.wrong));
    }

    [Fact]
    public void Ball_catch_makes_balls_counts_the_plates_colour_and_ends_at_0_lives()
    {
        // With 4 white balls saved, one white catch must leave 5.
        PlayerPrefs.SetInt("Gwhiteballnum", 4);
        Phone();
        Choose(menu, 0);
        // No ball exists at 4.9 s and one does by 5.1 s.
        Engine.Run(4.9f);
        Assert.Null(GameObject.FindWithTag("whiteball"));
        Engine.Run(0.2f);
        var ball = GameObject.FindWithTag("whiteball");
        // A new ball starts at y 37.5, somewhere between x 183 and 216.
        Assert.Equal(37.5f, ball.transform.position.y);
        Assert.InRange(ball.transform.position.x, 183f, 216f);
        Assert.Equal(200f, ballgame.transform.position.x);
        // Each move right adds 3, taking 200 to 203.
        plate.movetoright();
        Assert.Equal(203f, ballgame.transform.position.x);
        // Eight more moves would reach 203 + 24 = 227, but the plate stops at 216.
        for (int i = 0; i < 8; i++) plate.movetoright();
        Engine.Frame();
        Assert.Equal(216f, ballgame.transform.position.x);

        Engine.Collide(ball, ballgame);
        Engine.Frame();
        Assert.False(ball);
        Assert.Equal("X1", Shown(plate.whitet));
        // One yellow contact leaves 2 lives, and two reds after it end the game.
        Hit(ballgame, "yellowball");
        Engine.Frame();
        Assert.Equal("LIFE : 2", Shown(plate.lifet));
        Assert.True(Until(() => GameObject.FindWithTag("yellowball"), 60f));

        Hit(ballgame, "redball", 2);
        Engine.Frame();
        Assert.Equal("GameOver", Shown(plate.gameovert));
        // 3.1 s after game over, the catch is saved, the ball game closes and the main menu
        // returns.
        Engine.Run(3.1f);
        Assert.Equal(5, Pref("Gwhiteballnum"));
        Assert.False(ballgame.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(menu.isplaygame);
    }

    [Fact]
    public void Quitting_the_ball_game_counts_down_3_2_and_ends_it()
    {
        Phone();
        Open(plate);
        // The quit countdown shows 3, then 2 one second later, and ends the game within 3 seconds.
        plate.isquiting();
        Engine.Frame();
        Assert.Equal("3", Shown(plate.quitcounter));
        Engine.Run(1f);
        Assert.Equal("2", Shown(plate.quitcounter));
        Engine.Run(2f);
        Assert.Equal("GameOver", Shown(plate.gameovert));
    }

    [Fact]
    public void Mission_1_sends_obstacles_then_the_boss_whose_fall_saves_the_next_mission()
    {
        // The un-prefixed count is set before the saver runs; after one shot the prefixed count
        // reads 29.
        PlayerPrefs.SetInt("whiteballnum", 30);
        FreshSaveWithLevel1();
        Open(jet);
        Choose(jet, 0);
        Assert.Equal("Mission 1", Shown(mission.missiontxt));
        // At HP level 1 the jet starts at 100.
        Assert.Equal(100f, misjet.playerhp);
        // The first obstacle comes between 5.8 s and 8.4 s.
        Engine.Run(5.8f);
        Assert.Null(GameObject.FindWithTag("obstacles"));
        Engine.Run(2.6f);
        var block = GameObject.FindWithTag("obstacles");
        // A block needs two player shots.
        Hit(block, "playerbullet", 2);
        Engine.Frame();
        Assert.False(block);
        // Boss 1 is shown by 42.4 s into the mission.
        Engine.Run(34f);
        Assert.True(boss1.gameObject.activeSelf);

        misjet.openfire();
        Engine.Frame();
        var shot = GameObject.FindWithTag("playerbullet");
        Assert.Equal(29, misjet.whitenum);
        Engine.Collide(shot, boss1.gameObject);
        // At power level 1 one shot leaves boss 1 at 95.
        Assert.Equal(95f, boss1.enemyhp);
        // One enemy bullet, one laser and one obstacle together take the jet from 100 to 80.
        Hit(missiongame, "enemybullet");
        Hit(missiongame, "enemylaser");
        Hit(missiongame, "obstacles");
        Assert.Equal(80f, misjet.playerhp);

        // 19 more shots of 5 each take 95 to 0.
        Hit(boss1.gameObject, "playerbullet", 19);
        Engine.Frame();
        Assert.Equal("YEAH~!", Shown(mission.wingame));
        Engine.Run(2.1f);
        // Winning mission 1 saves mission level 2 and the balls left.
        Assert.Equal(2, Pref("Gmissionlvl"));
        Assert.Equal(29, Pref("Gwhiteballnum"));
        Assert.False(missiongame.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
    }

    [Fact]
    public void After_mission_1_is_won_mission_2_shows_the_balls_left_and_meets_boss_2_after_its_obstacles()
    {
        // Three white balls are saved; selling one below leaves the X2 shown in mission 2.
        PlayerPrefs.SetInt("whiteballnum", 3);
        FreshSaveWithLevel1();
        Open(jet);
        Choose(jet, 0);
        // At 42.1 s into mission 1, boss 2 is still hidden.
        Engine.Run(42.1f);
        Assert.False(bosses[1].gameObject.activeSelf);
        Hit(boss1.gameObject, "playerbullet", 20);
        Engine.Run(2.2f);
        Open(sell);
        // Sells one white ball, so 3 becomes 2.
        Choose(sell, 0);
        sell.gameObject.SetActive(false);
        Open(jet);
        Choose(jet, 0);
        Assert.Equal("Mission 2", Shown(mission.missiontxt));
        Assert.Equal("X2", Shown(mischoose.whitet));
        // In mission 2, boss 2 appears between 41.5 s and 42.5 s, and nothing has been won yet.
        Engine.Run(41.5f);
        Assert.Equal("", Shown(mission.wingame));
        Engine.Run(1f);
        Assert.True(bosses[1].gameObject.activeSelf);
    }

    [Fact]
    public void A_mission_lost_at_0_HP_keeps_the_balls_left_and_returns_to_the_menu()
    {
        // Three yellow balls; one yellow shot leaves the 2 saved after the loss.
        PlayerPrefs.SetInt("yellowballnum", 3);
        FreshSaveWithLevel1();
        Open(misjet);
        // Moves the chosen shot from white to yellow.
        mischoose.nextbullet();
        Engine.Frame();
        misjet.openfire();
        // A quit started here must not carry into the next mission.
        misjet.isquiting();
        Engine.Run(1.5f);
        // Ten lasers of 10 each take 100 HP to 0.
        Hit(missiongame, "enemylaser", 10);
        Engine.Frame();
        Assert.Equal("YOU LOSE", Shown(misjet.gameover));
        Engine.Run(2.1f);
        Assert.Equal(2, Pref("Gyellowballnum"));
        Assert.False(missiongame.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        // The next mission's quit counts down from the start.
        Open(misjet);
        // A fresh quit in the next mission shows 3 again.
        misjet.isquiting();
        Engine.Frame();
        Assert.Equal("3", Shown(misjet.quitcounter));
    }

    /// <summary>
    /// White and yellow fire one shot at y 8.5, red three at y 8.5, and purple one at y 55.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 8.5f)]
    [InlineData(1, 1, 8.5f)]
    [InlineData(2, 3, 8.5f)]
    [InlineData(3, 1, 55f)]
    public void Each_ball_type_fires_its_own_shot_and_none_left_plays_no_ammo(int type, int shots, float y)
    {
        // Exactly one ball of each colour, so the second shot has none left.
        foreach (var ball in new[] { "Gwhiteballnum", "Gyellowballnum", "Gredballnum", "Gpurpleballnum" })
            PlayerPrefs.SetInt(ball, 1);
        PlayerPrefs.SetInt("Ghitpointlvl", 1);
        Phone();
        Open(misjet);
        // Picks the ball type directly instead of stepping through it.
        misjet.cbullet.pos = type;
        misjet.openfire();
        Engine.Frame();
        // Reads the height of the first player shot found.
        Assert.Equal(y, GameObject.FindWithTag("playerbullet").transform.position.y);
        Engine.Frame();
        Assert.Equal(shots, Spawned.count);
        Assert.False(Playing(misjet.noammo));
        // With no ball left, firing plays the no-ammo sound and makes no copy.
        misjet.openfire();
        Engine.Frame();
        Assert.True(Playing(misjet.noammo));
        Engine.Frame();
        // The copy count is unchanged from the first shot.
        Assert.Equal(shots, Spawned.count);
    }

    [Fact]
    public void Every_boss_loses_the_bought_power_levels_damage_and_fires_when_the_player_is_below()
    {
        // At power level 2 each hit costs an enemy 10, twice level 1's 5.
        PlayerPrefs.SetInt("Gpowerlvl", 2);
        PlayerPrefs.SetInt("Ghitpointlvl", 1);
        Phone();
        Open(misjet);
        // Both jets are shown, so every enemy, including the VS one, has a player to aim at.
        Open(vsjet);
        foreach (dynamic boss in bosses)
        {
            // Each enemy is shown in turn and hidden again once checked.
            Open(boss);
            float hp = boss.enemyhp;
            Hit(boss.gameObject, "playerbullet");
            Assert.Equal(hp - 10f, boss.enemyhp);
            int before = Spawned.count;
            // Up to 15 s, moving both player jets onto the enemy each frame until a new shot is
            // counted.
            Assert.True(Until(() =>
            {
                missiongame.transform.position = vsgame.transform.position = boss.transform.position;
                return Spawned.count > before;
            }, 15f));
            boss.gameObject.SetActive(false);
        }
        // Boss 5 draws the next type as it fires; each shot keeps its own: w, yy, rrrr or pppp.
        Spawned.kinds = "";
        bosses[4].gameObject.SetActive(true);
        // 1000 frames with the player held under boss 5 give it many shots to group.
        for (int frame = 0; frame < 1000; frame++)
        {
            missiongame.transform.position = bosses[4].transform.position;
            Engine.Frame();
        }
        // For example, wyyrrrrpppp matches, while a lone y does not.
        Assert.Matches("^(w|yy|rrrr|pppp)+$", Spawned.kinds);
        Assert.Contains("pppp", Spawned.kinds);
        bosses[4].gameObject.SetActive(false);

        // Boss 2 fires its burst one shot at a time.
        Spawned.count = 0;
        // Boss 2's first counted shot must be a single one within 5 seconds.
        bosses[1].gameObject.SetActive(true);
        Assert.True(Until(() =>
        {
            missiongame.transform.position = bosses[1].transform.position;
            return Spawned.count > 0;
        }, 5f));
        Assert.Equal(1, Spawned.count);
    }

    [Fact]
    public void Boss_4_hides_with_its_bars_once_its_drawn_wait_is_over()
    {
        PlayerPrefs.SetInt("Ghitpointlvl", 1);
        Phone();
        Open(misjet);
        var boss4 = (jetAImission4)bosses[3];
        // Sets boss 4's own drawn wait to 2 before it starts.
        Set(boss4, "ranshootT", 2);
        Open(boss4);
        // After 3 s the 2 s wait is over and the red bar is fully transparent.
        Engine.Run(3f);
        Assert.Equal(0f, boss4.redbar.GetComponent<Image>().color.a);
    }

    [Fact]
    public void Mission_2s_obstacle_jets_fire_lasers_that_light_up_and_cost_10_on_contact()
    {
        // Mission level 2 is saved directly, so the mission opens as Mission 2.
        PlayerPrefs.SetInt("Gmissionlvl", 2);
        PlayerPrefs.SetInt("Ghitpointlvl", 1);
        Phone();
        Open(misjet);
        Assert.Equal("Mission 2", Shown(mission.missiontxt));
        // An obstacle jet fires a laser within 9 seconds.
        Assert.True(Until(() => GameObject.FindWithTag("enemylaser"), 9f));
        var laser = GameObject.FindWithTag("enemylaser");
        Engine.Collide(laser, missiongame);
        Engine.Frame();
        // Contact swaps the laser's texture to its second image.
        Assert.Same(laser.GetComponent<obslaser>().imgs[1], laser.GetComponent<Renderer>().material.GetTexture("_MainTex"));
        // One laser contact takes HP from 100 to 90.
        Assert.Equal(90f, misjet.playerhp);
    }

    void StartVS()
    {
        // VS needs gamelvl 2, and the level 1 upgrades come from the fresh save.
        PlayerPrefs.SetInt("gamelvl", 2);
        FreshSaveWithLevel1();
        Open(jet);
        Choose(jet, 1);
        // Phone hid the VS enemy with the other enemies, so it is shown here.
        vs.gameObject.SetActive(true);
        // Puts the enemy at y 74 above the player's row.
        vs.transform.position = new Vector3(200, 74, 0);
        Engine.Frame();
    }

    [Fact]
    public void Jet_VS_enemy_fires_at_the_player_below_and_a_win_raises_its_level()
    {
        StartVS();
        Assert.Equal(100f, vsjet.playerhp);
        Assert.Equal(140f, vs.enemyhp);
        // With no saved enemy level the enemy has 140 HP and fires for 10.
        Assert.Equal(10, vs.shootpower);
        // The first enemy shot comes within 0.6 seconds.
        Engine.Run(0.6f);
        Assert.NotNull(GameObject.FindWithTag("enemybullet"));
        // Each shot keeps the type it was fired with: one white or three yellow, while the level redraws the type.
        for (int frame = 0; frame < 500; frame++)
        {
            vsgame.transform.position = vs.transform.position;
            Engine.Frame();
        }
        // For example, wyyyw matches, while a pair of y does not.
        Assert.Matches("^(w|yyy)+$", Spawned.kinds);
        Hit(vsgame, "enemybullet");
        // One enemy bullet takes 100 to 90.
        Assert.Equal(90f, vsjet.playerhp);

        // 28 shots of 5 each take 140 to 0.
        Hit(vs.gameObject, "playerbullet", 28);
        Engine.Frame();
        Assert.Equal("YEAH~!", Shown(vs.wingame));
        Engine.Run(2.1f);
        // With no saved enemy level the win saves 1.
        Assert.Equal(1, Pref("Genemylvl"));
        Assert.False(vsgame.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
    }

    [Fact]
    public void Jet_VS_lost_at_0_HP_returns_to_the_menu()
    {
        StartVS();
        vsjet.isquiting();
        Engine.Run(1.5f);
        Hit(vsgame, "enemybullet", 10);
        Engine.Frame();
        Assert.Equal("YOU LOSE", Shown(vsjet.gameover));
        Engine.Run(2.1f);
        Assert.False(vsgame.activeSelf);
        Assert.True(menu.gameObject.activeSelf);
        // The next fight's quit counts down from the start.
        Open(jet);
        Choose(jet, 1);
        vsjet.isquiting();
        Engine.Frame();
        Assert.Equal("3", Shown(vsjet.quitcounter));
    }

    [Theory]
    [InlineData(2, 140f, 160f, 15)]
    [InlineData(5, 160f, 200f, 20)]
    public void A_VS_fight_starts_at_the_saved_levels_HP_and_a_win_moves_the_enemy_to_the_next_levels(int level, float first, float hp, int power)
    {
        // At level 2 the enemy starts at 140 and moves on to 160 and 15; at level 5 it starts at
        // 160 and moves on to 200 and 20.
        PlayerPrefs.SetInt("enemylvl", level);
        StartVS();
        Assert.Equal(first, vs.enemyhp);
        // Setting HP to 0 wins the fight without firing.
        vs.enemyhp = 0;
        Engine.Run(2.2f);
        Assert.Equal(level + 1, Pref("Genemylvl"));
        // After the win the enemy already holds the next level's HP and power.
        Assert.Equal(hp, vs.enemyhp);
        Assert.Equal(power, vs.shootpower);
    }

    [Fact]
    public void The_older_VS_enemy_fires_at_the_player_below_loses_the_bought_damage_and_ends_the_game()
    {
        // At power level 3 a hit costs 15, so one hit leaves 85.
        PlayerPrefs.SetInt("Gpowerlvl", 3);
        PlayerPrefs.SetInt("Ghitpointlvl", 1);
        Phone();
        Open(vsjet);
        // This enemy is added after WireAll and so is wired on its own.
        var enemy = Add<jetAI>();
        enemy.playerjet = new GameObject("player");
        Engine.Wire(enemy);
        // It fires the player's shot templates, so Spawned counts its shots.
        Fill(enemy.enemybullet, vsjet.bullet);
        enemy.jetgame = vsgame;
        // A shot is counted within 5 seconds even though playerjet is a bare object.
        Assert.True(Until(() => Spawned.count > 0, 5f));
        Hit(enemy.gameObject, "playerbullet");
        Assert.Equal(85f, enemy.enemyhp);
        enemy.enemyhp = 0;
        Engine.Frame();
        Assert.Equal("YEAH~!", Shown(enemy.wingame));
        Engine.Run(2.1f);
        Assert.False(vsgame.activeSelf);
        // Winning against this enemy sets the jet's new-game flag and closes the fight.
        Assert.True(vsjet.playernewgame);
    }

    [Fact]
    public void Shop_upgrades_cost_10_20_15_a_level_and_selling_balls_gives_1_3_5_10_coins()
    {
        foreach (var level in new[] { "Ghitpointlvl", "Gpowerlvl", "Gsensitivitylvl" })
            PlayerPrefs.SetInt(level, 1);
        // Level 1 upgrades cost 10 + 20 + 15 = 45, leaving 5 of 50 coins.
        PlayerPrefs.SetInt("Gcoin", 50);
        Phone();
        Open(upgrade);
        for (int item = 0; item < 3; item++) Choose(upgrade, item);
        // All three levels rise to 2 and the coins fall to 5.
        Assert.Equal((2, 2, 2, 5), (Pref("Ghitpointlvl"), Pref("Gpowerlvl"), Pref("Gsensitivitylvl"), Pref("Gcoin")));
        Engine.Frame();
        Assert.Equal("(2)", Shown(upgrade.hplvl));
        // HP at level 2 now costs 20.
        Assert.Equal("20", Shown(upgrade.hpcost));
        Assert.Equal("coin(s) : 5", Shown(upgrade.coinnum));

        foreach (var ball in new[] { "Gwhiteballnum", "Gyellowballnum", "Gredballnum", "Gpurpleballnum" })
            PlayerPrefs.SetInt(ball, 2);
        Open(sell);
        for (int item = 0; item < 4; item++) Choose(sell, item);
        // Selling one ball of each colour gives 1, 3, 5 and 10, so 5 becomes 24.
        Assert.Equal(5 + 1 + 3 + 5 + 10, Pref("Gcoin"));
        Engine.Frame();
        Assert.Equal("1", Shown(page.whiteballnum));
        Assert.Equal("1", Shown(page.purpleballnum));
        // The page shows 1 ball left of each colour and the new coin total.
        Assert.Equal("coin(s) : 24", Shown(page.coinnum));
    }

    [Fact]
    public void Too_few_coins_or_balls_buy_and_sell_nothing_and_maxed_levels_stop()
    {
        // HP 10 and power 5 are shown as maxed, and sensitivity level 1 costs 15, one more than
        // the 14 coins.
        PlayerPrefs.SetInt("Ghitpointlvl", 10);
        PlayerPrefs.SetInt("Gpowerlvl", 5);
        PlayerPrefs.SetInt("Gsensitivitylvl", 1);
        PlayerPrefs.SetInt("Gcoin", 14);
        Phone();
        Open(upgrade);
        // None of the three choices changes a level or the coins.
        for (int item = 0; item < 3; item++) Choose(upgrade, item);
        Assert.Equal((10, 5, 1, 14), (Pref("Ghitpointlvl"), Pref("Gpowerlvl"), Pref("Gsensitivitylvl"), Pref("Gcoin")));
        Assert.Equal("(max)", Shown(upgrade.hplvl));
        Assert.Equal("-", Shown(upgrade.powercost));
        Assert.Equal("(1)", Shown(upgrade.senlvl));

        Open(sell);
        Choose(sell, 0);
        // Selling white with none saved gives no coin and leaves the count at 0.
        Assert.Equal(14, Pref("Gcoin"));
        Assert.Equal(0, Pref("Gwhiteballnum"));
    }

    /// <summary>
    /// Sums the four colours' ad-won counts.
    /// </summary>
    static int AdBalls() => Pref("awawhiteballnum") + Pref("awayellowballnum") + Pref("awaredballnum") + Pref("awapurpleballnum");

    [Fact]
    public void A_finished_ad_gives_5_balls_of_a_drawn_colour_with_its_picture_until_5_ads_then_a_tap_gives_nothing()
    {
        // The button is wired as soon as it is added and is not part of Phone.
        var ad = Wired<RewardedAdsButton>();
        var button = ad.GetComponent<Button>();
        Engine.Frame();
        Assert.Equal("Not Enough Balls?", Shown(ad.btntext));
        Assert.Equal("Watch Ad!", Shown(ad.btntext1));
        var award = ad.awardsign.GetComponent<Image>();
        var colours = new[] { "awawhiteballnum", "awayellowballnum", "awaredballnum", "awapurpleballnum" };
        // Each seed makes the click draw white, yellow, red and purple in turn.
        var draws = new[] { 1, 0, 2, 8 };
        for (int colour = 0; colour < 4; colour++)
        {
            // Seeds the draw before the frame and click that use it.
            Random.InitState(draws[colour]);
            Engine.Frame();
            Engine.Click(button);
            Assert.Equal(5, Pref(colours[colour]));
            Assert.Same(ad.awardimgs[colour], award.sprite);
        }
        // After four ads the button still works for a fifth.
        Engine.Frame();
        Assert.True(button.enabled);
        // The fifth ad brings the total to 5 × 5 = 25 and disables the button.
        Engine.Click(button);
        Engine.Frame();
        Assert.Equal(25, AdBalls());
        // The button is now off and says so, and further taps add nothing.
        Assert.False(button.enabled);
        Assert.Equal("That's enough!", Shown(ad.btntext));
        Engine.Click(button);
        Assert.Equal(25, AdBalls());
    }

    [Fact]
    public void Balls_won_from_ads_are_kept_through_a_restart_and_reach_the_game()
    {
        var ad = Wired<RewardedAdsButton>();
        Engine.Frame();
        // Two finished ads give 10 balls between them.
        Engine.Click(ad.GetComponent<Button>());
        Engine.Click(ad.GetComponent<Button>());
        // The app starts again: the scene is gone, the prefs stay.
        Application.LoadLevel("ch1");
        Engine.Frame();
        // A new saver and ad button start on the kept prefs.
        Add<gamesaver>();
        Wired<RewardedAdsButton>();
        Engine.Frame();
        // The 10 ad balls now appear in the game's ball counts.
        Assert.Equal(10, Pref("Gwhiteballnum") + Pref("Gyellowballnum") + Pref("Gredballnum") + Pref("Gpurpleballnum"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "Video Skipped!")]
    [InlineData(ShowResult.Failed, "Video failed!")]
    public void An_ad_not_finished_gives_nothing_and_says_so(ShowResult outcome, string says)
    {
        var ad = Wired<RewardedAdsButton>();
        Engine.Frame();
        // The ad's result is set before the click shows it.
        Monetization.outcome = outcome;
        Engine.Click(ad.GetComponent<Button>());
        Assert.Equal(says, Shown(ad.btntext));
        Assert.Equal("Try Again", Shown(ad.btntext1));
        // Neither a skipped nor a failed ad adds any ball.
        Assert.Equal(0, AdBalls());
    }
}
