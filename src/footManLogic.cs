using UnityEngine;

/// <summary>
/// A role's foot: where it stands in the map, and the ring under it, scaled by the role's size.
/// </summary>
public class footManLogic : MonoBehaviour
{
    public const float FOOTMANBASESCALE_NORMAL = 1f;
    public const float FOOTMANBASESCALE_ELITE = 1.5f;
    public const float FOOTMANBASESCALE_BOSS = 2.5f;

    /// <summary>
    /// What the foot plays: nothing special, standing, or dying.
    /// </summary>
    public enum enuFootManAct
    {
        none,
        root,
        death,
    }

    public static Shader diffuseShader;
    public static Shader outLineShader;
    public static Shader outLineShaderNoLight;
}
