/*
 * Item-name popup created by GameUICommon; mesText holds the label, and animeEnd removes the popup
 * when its animation finishes.
 */
using UnityEngine;

public class ItemNameCommon : MonoBehaviour
{

	public GameObject mesText;

	void Start()
	{
	}

	void Update()
	{
	}

	public void animeEnd()
	{
		Destroy(gameObject);
	}
}
