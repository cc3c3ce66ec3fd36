/*
 * Dialogue overlay for the event sprite the current map is checking. It sets gameStatus to 1,
 * loads that event's speak lines and types each one out, one character every second frame. A tap
 * after a line is finished shows the next. After the last, it sets gameStatus to 0, runs the
 * sprite's actionCheck unless the event status is 11, and destroys itself. Status 11 also makes it
 * look lines up by id2No instead of idNo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MessageSceneCommon : MonoBehaviour
{

	private int mesIndex;
	private bool mesDispFlag;

	private int nextTime;

	private int mesLength;
	private string dispMessage;

	private Text mesBox;

	private List<EscapeSpeakData> speak_text_list;

	public GameObject mesText;

	void Start()
	{
		GameUICommon ggc = GameUICommon.g_instance;

		ggc.gameStatus = 1;

		MyAppCommon myAppCommon = MyAppCommon.m_instance;

		MapCommonBase mapCommon = ggc.nowMapObj.GetComponent<MapCommonBase>();

		if (mapCommon.checkEventSprite.event_data.eventStatus != 11)
		{
			speak_text_list = myAppCommon.escapeSpeakDataManager.getEventSpeakList(mapCommon.checkEventSprite.event_data.eventNo, mapCommon.checkEventSprite.event_data.idNo);
		}
		else
		{
			speak_text_list = myAppCommon.escapeSpeakDataManager.getEventSpeakList(mapCommon.checkEventSprite.event_data.eventNo, mapCommon.checkEventSprite.event_data.id2No);
		}

		// Without lines, a placeholder sentence is shown, so the tap-to-close path and actionCheck
		// still run.
		if (speak_text_list.Count == 0)
		{
			EscapeSpeakData esp_data = new EscapeSpeakData();
			esp_data.initMydata();
			esp_data.event_no = mapCommon.checkEventSprite.event_data.eventNo;

			if (mapCommon.checkEventSprite.event_data.eventStatus != 11)
			{
				esp_data.id_no = mapCommon.checkEventSprite.event_data.idNo;
			}
			else
			{
				esp_data.id_no = mapCommon.checkEventSprite.event_data.id2No;
			}

			esp_data.count_no = 1;
			esp_data.sentence = "文章データがありません";

			speak_text_list.Add(esp_data);
		}

		mesIndex = 0;
		mesDispFlag = false;

		nextTime = 0;

		mesLength = 0;

		mesBox = mesText.GetComponent<Text>();
		mesBox.text = string.Empty;

		mesChange();
	}

	void Update()
	{
		if (!mesDispFlag)
		{
			nextTime++;
			// Every second frame one more character appears: a 10-character line needs 20 frames,
			// and the tap is accepted two frames later.
			if (nextTime == 2)
			{
				nextTime = 0;

				if (mesLength < dispMessage.Length)
				{
					mesLength++;

					mesBox.text = dispMessage.Substring(0, mesLength);
				}
				else
				{
					mesLength = 0;
					mesDispFlag = true;
				}
			}
		}
	}

	/// <summary>
	/// Turns 0-255 channels into Unity's 0-1 range, so 230 gives about 0.902; alpha stays 1.
	/// </summary>
	public static Color rgb(int red, int green, int blue)
	{
		return new Color(red / 255f, green / 255f, blue / 255f);
	}

	/// <summary>
	/// Selects the line whose count_no equals mesIndex+1 and colours the text cyan for color_no 1,
	/// white otherwise. Returns false when mesIndex reaches the list count, which ends the
	/// dialogue.
	/// </summary>
	bool mesChange()
	{
		if (speak_text_list.Count > mesIndex)
		{
			EscapeSpeakData speak_data = null;

			foreach(EscapeSpeakData data in speak_text_list)
			{
				if (data.count_no == mesIndex + 1)
				{
					speak_data = data;
				}
			}

			dispMessage = speak_data.sentence;

			if (speak_data.color_no == 1)
			{
				mesBox.color = rgb(0, 230, 255);
			}
			else
			{
				mesBox.color = rgb(255, 255, 255);
			}

			mesDispFlag = false;

			return true;
		}

		return false;
	}

	public void onTouchBack()
	{
		if (mesDispFlag)
		{
			mesIndex++;

			bool check = mesChange();

			if (!check)
			{
				GameUICommon ggc = GameUICommon.g_instance;

				ggc.gameStatus = 0;

				MapCommonBase mapCommon = ggc.nowMapObj.GetComponent<MapCommonBase>();

				// Lines shown for status 11 close without triggering the event's action.
				if (mapCommon.checkEventSprite.event_data.eventStatus != 11)
				{
					mapCommon.checkEventSprite.actionCheck();
				}
				
				Destroy(gameObject);
			}
		}
	}
}
