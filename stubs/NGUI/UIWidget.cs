// Stand-in for the NGUI library's widgets: nothing is drawn; what each would show is kept.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";

    // The printed size in units of the font size: the longest line's characters by the count of lines.
    public Vector2 relativeSize
    {
        get
        {
            string[] lines = text.Split('\n');
            int width = 0;
            foreach (string line in lines) width = System.Math.Max(width, line.Length);
            return new Vector2(width, lines.Length);
        }
    }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UIAtlas : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
}
