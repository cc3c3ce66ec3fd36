/*
 * Round-trips a save: one manager writes it through PlayerPrefs and a fresh manager finds it and
 * reads it back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game keeps static singletons, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	[Fact]
	public void savedGameLoadsBackThroughPlayerPrefs()
	{
		// Resetting the engine first empties PlayerPrefs, so the check below sees only this save.
		Engine.reset();
		GameSaveDataManager saver = new GameSaveDataManager();
		saver.initData();
		saver.newData();
		saver.gameSaveData.startMapNo = 12;
		saver.gameSaveData.eventSaveList.Add(new List<int> { 3, 2, 1 });
		saver.gameSaveData.itemSaveList.Add(5);
		// The music number goes through modSaveNowBgmNo instead of the field.
		saver.modSaveNowBgmNo(4);
		saver.saveData();

		GameSaveDataManager loader = new GameSaveDataManager();
		loader.initData();
		Assert.True(loader.checkSaveDataBeing());
		loader.loadData();
		Assert.Equal(12, loader.gameSaveData.startMapNo);
		Assert.Equal(new List<int> { 3, 2, 1 }, loader.gameSaveData.eventSaveList[0]);
		Assert.Equal(new List<int> { 5 }, loader.gameSaveData.itemSaveList);
		Assert.Equal(4, loader.gameSaveData.nowBgmNo);
	}
}
