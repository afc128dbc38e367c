using UnityEngine;

/// <summary>
/// Training: a practice fight that ends when another battle starts.
/// </summary>
public class lgTrainingMag : MonoBehaviour
{
    public bool isTraining = false;

    public void EndTrain()
    {
        isTraining = false;
    }
}
