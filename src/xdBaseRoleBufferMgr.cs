/// <summary>
/// The buffs on the battle's roles.
/// </summary>
public class xdBaseRoleBufferMgr : sceneModule<xdBaseRoleBufferMgr>
{
}
