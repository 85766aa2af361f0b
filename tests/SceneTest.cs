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
        Random.InitState(7);
    }

    protected static T Add<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    protected static T Wired<T>() where T : MonoBehaviour, new() => Engine.Wire(Add<T>());

    protected static GameObject Tagged(string tag) => new GameObject(tag) { tag = tag };

    protected static string Shown(GameObject g) => g.GetComponent<Text>().text;

    protected static bool Bool(Component c, string name) => c.GetComponent<Animator>().GetBool(name);

    protected static bool Bool(GameObject g, string name) => g.GetComponent<Animator>().GetBool(name);

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
