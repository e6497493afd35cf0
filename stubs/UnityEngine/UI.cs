// Stand-in for Unity's UI, scene management and event system (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.EventSystems).
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Slider : Component
    {
        /// <summary>
        /// Any number is kept here, while Unity's slider clamps value to its range.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject;

        public EventSystem()
        {
            current = this;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Destroys the active scene's objects, all but those kept by DontDestroyOnLoad, and builds
        /// the named scene from the layout the host added for it.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // This stub swaps scenes at once, within the call, while Unity finishes LoadScene in
            // the next frame.
            int index = Engine.scenes.FindIndex(s => s.Key == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject gameObject in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Object.Destroy(gameObject);
            }
            active = new Scene { name = sceneName, buildIndex = index };
            Engine.scenes[index].Value();
        }
    }
}
