/*
 * Builds the chapter-1 scene in memory. Each script gets its own GameObject unless one is given,
 * and the constructor assigns the links between scripts as fields. Only after every link is set
 * does it pass each script to Engine.Wire, in the order they were added. It then hides the pop-ups
 * and phone controls and makes the fade image transparent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The chapter-1 scene as Unity would hold it: each script on its object, joined as the Inspector would.
public class Chapter1Scene
{
    public readonly CH1AI ai;
    public readonly brother bro;
    public readonly cameraControl cam;
    public readonly corridor cor;
    public readonly dinning din;
    public readonly kitchen kit;
    public readonly flashlight1 dinfl, corfl;
    public readonly mobilecontrol mobile;
    public readonly phonetimenpower power;
    public readonly studying study;
    public readonly gamesaver saver;
    public readonly corridorlighting light;
    public readonly corridorlightingM lightM;
    /// <summary>
    /// Every script made through Add, kept in creation order so the Wire pass can visit all of
    /// them.
    /// </summary>
    readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    T Add<T>(GameObject on = null) where T : MonoBehaviour, new()
    {
        // With no target, each script gets a fresh object named after its type; menucontrol is the
        // only one put on an existing object, the minigame.
        var script = (on ?? new GameObject(typeof(T).Name)).AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    public Chapter1Scene()
    {
        ai = Add<CH1AI>();
        cam = Add<cameraControl>();
        bro = Add<brother>();
        ai.corghost = (cor = Add<corridor>()).gameObject;
        ai.dinghost = (din = Add<dinning>()).gameObject;
        ai.kitghost = (kit = Add<kitchen>()).gameObject;
        cor.ghostbody = (cor.col = Add<coldetect>()).gameObject;
        din.ghostbody = (din.col = Add<coldetect>()).gameObject;
        kit.ghostbody = (kit.col = Add<coldetect>()).gameObject;
        // One flashlight1 is shared by the camera, the dining room and the kitchen, while the
        // corridor gets a second one.
        cam.DinFL1 = din.DFlight = kit.DFlight = dinfl = Add<flashlight1>();
        cam.CORFL2 = cor.CFlight = corfl = Add<flashlight1>();
        mobile = Add<mobilecontrol>();
        power = Add<phonetimenpower>();
        power.flight = dinfl;
        power.flight1 = corfl;
        study = Add<studying>();
        saver = Add<gamesaver>();
        mobile.minigame = new GameObject("minigame");
        Add<menucontrol>(mobile.minigame);
        var gameui = new GameObject("gameui");
        ai.gameui = bro.gameui = cor.gameui = din.gameui = kit.gameui = gameui;
        ai.ch1cam = bro.camanim = cor.cam = din.cam = kit.cam = cam.gameObject;
        Add<doorshut>();
        light = Add<corridorlighting>();
        lightM = Add<corridorlightingM>();
        Add<ch1tips>();
        scripts.ForEach(script => Engine.Wire(script));
        // Of these objects, only the minigame is assigned in this constructor, so the others need
        // to be set by the time the Wire pass ends; a null one throws here.
        foreach (var hidden in new[] { mobile.minigame, cor.jumpscare, din.js, kit.js, ai.showmessage, mobile.arrowup, mobile.arrowdown,
            mobile.confirmbtn, mobile.arrowleftbtn, mobile.arrowrrightbtn, mobile.firebtn, mobile.surrenderbtn, mobile.changebulletbtn })
            hidden.SetActive(false);
        // Starts the fade image as black with zero alpha, so it is fully transparent.
        ai.fadeimg.GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
}
