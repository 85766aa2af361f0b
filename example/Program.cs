using System;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part for the game's opening, on a fresh save and with no input: the story, the loading screen
// and the first night, printing what the player reads and each level reached.
Console.WriteLine("[story]");
var story = Engine.Wire(new GameObject("story").AddComponent<storytell>());
Console.WriteLine($"[{Play(story.showtext.GetComponent<Text>())}]");

Engine.Wire(new GameObject("memory").AddComponent<missioncontrol>());
new GameObject("loading").AddComponent<loadfont>();
Console.WriteLine($"[{Play(null)}]");

var night = new Chapter1Scene();
Console.WriteLine($"[{Play(night.ai.words.GetComponent<Text>())}]");

// Runs frames until another level loads, printing each new line the text shows; returns the level.
static string Play(Text shown)
{
    string level = Application.loadedLevelName, last = "";
    while (Application.loadedLevelName == level)
    {
        Engine.Frame();
        if (shown != null && shown.text != last && (last = shown.text) != "") Console.WriteLine(last);
    }
    return Application.loadedLevelName;
}
