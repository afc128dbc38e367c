/// <summary>
/// The battle's interface.
/// </summary>
public class xdBattleUIMgr : sceneModule<xdBattleUIMgr>
{
}
