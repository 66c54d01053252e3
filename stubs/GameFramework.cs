// Replacement for the parts of Game Framework (not served here) that src/ uses; no transition is drawn.
namespace GameFramework.GameStructure
{
    public class GameManager
    {
        public static void LoadSceneWithTransitions(string sceneName) => UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }
}

namespace GameFramework.UI.Buttons.Components.AbstractClasses
{
    public abstract class OnButtonClick : UnityEngine.MonoBehaviour
    {
        // Not Awake, which a subclass's own Awake hides.
        void Start() => GetComponent<UnityEngine.UI.Button>().onClick += OnClick;

        public abstract void OnClick();
    }
}
