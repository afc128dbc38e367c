using UnityEngine;

public class autoCloseObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The object runs Awake and OnEnable once, then hides itself at start.
        this.gameObject.SetActive(false);
	}

    // Update is called once per frame
    void Update()
    {

    }
}
