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
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UIAtlas : MonoBehaviour
{
}
