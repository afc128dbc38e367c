using System.Collections.Generic;

/// <summary>
/// A team: five slots, slot i at index i, null for an empty one.
/// </summary>
public class teamr
{
    public List<normalRoleBase> roles = new List<normalRoleBase>(new normalRoleBase[5]);
}
