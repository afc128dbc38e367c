/// <summary>
/// Another player in the world, as a helper in a fight.
/// </summary>
public class worldPlayer
{
    public normalRoleBase player;
}
