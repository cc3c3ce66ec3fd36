using UnityEngine;

/// <summary>
/// Asks before a new game replaces the existing save.
/// </summary>
public class AlertCommon : MonoBehaviour
{

	void Start()
	{
	}

	void Update()
	{
	}

	public void onYesBtn()
	{
		HomeCommon hc = HomeCommon.h_instance;
		hc.onBtn1AlertAfter();

		Destroy(gameObject);
	}

	public void onNoBtn()
	{
		Destroy(gameObject);
	}
}
