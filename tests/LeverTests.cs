/*
 * Checks the lever level: eight levers raised by holding Space inside their levertrig, and LeverAI
 * opening doors, unlocking lever 8 and slowing a spinner. It also covers doors, closing triggers,
 * the end door, the view change, the effect switch and the flashlights. Lever<T> places each lever
 * at the bottom of its slot, y 2.25, and links its own trigger; Pull enters that trigger and holds
 * Space for a given time. In these tests 6.1 s of holding brings a lever to the top, where
 * pullontop is set.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The lever level, the player entering triggers as the host reports.
public class LeverTests : SceneTest
{
    /// <summary>
    /// Fetched by tag in each test after the scene is built.
    /// </summary>
    GameObject player;

    // A lever resting at the bottom of its slot, with a trigger of its own.
    T Lever<T>(out levertrig trig) where T : MonoBehaviour, new()
    {
        var lever = Add<T>();
        lever.transform.position = new Vector3(0, 2.25f, 0);
        trig = Add<levertrig>();
        // T must declare a public instance field named levertrigscpt; otherwise GetField returns
        // null and SetValue throws.
        lever.GetType().GetField("levertrigscpt").SetValue(lever, trig);
        return lever;
    }

    void Pull(levertrig trig, float seconds)
    {
        // Pull never leaves the trigger, so a later Space press still acts on this lever, as the
        // final lever 4 drop relies on.
        Engine.Trigger(trig.gameObject, player);
        Engine.Press(KeyCode.Space);
        Engine.Run(seconds);
        Engine.Release(KeyCode.Space);
        Engine.Frame();
    }

    [Fact]
    public void Levers_raised_to_the_top_open_their_doors_unlock_lever_8_and_slow_the_spinner()
    {
        var ai = Add<LeverAI>();
        var l1 = Lever<lever1>(out var t1);
        Lever<lever2>(out _);
        Lever<lever3>(out _);
        var l4 = Lever<lever4>(out var t4);
        Lever<lever5>(out _);
        var l6 = Lever<lever6>(out var t6);
        Lever<lever7>(out _);
        var l8 = Lever<lever8>(out var t8);
        ai.L8col = t8.gameObject;
        WireAll();
        player = Tagged("Player");
        var l8col = ai.L8col.GetComponent<BoxCollider>();
        // The collider starts disabled so that enabling it shows the unlock.
        l8col.enabled = false;
        // The inner lines change at 2.1 s and 7.1 s.
        Engine.Run(2.1f);
        Assert.Equal("Am i dreaming??", ai.selftxt.text);
        Engine.Run(5f);
        Assert.Equal("So Weird... Where am i?", ai.selftxt.text);
        // While still locked, lever 8 does not move from 2.25 after 1 s of Space.
        Pull(t8, 1f);
        Assert.Equal(2.25f, l8.transform.position.y);

        // Lever 1 at the top opens door1, which keeps rising over the next 0.2 s.
        Pull(t1, 6.1f);
        Assert.True(l1.pullontop);
        float y = ai.door1.transform.position.y;
        Engine.Run(0.2f);
        Assert.True(ai.door1.transform.position.y > y);

        // Lever 6 at the top enables L8col and shows "Lever Unlocked!"; after that, 1 s on lever 8
        // lifts it.
        Pull(t6, 6.1f);
        Assert.True(l8col.enabled);
        Assert.Equal("Lever Unlocked!", ai.Gametxt.text);
        Pull(t8, 1f);
        Assert.True(l8.transform.position.y > 2.25f);
        // Leaving lever 8's trigger keeps later Space presses off it.
        Engine.Untrigger(t8.gameObject, player);

        // The spinner turns 10° per frame until lever 4 is up, then 2°. eulerAngles wraps into
        // 0–360, hence the % 360, and the values are compared to 3 decimal places.
        float z = ai.spin.transform.eulerAngles.z;
        Engine.Frame();
        Assert.Equal((z + 10) % 360, ai.spin.transform.eulerAngles.z, 3);
        Pull(t4, 6.1f);
        Assert.True(Bool(ai.door4, "open"));
        z = ai.spin.transform.eulerAngles.z;
        Engine.Frame();
        Assert.Equal((z + 2) % 360, ai.spin.transform.eulerAngles.z, 3);

        // Still inside lever 4's trigger, a fresh press drops it: pullontop is cleared and y is
        // back to about 2.25 (under 2.26).
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.False(l4.pullontop);
        Assert.True(l4.transform.position.y < 2.26f);
    }

    [Fact]
    public void The_game_text_stays_hidden_until_a_lever_is_up_and_a_lever_at_the_top_does_not_hurry_the_inner_lines()
    {
        var ai = Add<LeverAI>();
        Lever<lever1>(out var t1);
        Lever<lever2>(out _);
        Lever<lever3>(out _);
        Lever<lever4>(out _);
        Lever<lever5>(out _);
        Lever<lever6>(out _);
        Lever<lever7>(out _);
        WireAll();
        player = Tagged("Player");
        // Gametxt starts with alpha 0 and is still at 0 after 0.5 s.
        ai.Gametxt.color = new Color(1, 1, 1, 0);
        Engine.Run(0.5f);
        Assert.Equal(0f, ai.Gametxt.color.a);
        // Raising lever 1 takes until about 6.6 s plus a frame. The first line still shows 0.3 s
        // later and the second 0.2 s after that, the same 7.1 s switch as without a raised lever.
        Pull(t1, 6.1f);
        Engine.Run(0.3f);
        Assert.Equal("Am i dreaming??", ai.selftxt.text);
        Engine.Run(0.2f);
        Assert.Equal("So Weird... Where am i?", ai.selftxt.text);
    }

    [Fact]
    public void A_lever_outside_its_trigger_does_not_move()
    {
        var lever = Lever<lever3>(out var trig);
        player = Tagged("Player");
        // Outside the trigger, 3 s of Space leaves the lever at 2.25. Inside for 1 s it rises, and
        // after leaving it holds that height for another second.
        Engine.Press(KeyCode.Space);
        Engine.Run(3f);
        Assert.Equal(2.25f, lever.transform.position.y);
        Engine.Trigger(trig.gameObject, player);
        Engine.Run(1f);
        Engine.Untrigger(trig.gameObject, player);
        float y = lever.transform.position.y;
        Assert.True(y > 2.25f);
        Engine.Run(1f);
        Assert.Equal(y, lever.transform.position.y);
    }

    [Fact]
    public void Lever_8_opens_its_doors_collider_at_the_top_and_closes_it_again_when_dropped()
    {
        var lever = Lever<lever8>(out var trig);
        lever.doortrigscpt = Add<doortrig>();
        WireAll();
        player = Tagged("Player");
        var collider = lever.door.GetComponent<BoxCollider>();
        // The door collider starts off and lever 8 at the top enables it. Space inside the door
        // trigger then drops the lever, disables the collider and clears istrig.
        collider.enabled = false;
        Pull(trig, 6.1f);
        Assert.True(lever.pullontop && collider.enabled);
        Engine.Trigger(lever.doortrigscpt.gameObject, player);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.False(lever.pullontop || collider.enabled || lever.doortrigscpt.istrig);
    }

    [Fact]
    public void Doors_open_on_space_in_reach_closing_triggers_shut_them_and_the_end_door_lights_up()
    {
        Add<doortrig>();
        var door = Wired<doorcontrol>();
        player = Tagged("Player");
        // Space in reach opens the door, and a press 1.3 s later closes it.
        Engine.Trigger(door.doortrigscpt.gameObject, player);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.True(Bool(door, "open") && door.isopen);
        Engine.Release(KeyCode.Space);
        Engine.Run(1.3f);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.False(Bool(door, "open") || door.isopen);

        var close4 = Wired<door4closetri>();
        var close8 = Wired<door8closetri>();
        Engine.Frame();
        // Both door animators are forced open. Entering each closing trigger closes its door at
        // once, with no frame in between, and close4 has disabled itself by 3.1 s.
        close4.door4.GetComponent<Animator>().SetBool("open", true);
        close8.door8.GetComponent<Animator>().SetBool("open", true);
        Engine.Trigger(close4.gameObject, player);
        Engine.Trigger(close8.gameObject, player);
        Assert.False(Bool(close4.door4, "open") || Bool(close8.door8, "open"));
        Engine.Run(3.1f);
        Assert.False(close4.enabled);

        var end = Wired<enddoortri>();
        Engine.Frame();
        Engine.Trigger(end.gameObject, player);
        // The end door is open by 5 s with its light near 20, and the light reaches 55 by 15 s.
        Engine.Run(5f);
        Assert.True(Bool(end.enddoor, "open"));
        Assert.InRange(end.tlight.GetComponent<Light>().intensity, 19f, 21f);
        Engine.Run(10f);
        Assert.Equal(55f, end.tlight.GetComponent<Light>().intensity);

        var view = Add<changeview>();
        var viewtri = Add<changeviewtri>();
        WireAll();
        Engine.Frame();
        // Holding D for 1 s while the view trigger holds the ch5changev object sets changeview and
        // moves the view to x 2.5.
        Engine.Trigger(viewtri.gameObject, Tagged("ch5changev"));
        Engine.Press(KeyCode.D);
        Engine.Run(1f);
        Assert.True(Bool(view, "changeview"));
        Assert.Equal(2.5f, view.transform.position.x, 3);

        var effect = Wired<ch5effectofftri>();
        // Entering the effect trigger turns the camera's ScreenSpaceAmbientObscurance off without
        // waiting a frame.
        Engine.Trigger(effect.gameObject, player);
        Assert.False(effect.playercamera.GetComponent<ScreenSpaceAmbientObscurance>().enabled);
    }

    [Fact]
    public void A_door_just_opened_cannot_be_closed_for_1_2_seconds()
    {
        Add<doortrig>();
        var door = Wired<doorcontrol>();
        Engine.Frame();
        Engine.Trigger(door.doortrigscpt.gameObject, Tagged("Player"));
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Engine.Release(KeyCode.Space);
        // The previous door check closes with a press at 1.3 s; here the press at 1 s falls inside
        // the lockout, so the door stays open.
        Engine.Run(1f);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.True(door.isopen && Bool(door, "open"));
    }

    [Fact]
    public void Flashlights_light_after_F_held_2_seconds_and_the_body_cam_turns_and_pulses()
    {
        var hand = Add<ch5flashlight>();
        var body = Add<flashlight>();
        var handlight = hand.GetComponent<Light>();
        var bodylight = body.GetComponent<Light>();
        handlight.intensity = 0;
        Engine.Frame();
        Engine.Press(KeyCode.F);
        Engine.Frame();
        // The body light is 0.5 after one frame of F. The hand light stays at 0 until F has been
        // held between 1.8 and 2.3 s, then reads 1 while the body light drops to 0 and reaches 1.8
        // by 2.6 s.
        Assert.Equal(0.5f, bodylight.intensity);
        Engine.Run(1.8f);
        Assert.Equal(0f, handlight.intensity);
        Engine.Run(0.5f);
        Assert.Equal(1f, handlight.intensity);
        Assert.Equal(0f, bodylight.intensity);
        Engine.Run(0.3f);
        Assert.Equal(1.8f, bodylight.intensity);
        // On release the hand light is 0 by the next frame and the body light by 0.3 s.
        Engine.Release(KeyCode.F);
        Engine.Frame();
        Assert.Equal(0f, handlight.intensity);
        Engine.Run(0.3f);
        Assert.Equal(0f, bodylight.intensity);

        // Mouse X held at 3 for 0.1 s turns the body camera to a yaw of 30°.
        Engine.Axis("Mouse X", 3);
        Engine.Run(0.1f);
        Assert.Equal(30f, body.transform.eulerAngles.y, 3);
    }
}
