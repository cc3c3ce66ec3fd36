/*
 * Plain record for one escape-game event: number, counters, status, ids, position, image and
 * layer, display and action flags, change lists, save flags, sound numbers and hint number. Other
 * code reads eventStatus: 0, 7 and 9 keep the event's collider off, and 11 makes dialogue use
 * id2No instead of idNo.
 */
using UnityEngine;

public class EscapeEventData
{
	public int eventNo { get; set; }

	public int eventCount { get; set; }

	public int eventStatus { get; set; }

	public int idNo { get; set; }

	public int id2No { get; set; }

	public float posx { get; set; }

	public float posy { get; set; }

	public int imgNo { get; set; }

	public int layerNo { get; set; }

	public bool dispFlag { get; set; }

	public bool actionEventFlag { get; set; }

	public bool afterFlag { get; set; }

	public int afterCountNo { get; set; }

	public bool changeFlag { get; set; }

	public string[] changeEventArray { get; set; }

	public string[] changeCountArray { get; set; }

	public bool changeActionFlag { get; set; }

	public bool nextEventFlag { get; set; }

	public bool saveFlag { get; set; }

	public bool saveRunFlag { get; set; }

	public bool clearEventFlag { get; set; }

	public int onSe { get; set; }

	public int noSe { get; set; }

	public int hintNo { get; set; }

	/// <summary>
	/// Resets every property to zero, false or null, so a reused instance carries nothing over; the
	/// two change arrays become null rather than empty, so readers must check them.
	/// </summary>
	public void initMydata()
	{
		eventNo = 0;

		eventCount = 0;

		eventStatus = 0;

		idNo = 0;

		id2No = 0;

		posx = 0f;

		posy = 0f;

		imgNo = 0;

		layerNo = 0;

		dispFlag = false;

		actionEventFlag = false;

		afterFlag = false;

		afterCountNo = 0;

		changeFlag = false;

		changeEventArray = null;

		changeCountArray = null;

		changeActionFlag = false;

		nextEventFlag = false;

		saveFlag = false;

		saveRunFlag = false;

		clearEventFlag = false;

		onSe = 0;

		noSe = 0;

		hintNo = 0;
	}
}
