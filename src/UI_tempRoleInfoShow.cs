/// <summary>
/// The info panel of the role touched in a battle.
/// </summary>
public class UI_tempRoleInfoShow : sceneModule<UI_tempRoleInfoShow>
{
}
