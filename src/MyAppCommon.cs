/*
 * Global singleton kept across scene loads that owns the data managers and shared game state. The
 * first instance sets frame pacing, loads the item, speak and hint tables and sets the save key.
 * The event manager is created without calling initList, so that must happen elsewhere before any
 * event lookup. Copies created by later scene loads destroy themselves, leaving m_instance
 * pointing at the first instance.
 */
using UnityEngine;

//マイアプリケーションコモンクラス
public class MyAppCommon : MonoBehaviour {

	//グローバル的なメソッド
	public static MyAppCommon m_instance{ get; set; }
	
	//脱出イベントデータ管理クラス
	public EscapeEventDataManager escapeEventDataManager{ get; set; }
	
	//脱出アイテムデータ管理クラス
	public EscapeItemDataManager escapeItemDataManager{ get; set; }
	
	//脱出セリフデータ管理クラス
	public EscapeSpeakDataManager escapeSpeakDataManager{ get; set; }
	
	//脱出ヒントデータ管理クラス
	public EscapeHintDataManager escapeHintDataManager{ get; set; }
	
	//ゲームセーブ管理クラス
	public GameSaveDataManager gameSaveDataManager{ get; set; }
	
	//現在のマップ番号
	public int nowMapNo;
	
	//ゲームロードしたかのフラグ（入力切り替えボタンの位置を矯正するため（ロードゲーム直後はスクロールの動きをしない場合、入力切り替えボタンの場所が初期配置の位置になるため））
	public bool loadGameFlag;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void Awake () {
		if( m_instance == null){
			m_instance = this;
			
			DontDestroyOnLoad(this.gameObject);
			
			QualitySettings.vSyncCount = 1;
			Application.targetFrameRate = 60;
			
			// Created empty here, and its table is filled only by a later initList call.
			escapeEventDataManager = new EscapeEventDataManager();
			
			escapeItemDataManager = new EscapeItemDataManager();
			escapeItemDataManager.initList();
			
			escapeSpeakDataManager = new EscapeSpeakDataManager();
			escapeSpeakDataManager.initList();
			
			escapeHintDataManager = new EscapeHintDataManager();
			escapeHintDataManager.initList();
			
			gameSaveDataManager = new GameSaveDataManager();
			gameSaveDataManager.initData();
			
		} else {
			Destroy(this.gameObject);
		}
	}
	

	
}
