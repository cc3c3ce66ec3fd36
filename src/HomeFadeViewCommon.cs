/*
 * Animation-event receiver for the title fade: the end of fade 1 starts a new game, and fade 2
 * continues the saved one.
 */
using UnityEngine;

public class HomeFadeViewCommon : MonoBehaviour
{

	void Start()
	{
	}

	void Update()
	{
	}

	public void endFade1()
	{
		HomeCommon hc = HomeCommon.h_instance;
		hc.startNewGame();

	}

	public void endFade2()
	{
		HomeCommon hc = HomeCommon.h_instance;
		hc.startLoadGame();

	}
}
