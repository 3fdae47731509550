// Stand-in for the Unity engine, which is not here: the UI image, drawing nothing.

namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
}
