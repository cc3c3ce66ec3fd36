/*
 * Loads every row of the SpeakList CSV resource into speak_list and filters it by event number and
 * id. Rows are kept in file order, so the filtered results keep that order too.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

//脱出セリフデータ管理クラス
public class EscapeSpeakDataManager {

	//脱出セリフリスト
	public List<EscapeSpeakData> speak_list;
	
	//セリフリストを生成して
	public void initList(){
		speak_list = new List<EscapeSpeakData>();
		createList();
	}
	
	//全ての脱出セリフをリストに格納する
	private void createList(){
		
		string filepath = "CsvFile/SpeakList";
		TextAsset csv = (TextAsset)Resources.Load(filepath);
		StringReader reader = new StringReader(csv.text);
		int cnum = 0;
		
		while(reader.Peek( ) > -1) {
			string line = reader.ReadLine();
			string[] words = line.Split(',');
			
			// Skips the header. Each row needs five fields, and the sentence is only the text up
			// to the next comma.
			if(cnum>0){
				EscapeSpeakData data = new EscapeSpeakData();
				
				data.initMydata();
				
				data.event_no = int.Parse(words[0]);
				data.id_no = int.Parse(words[1]);
				data.count_no = int.Parse(words[2]);
				data.color_no = int.Parse(words[3]);
				data.sentence = words[4];
				
				speak_list.Add(data);
			}
			
			cnum++;
		}
		
	}
	
	//脱出セリフのリストからイベント番号とIDが一致するセリフをリストにセットして返す
	public List<EscapeSpeakData> getEventSpeakList(int eventNo ,int idNo){
		
		// Always returns a new list, empty when nothing matches, so callers can add to or remove
		// from it without changing speak_list.
		List<EscapeSpeakData> ret = new List<EscapeSpeakData>();
		
		foreach(EscapeSpeakData work in speak_list){
			if(work.event_no == eventNo  && work.id_no == idNo){
				ret.Add(work);
			}
		}
		return ret;
	}
}
