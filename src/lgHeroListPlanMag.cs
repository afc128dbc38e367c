using UnityEngine;

/// <summary>
/// The job tabs over the hero list: each shows the heroes of its job.
/// </summary>
public class lgHeroListPlanMag : MonoBehaviour
{
    public HeroGridList heroList;

    public void CallFunc(int nClickId)
    {
        heroList.SetJobType(nClickId);
    }
}
