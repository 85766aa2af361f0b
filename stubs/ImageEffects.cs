// Stand-in for the Standard Assets image effects (not their code): camera effects that draw nothing.
namespace UnityStandardAssets.ImageEffects
{
    public class ScreenSpaceAmbientObscurance : UnityEngine.MonoBehaviour { }
    public class DepthOfFieldDeprecated : UnityEngine.MonoBehaviour { }
}
