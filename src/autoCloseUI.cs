/*
 * Deactivates each assigned object in startAutoClose whenever IniObjShow is called.
 */
using UnityEngine;

public class autoCloseUI : MonoBehaviour {

    public GameObject[] startAutoClose;



    public void IniObjShow()
    {

        for (int k = 0; k < startAutoClose.Length; k++)
        {
            GameObject go = startAutoClose[k];
            // Empty slots are skipped rather than throwing.
            if (go != null)
            {
                go.SetActive(false);
            }
        }
	}
}
