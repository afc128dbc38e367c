/// <summary>
/// The two kinds of play: background and effect.
/// </summary>
public enum PlayType
{
    PT_BG,
    PT_Effect,
}
