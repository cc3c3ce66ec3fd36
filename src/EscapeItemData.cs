/*
 * Holds one item row from the item CSV: its id, image number, use number and name.
 */
using UnityEngine;

//脱出アイテムデータクラス
public class EscapeItemData {
	
	//アイテムID
	public int itemId { get; set; }
	
	//イメージ番号
	public int imgNo { get; set; }
	
	//使用フラグ
	public int useNo { get; set; }
	
	//アイテム名
	public string name { get; set; }
	
	//アイテムデータ初期化
	public void initMydata(){
		itemId = 0;
		imgNo = 0;
		useNo = 0;
		name = null;
	}
}
