using UnityEngine;

public class skill_ui_pack : MonoBehaviour {
    public static skill_ui_pack Ins;

    public GameObject skillItem;

    public GameObject skillPack;

	// Use this for initialization
	void Start () {
        Ins = this;
        // Child slots added in the editor are laid out once here; items added later need another
        // Reposition call.
        skillPack.GetComponent<UIGrid>().Reposition();
	}

    // Update is called once per frame
    void Update()
    {
    
    }
}
