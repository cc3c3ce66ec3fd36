/*
 * Checks the event table loaded at startup and how its current-row flag, hint lookup and save
 * loading behave.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataTests
{
	private static EscapeEventDataManager startEvents()
	{
		Play.start();
		return MyAppCommon.m_instance.escapeEventDataManager;
	}

	[Fact]
	public void homeLoadsTheTablesAndEveryNamedRowExists()
	{
		EscapeEventDataManager events = startEvents();
		MyAppCommon app = MyAppCommon.m_instance;
		Assert.Equal(5, app.escapeItemDataManager.item_list.Count);
		Assert.NotEmpty(app.escapeSpeakDataManager.speak_list);
		Assert.NotEmpty(app.escapeHintDataManager.hint_list);
		foreach (EscapeEventData row in events.event_list)
		{
			// Each event number has exactly one row flagged as current.
			Assert.Single(events.event_list, other => other.eventNo == row.eventNo && other.saveFlag);
			// A follow-up count or a change to another event must name a row that exists in the
			// table.
			if (row.afterFlag)
			{
				Assert.NotNull(events.getEventDataCount(row.eventNo, row.afterCountNo));
			}
			for (int i = 0; row.changeFlag && i < row.changeEventArray.Length; i++)
			{
				Assert.NotNull(events.getEventDataCount(int.Parse(row.changeEventArray[i]), int.Parse(row.changeCountArray[i])));
			}
		}
	}

	[Fact]
	public void saveFlagMovesToTheMatchingCountOrNowhere()
	{
		EscapeEventDataManager events = startEvents();
		// Moving the flag to count 3 of event 94 leaves event 1 at its starting count 0.
		events.setEventDataSaveFlag(events.getEventDataCount(94, 3));
		Assert.Single(events.event_list, row => row.eventNo == 94 && row.saveFlag);
		Assert.Equal(3, events.getEventDataSaveFlag(94).eventCount);
		Assert.Equal(0, events.getEventDataSaveFlag(1).eventCount);

		// A row not in the table clears event 94's flag without setting another, so no current row
		// remains.
		events.setEventDataSaveFlag(new EscapeEventData { eventNo = 94, eventCount = 9 });
		Assert.Null(events.getEventDataSaveFlag(94));
	}

	[Fact]
	public void hintIsTheLowestUnreachedOrZero()
	{
		EscapeEventDataManager events = startEvents();
		// Hint 7 on row (6,1) leaves the answer at 2, the lowest hint still unreached.
		events.getEventDataCount(6, 1).hintNo = 7;
		Assert.Equal(2, events.getEventDataHintNo());

		Play.reachEveryHint();
		Assert.Equal(0, events.getEventDataHintNo());
	}

	[Fact]
	public void loadListAppliesSavedFlagsAndSkipsUnknownEvents()
	{
		EscapeEventDataManager events = startEvents();
		GameSaveDataManager saves = MyAppCommon.m_instance.gameSaveDataManager;
		saves.newData();
		// Entries are event number, count and flag; event 999 has no rows and is skipped, and the
		// flagged entry sets event 1 to count 1.
		saves.gameSaveData.eventSaveList.Add(new List<int> { 1, 0, 0 });
		saves.gameSaveData.eventSaveList.Add(new List<int> { 999, 0, 1 });
		saves.gameSaveData.eventSaveList.Add(new List<int> { 1, 1, 1 });
		events.loadList();
		Assert.Equal(1, events.getEventDataSaveFlag(1).eventCount);
		Assert.Single(events.event_list, row => row.eventNo == 1 && row.saveFlag);
	}
}
