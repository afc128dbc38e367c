using UnityEngine;

/// <summary>
/// Scene-wide flag holder. Ins stays null until Awake has run.
/// </summary>
public class UIIndexLogic : MonoBehaviour
{
	private static UIIndexLogic _ins = null;

	public static UIIndexLogic Ins
	{
		get
		{
			return _ins;
		}
	}

	public bool doorClose = false;


	// Use this for initialization
	void Awake()
	{
		_ins = this;
	}

	void Start()
	{

	}
	// Update is called once per frame
	void Update()
	{

	}
}
