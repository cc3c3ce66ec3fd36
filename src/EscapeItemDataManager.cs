/*
 * Reads the ItemList CSV resource into item_list and looks items up by id. The header line is
 * skipped, and each row must supply four fields, with the fourth kept as the name text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

//脱出アイテムデータ管理クラス
public class EscapeItemDataManager {
	
	//脱出アイテムリスト
	public List<EscapeItemData> item_list;
	
	//アイテムリスト作成
	public void initList(){
		item_list = new List<EscapeItemData>();
		createList();
	}
	
	//対象のCSVファイルを探してアイテムリストを作成する
	private void createList(){
		
		string filepath = "CsvFile/ItemList";
		TextAsset csv = (TextAsset)Resources.Load(filepath);
		StringReader reader = new StringReader(csv.text);
		int cnum = 0;
		
		while(reader.Peek( ) > -1) {
			string line = reader.ReadLine();
			string[] words = line.Split(',');
			
			if(cnum>0){
				EscapeItemData data = new EscapeItemData();
				
				data.initMydata();
				
				data.itemId = int.Parse(words[0]);
				data.imgNo = int.Parse(words[1]);
				data.useNo = int.Parse(words[2]);
				data.name = words[3];

				
				item_list.Add(data);
			}
			
			cnum++;
		}
		
	}
	
	//アイテム番号でアイテムデータを取得する
	public EscapeItemData getItemData(int item_no){
		
		// Returns the first item with this id, or null if none matches. If an id is duplicated,
		// only the first row is ever returned.
		foreach(EscapeItemData work in item_list){
			if(work.itemId   == item_no){
				return work;
			}
		}

		return null;
	}
	
}
