/// <summary>
/// The line effects between roles.
/// </summary>
public class xdFxLineStripMgr : sceneModule<xdFxLineStripMgr>
{
}
