/// <summary>
/// The numbers that rise over hit roles.
/// </summary>
public class xdBattleNumberMgr : sceneModule<xdBattleNumberMgr>
{
}
