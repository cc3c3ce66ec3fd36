/*
 * Holds one dialogue line from the speak CSV: its event number, id, count, color number and
 * sentence text.
 */
using UnityEngine;

//脱出セリフデータクラス
public class EscapeSpeakData {
	
	//脱出セリフイベント番号
	public int event_no { get; set; }
	
	//脱出セリフID番号
	public int id_no { get; set; }
	
	//脱出セリフカウント番号
	public int count_no { get; set; }
	
	//脱出セリフ色番号
	public int color_no { get; set; }
	
	//脱出セリフ文章
	public string sentence { get; set; }
	
	//脱出セリフデータ初期化メソッド
	public void initMydata(){
		event_no = 0;
		id_no = 0;
		count_no = 0;
		color_no = 0;
		sentence = null;
	}
}
