using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the program afresh for a test (an empty PlayerPrefs store, no objects, no singletons) and
/// runs the player's commands as the example does.
/// </summary>
public static class Play
{
	public static void start()
	{
		Engine.reset();
		MyAppCommon.m_instance = null;
		MyAudioPlayManager.m_instance = null;
		MyAdmobInter.m_instance = null;
		MyAdmobBanner2.m_instance = null;
		GameUICommon.g_instance = null;
		HomeCommon.h_instance = null;
		Commands.start();
	}

	public static void run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.run(line);
		}
	}

	/// <summary>
	/// The newest live object of that name.
	/// </summary>
	public static GameObject find(string name)
	{
		return Engine.objects.Last(obj => obj.name == name);
	}
}
