/*
 * Reads the HintList CSV resource into hint_list and returns every hint that shares an id.
 * initList builds a new list on each call, so references taken earlier keep the old contents.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

//脱出ヒントデータ管理クラス
public class EscapeHintDataManager {
	
	//脱出ヒントリスト
	public List<EscapeHintData> hint_list;
	
	//イベントヒントリストを生成
	public void initList(){
		hint_list = new List<EscapeHintData>();
		createList();
	}
	
	//イベントリストから対象のCSVファイルを探してヒントリストを作成する
	private void createList(){
		
		string filepath = "CsvFile/HintList";
		TextAsset csv = (TextAsset)Resources.Load(filepath);
		StringReader reader = new StringReader(csv.text);
		int cnum = 0;
		
		while(reader.Peek( ) > -1) {
			string line = reader.ReadLine();
			string[] words = line.Split(',');
			
			// Skips the header line. Each row needs at least three fields, and because the line is
			// split on every comma, a sentence stops at its first comma.
			if(cnum>0){
				EscapeHintData data = new EscapeHintData();
				
				data.initMydata();
				
				data.id_no = int.Parse(words[0]);
				data.count_no = int.Parse(words[1]);
				data.sentence = words[2];

				
				hint_list.Add(data);
			}
			
			cnum++;
		}
		
	}
	
	//idNoが一致するヒントデータ取得
	public List<EscapeHintData> getHintList(int idNo){
		
		// Returns a new list in file order, which is empty when no hint has this id.
		List<EscapeHintData> ret = new List<EscapeHintData>();
		foreach(EscapeHintData work in hint_list){
			if(work.id_no == idNo){
				ret.Add(work);
			}
		}
		
		return ret;
	}
	
}
