// Stand-in for the Unity engine's UnityEngine.UI namespace: not the engine. The components hold what they
// would show; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
