/*
 * Component for a person view opened over the map. Awake closes any person view already open,
 * registers this one in GameUICommon.nowPersonObj and refreshes the back button and colliders.
 * Start replays each of its events whose saved row has status 9. closePersonView clears the
 * registration, refreshes the same UI and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

//人物ベースクラス
public class PersonCommonBase : MonoBehaviour {
	
	//人物のイベントリスト
	public List<GameObject> eventList;

	void Awake () {
		
		//生成した人物オブジェクト管理オブジェクトをグローバルから取得して
		GameUICommon gameUiCommon = GameUICommon.g_instance;
		
		//元々ゲームで使われていた人物がいた場合は削除して
		if(gameUiCommon.nowPersonObj != null){
			//削除後のゲームの設定初期化
			PersonCommonBase personCommonBase = gameUiCommon.nowPersonObj.GetComponent<PersonCommonBase>();
			
			//GameObject.Destroy(GameObject obj)では、引数に指定したオブジェクトが削除され、以後シーン上から参照することはできない
			personCommonBase.closePersonView();
		}
		
		//新しい人物を保存して記憶しておく
		gameUiCommon.nowPersonObj = this.gameObject;
		
		//ボタン制御して
		gameUiCommon.dispMoveBackBtn();
		
		//マップのプレゼントボックスに当たり判定をつける
		gameUiCommon.setColliderToPerson();
	}
	
	void Start () {
	
		//オブジェクトをグローバルから取得して
		MyAppCommon myAppCommon = MyAppCommon.m_instance;
		
		//セーブフラグがTureでイベントステータスが9のイベントを探す（はじめにイベントタッチをさせておいて壊れた通路が異常なくカメラスクロールされるようにしておく）
		foreach(GameObject e_obj in eventList){
			EventSpriteCommon eventSpriteCommon = e_obj.GetComponent<EventSpriteCommon>();

			// The result is used without a null check, so each event needs a row with saveFlag
			// set. Unlike MapCommonBase.Start, nothing is saved here when no event replays.
			EscapeEventData eventData = myAppCommon.escapeEventDataManager.getEventDataSaveFlag(eventSpriteCommon.myEventNo);
			
			if(eventData.eventStatus == 9 ){
			
				//ここからイベントスタート
				eventSpriteCommon.OnMouseDown();
			}
		}
	}
	
	void Update () {
		
	}
	
	//人物ビューを閉じて削除する
	public void closePersonView(){
		GameUICommon gameUiCommon = GameUICommon.g_instance;
		gameUiCommon.nowPersonObj = null;
		gameUiCommon.dispMoveBackBtn();
		gameUiCommon.setColliderToPerson();
		// nowPersonObj is cleared and the UI refreshed before Destroy, so setColliderToPerson sees
		// no person open.
		Destroy(this.gameObject);
	}
}
