using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void tablesLoadAndEveryNamedRowExists()
	{
		Engine.reset();
		MyAppCommon.m_instance = null;
		MyAppCommon app = new GameObject("app").AddComponent<MyAppCommon>();
		app.escapeEventDataManager.initList();
		EscapeEventDataManager events = app.escapeEventDataManager;

		Assert.Equal(5, app.escapeItemDataManager.item_list.Count);
		Assert.NotEmpty(app.escapeSpeakDataManager.speak_list);
		Assert.NotEmpty(app.escapeHintDataManager.hint_list);
		foreach (EscapeEventData row in events.event_list)
		{
			Assert.Single(events.event_list, other => other.eventNo == row.eventNo && other.saveFlag);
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
}
