// Stand-in for Unity's uGUI components that the scripts touch: they only keep state.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Button : Behaviour { }
}
