using UnityEngine;
using System.Collections.Generic;

//セーブデータクラス
public class GameSaveData {

	//マップ番号
	public int startMapNo { get; set; }
	
	//イベントセーブリスト
	public List<List<int>> eventSaveList;
	
	//アイテムセーブリスト
	public List<int> itemSaveList;
	
	//再生したBGM番号
	public int nowBgmNo{get; set;}
	
	
}
