/*
 * Hint overlay. On start it blocks game input by setting gameStatus to 1, fetches the hint
 * sentences for the hint number reported by the event data manager, and types them out one
 * character every second frame. A tap after a sentence is complete shows the next one. After the
 * last, it requests a new interstitial, sets gameStatus back to 0 and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HintCommon : MonoBehaviour
{

	private int mesIndex;
	private bool mesDispFlag;

	private int nextTime;

	private int mesLength;
	private string dispMessage;

	private Text mesBox;

	private List<EscapeHintData> hint_text_list;

	public GameObject mesText;
	
	void Start()
	{
		GameUICommon ggc = GameUICommon.g_instance;

		ggc.gameStatus = 1;

		MyAppCommon myAppCommon = MyAppCommon.m_instance;

		EscapeEventDataManager eedMng = myAppCommon.escapeEventDataManager;

		int hint_no = eedMng.getEventDataHintNo();

		hint_text_list = myAppCommon.escapeHintDataManager.getHintList(hint_no);

		// A fixed fallback sentence keeps the overlay usable when no hint exists for this number.
		if (hint_text_list.Count == 0)
		{
			EscapeHintData hint_data = new EscapeHintData();
			hint_data.initMydata();
			hint_data.id_no = 1;
			hint_data.count_no = 1;
			hint_data.sentence = "ヒントがありません。";

			hint_text_list.Add(hint_data);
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
			// Pacing is frame-based: a 10-character sentence takes 20 frames to appear, and
			// mesDispFlag turns true two frames later, which enables the tap.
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
	/// Picks the entry whose count_no equals mesIndex+1, so sentences are numbered from 1; returns
	/// false once mesIndex reaches the list count.
	/// </summary>
	bool mesChange()
	{
		if (hint_text_list.Count > mesIndex)
		{
			EscapeHintData hint_data = null;

			foreach (EscapeHintData data in hint_text_list)
			{
				if (data.count_no == mesIndex + 1)
				{
					hint_data = data;
				}
			}

			dispMessage = hint_data.sentence;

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
				MyAdmobInter admob = MyAdmobInter.m_instance;
				admob.requestInterstitial();

				GameUICommon ggc = GameUICommon.g_instance;
				ggc.gameStatus = 0;

				Destroy(gameObject);
			}
		}
	}
}
