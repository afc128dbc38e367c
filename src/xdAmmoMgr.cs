/// <summary>
/// The battle's projectiles.
/// </summary>
public class xdAmmoMgr : sceneModule<xdAmmoMgr>
{
}
