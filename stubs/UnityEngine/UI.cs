// Stand-in for the Unity engine's UI, not Unity itself: what a Text or an Image holds, with no drawing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}
