/*
 * Keeps the current GameSaveData and moves it to and from PlayerPrefs as JSON through LitJson. It
 * uses the key set by initData, which must run before loadData, saveData or checkSaveDataBeing.
 * modSaveData fills the object from the map number, the live event table and GameUICommon's item
 * list, and saveData then writes it. newData and a missing key both start from the defaults in
 * initSavedata.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

//セーブデータ管理クラス
public class GameSaveDataManager {

	//セーブデータ
	public GameSaveData gameSaveData{ get; set; }
	
	//セーブデータ用のキー
	public string prefKey;
	
	//セーブデータ初期化メソッド
	public void initData(){
		prefKey = "gameSaveData";
	}
	
	//ゲーム開始
	public void newData(){
		gameSaveData = new GameSaveData();
		initSavedata();
		
	}
	
	//ゲームロード
	public void loadData(){
		if(!PlayerPrefs.HasKey (prefKey)) {
			gameSaveData = new GameSaveData();
			initSavedata();
			return;
		}
		string saveJson = PlayerPrefs.GetString(prefKey);
		// On this path the stored JSON supplies the whole object, and initSavedata is not run.
		gameSaveData = JsonMapper.ToObject<GameSaveData>(saveJson);
	}
	
	//ゲームセーブ
	public void saveData(){
		string saveJson = JsonMapper.ToJson(gameSaveData);
		PlayerPrefs.SetString(prefKey , saveJson);
		// Flushes PlayerPrefs to storage right away instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}
	
	//セーブデータ初期化
	private void initSavedata(){
		gameSaveData.startMapNo  = 1;
		gameSaveData.eventSaveList = new List<List<int>>();
		gameSaveData.itemSaveList = new List<int>();
		gameSaveData.nowBgmNo = 0;
	}
	
	//セーブデータが存在するか
	public bool checkSaveDataBeing(){
		bool ret = false;
		if(PlayerPrefs.HasKey (prefKey)) {
			ret = true;
		}
		return ret;
	}
	
	//セーブデータをセットする
	public void modSaveData(){
		
		MyAppCommon myappcommon = MyAppCommon.m_instance;
		
		gameSaveData.startMapNo = myappcommon.nowMapNo;
		// Rebuilt from scratch on each call as one [eventNo, eventCount, 1 or 0] entry per event
		// row, which is the format EscapeEventDataManager.loadList reads back.
		gameSaveData.eventSaveList.Clear();
		
		for(int i=0; i < myappcommon.escapeEventDataManager.event_list.Count; i++){
			EscapeEventData work = myappcommon.escapeEventDataManager.event_list[i];
			List<int> list = new List<int>();
			list.Add(work.eventNo);
			list.Add(work.eventCount);
			if(work.saveFlag){
				list.Add(1);
			}else{
				list.Add(0);
			}
			gameSaveData.eventSaveList.Add(list);
		}
		
		//アイテムセーブ
		gameSaveData.itemSaveList.Clear();
		GameUICommon gameUICommon = GameUICommon.g_instance;
		// Only item ids are stored, one per held item, in the order getItemList gives them.
		foreach(EscapeItemData item in gameUICommon.getItemList){
			gameSaveData.itemSaveList.Add(item.itemId);
		}
	}

	//再生中のBGM番号をセットする
	public void modSaveNowBgmNo(int bgm_no){
		gameSaveData.nowBgmNo = bgm_no;
	}
	
}
