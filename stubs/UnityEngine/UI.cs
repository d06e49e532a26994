// Stand-in for Unity's UI, not Unity's code: the fields the scripts set; nothing is drawn.
namespace UnityEngine.UI;

public class Image : Component
{
    float fill = 1;

    public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
    public Color color;
}

public class Text : Component
{
    public string text;
    public Color color;
}
