// Stand-in for UnityEngine's built-in components (Unity engine): audio, canvas, camera; silent and undrawn.

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => playing && clip != null;
        /// <summary>
        /// The delay is ignored and nothing is heard; a clip never ends here, so isPlaying stays
        /// true until Stop, unlike Unity, where it turns false when a non-looping clip finishes.
        /// </summary>
        public void PlayDelayed(float delay) => playing = true;
        public void Stop() => playing = false;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class Camera : Behaviour { }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleCenter, MiddleRight }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public static class RectTransformUtility
    {
        // Nothing is drawn: screen points are taken as world points (no camera projection).
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0);
            return rect != null;
        }
    }
}
