/*
 * Creates one hidden copy of the particle prefab under parent at Start. Pressing shows it and
 * replays its particles every frame while held, and releasing plays them once more.
 */
using UnityEngine;

public class ClickFlash : MonoBehaviour
{

    public GameObject prefabs;
    public GameObject parent;
    GameObject go;
    bool isplay = false;
	// Use this for initialization
	void Start()
    {
        go = GameObject.Instantiate(prefabs) as GameObject;
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);
    }

    private void OnPress(bool isDown)
    {
        isplay = isDown;
        if (isDown)
        {
            go.SetActive(true);
        }
        else
        {
            
            go.particleSystem.Play();
        }
    }
	
	// Update is called once per frame
	void Update()
    {
        if (isplay)
        {
            go.particleSystem.Play();
        }
    }
}
