// A stand-in for the Unity engine, written for this project: the UI, event, scene and TextMesh Pro
// types that the game's scripts use.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    // What the editor's On Click () list holds: the script and the name of its method that a click calls.
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public MonoBehaviour Target;
        public string Method;

        /// <summary>
        /// Calls one target; Unity's Button calls every listener in its onClick list.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => Target.GetType().GetMethod(Method).CreateDelegate<System.Action>(Target)();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is replaced at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.SceneToLoad = sceneName;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
