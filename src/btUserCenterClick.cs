/*
 * Opens the SDK user center, argument 0, when clicked.
 */
using UnityEngine;

public class btUserCenterClick : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        SDK.TBUserCenter(0);
    }
}
