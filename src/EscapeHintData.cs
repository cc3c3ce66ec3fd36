/*
 * Holds one hint row: an id, a count and the hint sentence.
 */
using UnityEngine;

//脱出ヒントデータクラス
public class EscapeHintData {

	//脱出ヒントデータID
	public int id_no { get; set; }
	
	//脱出ヒントデータカウント
	public int count_no { get; set; }
	
	//脱出ヒントデータセンテンス
	public string sentence { get; set; }
	
	//脱出ヒントデータの初期化
	public void initMydata(){
		id_no = 0;
		count_no = 0;
		sentence = null;
	}
}
