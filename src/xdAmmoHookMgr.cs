/// <summary>
/// The hooks thrown in a battle.
/// </summary>
public class xdAmmoHookMgr : sceneModule<xdAmmoHookMgr>
{
}
