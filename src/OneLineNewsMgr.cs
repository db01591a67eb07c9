/*
 * Picks what the text scroller shows next: a special message when SplOneLineNewsDataTblBase offers
 * an ID of zero or above, otherwise the next regular message for EquipmentMgr.themeLV. It picks
 * again each time the scroll ends.
 */
using UnityEngine;

public class OneLineNewsMgr
{
	static int s_OldID = -1;

	public static void Init(){
		// 判定関数テーブル
		SplOneLineNewsGenCheck.Init();

		// テキストのテーブル
		OneLineNewsDataTbl.Init();
		SplOneLineNewsDataTbl.Init();
		SplOneLineNewsDataTblBase.InitDistCounter();
		
		SetNextMessage();
	}

	public static void UpdateExec(){
		if(EBSingleton<TextScroll>.GetInstance().isScrollEnd == true){
			SetNextMessage();
		}
	}

	public static void SetNextMessage(){
		int splID = SplOneLineNewsDataTblBase.GetSplOneLineNewsID();
		if(0 <= splID){
			SplOneLineNewsData data = SplOneLineNewsDataTblBase.GetData(splID);
			EBSingleton<TextScroll>.GetInstance().SetText(AllText.GetText(data.MesTextLabel));
		}else{
			int nextID = OneLineNewsDataTblBase.GetNextID(s_OldID, EquipmentMgr.themeLV);
			OneLineNewsData data = OneLineNewsDataTblBase.GetData(nextID);
			EBSingleton<TextScroll>.GetInstance().SetText(AllText.GetText(data.MesTextLabel));
			// Only regular messages update s_OldID, so the rotation resumes where it left off
			// after a special one.
			s_OldID = nextID;
		}
	}
}
