/*
 * Base component for a map object. Awake replaces the map previously held by GameUICommon, sets
 * each event on the map to map mode and records the map number in MyAppCommon. Start looks up the
 * saved row of each event and replays any whose status is 9 by calling OnMouseDown. When no event
 * replays, it writes the current state to the save store.
 */
using UnityEngine;
using System.Collections.Generic;

//マップベースクラス
public class MapCommonBase : MonoBehaviour {

	//マップ上のイベントリスト
	public List<GameObject> eventList;
	
	//タッチしたイベント番号の文字列
	public string countEventStr;
	
	//チェック用のイベントスプライト（イベント保存用）
	public EventSpriteCommon checkEventSprite;
	
	//マップ番号
	public int thisMapNo;


	void Awake(){
		
		//生成したマップ管理オブジェクトをグローバルから取得して
		GameUICommon gameUiCommon = GameUICommon.g_instance;
		
		//元々ゲームで使われていたマップがあった場合は削除する
		if(gameUiCommon.nowMapObj != null){
			// Destroy takes effect at the end of the frame, and nowMapObj is pointed at the new
			// map right after.
			Destroy(gameUiCommon.nowMapObj);
		}
		
		//新しいマップを保存して記憶しておく
		gameUiCommon.nowMapObj = this.gameObject;

		//カウント数の文字列を初期化
		countEventStr = string.Empty;
		
		
		foreach(GameObject e_obj in eventList){
			//イベントスプライトを取得する
			EventSpriteCommon eventSpriteCommon = e_obj.GetComponent<EventSpriteCommon>();
			
			//人物フラグをマップにセット（プレゼント箱を押すと、別シーンで開いたあとマップにプレゼントボックスが出ないようにするため）
			eventSpriteCommon.mapOrPerson = 0;
		}
		
		MyAppCommon myAppCommon = MyAppCommon.m_instance;
		
		myAppCommon.nowMapNo  = thisMapNo;
		
	}
	
	void Start () {

		MyAppCommon myAppCommon = MyAppCommon.m_instance;
		
		//セーブフラグがTureでイベントステータスが9のイベントを探す（はじめにイベントタッチをさせておいて壊れた通路が異常なくカメラスクロールされるようにしておく）
		bool newGameFlag = true;
		foreach(GameObject e_obj in eventList){
			EventSpriteCommon eventSpriteCommon = e_obj.GetComponent<EventSpriteCommon>();
				
			EscapeEventData eventData = myAppCommon.escapeEventDataManager.getEventDataSaveFlag(eventSpriteCommon.myEventNo);
			
			// The lookup result is used without a null check, so each event on the map needs a row
			// with saveFlag set.
			if(eventData.eventStatus == 9 ){
			
				eventSpriteCommon.OnMouseDown();
				
				newGameFlag = false;
				
			}
			
		}
		
		//該当しなかったらセーブする
		if(newGameFlag){
			myAppCommon.gameSaveDataManager.modSaveData();
			myAppCommon.gameSaveDataManager.saveData();
		}
		
	}
	
	void Update () {
	
	}
	
}
