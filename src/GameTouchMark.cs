/*
 * Touch-feedback marker that GameUICommon spawns on each press; an animation event calling
 * animeEnd removes it.
 */
using UnityEngine;

public class GameTouchMark : MonoBehaviour
{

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
