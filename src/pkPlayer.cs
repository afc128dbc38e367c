using System.Collections.Generic;

/// <summary>
/// An opponent in the arena: their place, their id in the world, and their hero.
/// </summary>
public class pkPlayer
{
    public int rank;
    public int world_uuid;
    public normalRoleBase player;
    /// <summary>
    /// The other members of their arena team.
    /// </summary>
    public List<normalRoleBase> list_team = new List<normalRoleBase>();
}
