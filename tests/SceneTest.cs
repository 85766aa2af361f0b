using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static stand-in: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and lays out its objects as the scene would.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        // A fixed seed gives every test the same random draws.
        Random.InitState(1);
        // Spawned keeps static counts that outlive a test, so they are cleared here too.
        Spawned.count = 0;
        Spawned.kinds = "";
    }

    readonly System.Collections.Generic.List<MonoBehaviour> added = new System.Collections.Generic.List<MonoBehaviour>();

    protected T Add<T>(GameObject on = null) where T : MonoBehaviour, new()
    {
        // With no target given, a new object named after the script type is made.
        var script = (on ?? new GameObject(typeof(T).Name)).AddComponent<T>();
        added.Add(script);
        return script;
    }

    // The Inspector's part for every script added so far.
    protected void WireAll() => added.ForEach(s => Engine.Wire(s));

    protected T Wired<T>() where T : MonoBehaviour, new() => Engine.Wire(Add<T>());

    protected static GameObject Tagged(string tag) => new GameObject(tag) { tag = tag };

    protected static string Shown(GameObject g) => g.GetComponent<Text>().text;

    protected static bool Bool(Component c, string name) => c.GetComponent<Animator>().GetBool(name);

    protected static bool Bool(GameObject g, string name) => g.GetComponent<Animator>().GetBool(name);

    // Runs until the condition holds, at most the given seconds; false if it never did.
    protected static bool Until(System.Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame, and the time is cut down to whole steps. For
        // example, 1 second at a 0.02 second step allows at most 50 frames.
        for (int i = (int)(seconds / Engine.Step); i > 0 && !condition(); i--) Engine.Frame();
        return condition();
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    // Sets what a script keeps to itself: a random draw it made, or its own clock.
    protected static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
}
