// Stand-in for Unity's UI module: only what the scripts in src/Assets call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public class Outline : Behaviour
    {
        /// <summary>
        /// Unity's default has alpha 0.5.
        /// </summary>
        public Color effectColor = Color.black;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
