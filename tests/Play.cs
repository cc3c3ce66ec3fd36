using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the program afresh for a test (an empty PlayerPrefs store, no objects, no singletons) and
/// runs the player's commands as the example does. What the stand-in prints is kept in printed.
/// </summary>
public static class Play
{
	public static StringWriter printed;

	public static void start()
	{
		Engine.reset();
		MyAppCommon.m_instance = null;
		MyAudioPlayManager.m_instance = null;
		MyAdmobInter.m_instance = null;
		MyAdmobBanner2.m_instance = null;
		GameUICommon.g_instance = null;
		HomeCommon.h_instance = null;
		printed = new StringWriter();
		System.Console.SetOut(printed);
		Commands.start();
	}

	public static void newGame()
	{
		start();
		run("press HomeCommon.onBtn1", "wait 1");
	}

	/// <summary>
	/// A new game played to map 12 with the key, after the arrival event has run.
	/// </summary>
	public static void toMap12()
	{
		newGame();
		run("tap 1", "press GameUICommon.onItemBtn item1", "tap 6", "wait 4");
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

	public static bool clickable(int eventNo)
	{
		return find("event " + eventNo).GetComponent<BoxCollider2D>().enabled;
	}

	/// <summary>
	/// The event's current count, in memory.
	/// </summary>
	public static int count(int eventNo)
	{
		return MyAppCommon.m_instance.escapeEventDataManager.getEventDataSaveFlag(eventNo).eventCount;
	}

	/// <summary>
	/// Every row that carries a hint becomes its event's current row, through the game's own
	/// setEventDataSaveFlag.
	/// </summary>
	public static void reachEveryHint()
	{
		EscapeEventDataManager events = MyAppCommon.m_instance.escapeEventDataManager;
		foreach (EscapeEventData row in events.event_list.Where(row => row.hintNo != 0).ToList())
		{
			events.setEventDataSaveFlag(row);
		}
	}

	/// <summary>
	/// The game as saved, read back by the game's own save manager.
	/// </summary>
	public static GameSaveData saved()
	{
		GameSaveDataManager loader = new GameSaveDataManager();
		loader.initData();
		loader.loadData();
		return loader.gameSaveData;
	}

	public static int savedCount(int eventNo)
	{
		return saved().eventSaveList.Single(entry => entry[0] == eventNo && entry[2] == 1)[1];
	}
}
