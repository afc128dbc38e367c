/// <summary>
/// The battle's effects.
/// </summary>
public class xdFxManager : sceneModule<xdFxManager>
{
}
