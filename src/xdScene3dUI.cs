/// <summary>
/// The interface placed in the battle's world.
/// </summary>
public class xdScene3dUI : sceneModule<xdScene3dUI>
{
}
