using System.Collections.Generic;

/// <summary>
/// A trial's rules: the jobs it lets fight, and its team.
/// </summary>
public class shilianModCfg
{
    public List<int> list_race = new List<int>();
    public int nZYType;
}
