// Stand-in for Unity Standard Assets' CrossPlatformInput (not served here): reads Unity's input.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => UnityEngine.Input.GetButtonDown(name);
    }
}
