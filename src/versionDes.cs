using UnityEngine;

/// <summary>
/// This component has no behaviour; it only marks an object.
/// </summary>
public class versionDes : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
}
