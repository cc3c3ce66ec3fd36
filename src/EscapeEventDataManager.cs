/*
 * Loads the EventList CSV resource into event_list and answers lookups on it by event number and
 * count. Each row is one state of an event, and saveFlag marks which count of an event is the
 * current one. setEventDataSaveFlag moves that mark within an event, and loadList copies saved
 * marks back onto the rows. Because of this, initList must run before any lookup or loadList.
 * MyAppCommon creates this manager but does not call initList itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

//脱出イベントデータ管理クラス
public class EscapeEventDataManager {
	
	//脱出イベントリスト
	public List<EscapeEventData> event_list;
	
	//イベントリストを生成して
	public void initList(){
		// Reusing the same list object keeps outside references to event_list valid, and clearing
		// it first means a second call rebuilds the rows instead of appending duplicates.
		if(event_list != null){
			event_list.Clear();
		}else{
			event_list = new List<EscapeEventData>();
		}
		createList();
	}
	
	//対象のCSVファイルを探してイベントリストを作成する
	private void createList(){
		
		string filepath = "CsvFile/EventList";
		TextAsset csv = (TextAsset)Resources.Load(filepath);
		StringReader reader = new StringReader(csv.text);
		int cnum = 0;
		
		while(reader.Peek( ) > -1) {
			string line = reader.ReadLine();
			string[] words = line.Split(',');
			
			if(cnum>0){
				EscapeEventData data = new EscapeEventData();
				
				data.initMydata();
				
				data.eventNo = int.Parse(words[0]);
				data.eventCount = int.Parse(words[1]);
				data.eventStatus = int.Parse(words[2]);
				data.idNo = int.Parse(words[3]);
				data.id2No = int.Parse(words[4]);
				data.posx = float.Parse(words[5]);
				data.posy = float.Parse(words[6]);
				data.imgNo = int.Parse(words[7]);
				data.layerNo = int.Parse(words[8]);
				data.dispFlag = bool.Parse(words[9]);
				data.actionEventFlag = bool.Parse(words[10]); 
				data.afterFlag = bool.Parse(words[11]);
				data.afterCountNo = int.Parse(words[12]);
				data.changeFlag = bool.Parse(words[13]);
				// Columns 14 and 15 are kept as hyphen-separated strings, e.g. "3-5" becomes
				// {"3","5"}.
				data.changeEventArray = words[14].Split('-');
				data.changeCountArray = words[15].Split('-');
				data.changeActionFlag = bool.Parse(words[16]);
				data.nextEventFlag = bool.Parse(words[17]);
				data.saveFlag =  bool.Parse(words[18]);
				data.saveRunFlag =  bool.Parse(words[19]);
				data.clearEventFlag = bool.Parse(words[20]);
				data.onSe = int.Parse(words[21]);
				data.noSe = int.Parse(words[22]);
				data.hintNo = int.Parse(words[23]);
				
				event_list.Add(data);
			}
			
			cnum++;
		}
		
	}
	
	//指定されたイベント番号とカウント数でイベントデータを取得する
	public EscapeEventData getEventDataCount(int event_no , int event_count){
		
		// Linear search that returns the first row matching both numbers, or null if none does.
		foreach(EscapeEventData work in event_list){
			if(work.eventNo == event_no && work.eventCount  == event_count){
				return work;
			}
		}
		return null;
	}
	
	//セーブフラグからイベントデータを取得
	public EscapeEventData getEventDataSaveFlag(int event_no){
		
		// Returns the first row of the event whose saveFlag is set, or null when no count of that
		// event is marked saved.
		foreach(EscapeEventData work in event_list){
			if(work.eventNo == event_no && work.saveFlag == true){
				return work;
			}
		}
		
		return null;
	}
	
	//特定フラグを初期化したのちに引数で入っているカウント数をセット
	public void setEventDataSaveFlag(EscapeEventData e_data){
		
		// Clears saveFlag on every row of the event and sets it only on the row with the matching
		// count. For event 5 with count 2, rows (5,1),(5,2),(5,3) end as false, true, false. If no
		// row has that count, every row of the event ends false.
		foreach(EscapeEventData work in event_list){
			if(work.eventNo  == e_data.eventNo){
				work.saveFlag = false;
				if(work.eventCount  == e_data.eventCount){
					work.saveFlag = true;
				}
			}
		}
	}
	
	//未セーブのイベントのうち最も小さいヒント番号を取得する
	public int getEventDataHintNo(){
		List<EscapeEventData> data = new List<EscapeEventData>();
		foreach (EscapeEventData work in event_list) {
			// Rows with hintNo 0 are ignored.
			if(work.hintNo != 0 && work.saveFlag==false){
				data.Add(work);
			}
		}
		int no = 0;
		if(data.Count > 0){
			// Sorts ascending, so unsaved hints 7, 3 and 5 give 3. The method returns 0 when no
			// unsaved row carries a hint.
			data.Sort(delegate(EscapeEventData a, EscapeEventData b){return a.hintNo - b.hintNo;});
			EscapeEventData d=data[0];
			no = d.hintNo;
		}
		return no;
	}
	
	//ロードゲーム時イベントリストにセーブデータからフラグを取得したものをセット
	public void loadList(){
		
		MyAppCommon myappcommon = MyAppCommon.m_instance;
		
		// Each entry is [eventNo, eventCount, flag] as written by GameSaveDataManager.modSaveData.
		// A flag of 1 sets saveFlag and any other value clears it. Entries with no matching row
		// are skipped, and break stops after the first match.
		foreach(List<int> list in myappcommon.gameSaveDataManager.gameSaveData.eventSaveList){
			int e_no = list[0];
			int e_count = list[1];
			
			foreach(EscapeEventData  work in event_list){
				if(work.eventNo   == e_no && work.eventCount == e_count){
					if(list[2] == 1){
						work.saveFlag = true;
					}else{
						work.saveFlag = false;
					}
					break;
				}
			}
		}
		
	}
	
}
