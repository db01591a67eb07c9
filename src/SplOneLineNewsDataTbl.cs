/*
 * Fills the special-message table with 36 rows. Each row pairs an ID and a text label with a
 * SplOneLineNewsGenCheck built from a check kind and a three-number array. OneLineNewsMgr.Init
 * calls SplOneLineNewsGenCheck.Init first, then this Init, then
 * SplOneLineNewsDataTblBase.InitDistCounter. SetNextMessage then asks the base class for an ID to
 * show ahead of the regular rotation.
 */
using UnityEngine;

public class SplOneLineNewsDataTbl:SplOneLineNewsDataTblBase{
	/// <summary>
	/// The first SetData argument is the slot (0–35) and the last repeats the row ID. From slot 8
	/// on the two differ (slot 8 holds ID 100), so slots and IDs must not be confused when adding
	/// rows.
	/// </summary>
	public static void Init(){
		s_Dummy = null;
		DataArrInit(36);
		// IDs 0–7 use PlayRhythm, Score, None and EventOnly checks. The Score rows (IDs 1–5) take
		// second arguments 0, 0, 1, 2, 3, and their check arrays start 0, 12900, 41500, 164400,
		// 450800.
		SetData(0, new SplOneLineNewsData(0, 				-1,		1f,		1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.PlayRhythm	, new float[]{		0f, 1f, 0f}),		eAllText.SC_hint_pinpoint_00), 					0);
		SetData(1, new SplOneLineNewsData(1, 	 			0 ,		0.05f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.Score		, new float[]{		0f, 6200, 0f}),		eAllText.SC_hint_pinpoint_02), 					1);
		SetData(2, new SplOneLineNewsData(2, 	 			0 ,		0.4f ,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.Score		, new float[]{	12900, 9999999, 0f}),		eAllText.SC_hint_pinpoint_01), 					2);
		SetData(3, new SplOneLineNewsData(3, 				1 ,		0.4f ,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.Score		, new float[]{	41500, 9999999, 0f}),		eAllText.SC_hint_pinpoint_01), 					3);
		SetData(4, new SplOneLineNewsData(4, 				2 ,		0.4f ,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.Score		, new float[]{  164400, 9999999, 0f}),		eAllText.SC_hint_pinpoint_01), 					4);
		SetData(5, new SplOneLineNewsData(5, 				3 ,		0.4f ,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.Score		, new float[]{	450800, 9999999, 0f}),		eAllText.SC_hint_pinpoint_01), 					5);
		// IDs 6 and 204 are the only rows whose fourth argument is -1 instead of 1.
		SetData(6, new SplOneLineNewsData(6,				-1  ,	0.4f ,	-1,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_hint_pinpoint_03), 					6);
		SetData(7, new SplOneLineNewsData(7, 				-1 ,	1f ,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.EventOnly	, new float[]{	   0, 0, 0}),		eAllText.SC_hint_pinpoint_04), 					7);
		// IDs 100–105 use OnStage checks that differ only in the first array number. ID 105 has a
		// third argument of 1 where its neighbours have 0.3.
		SetData(8, new SplOneLineNewsData(100,			-1,		0.3f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		2f, 0f, 0f}),		eAllText.SC_chara_syoten_00), 					100);
		SetData(9, new SplOneLineNewsData(101, 			-1,		0.3f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		8f, 0f, 0f}),		eAllText.SC_chara_syoten_01), 					101);
		SetData(10,new SplOneLineNewsData(102, 			-1,		0.3f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		21f, 0f, 0f}),		eAllText.SC_chara_syoten_02), 					102);
		SetData(11,new SplOneLineNewsData(103, 			-1,		0.3f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		14f, 0f, 0f}),		eAllText.SC_chara_syoten_03), 					103);
		SetData(12,new SplOneLineNewsData(104, 			-1,		0.3f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		28f, 0f, 0f}),		eAllText.SC_chara_syoten_04), 					104);
		SetData(13,new SplOneLineNewsData(105, 			-1,		1f, 	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.OnStage		, new float[]{		15f, 0f, 0f}),		eAllText.SC_chara_syoten_05),					105);
		// ID 200 is the only row whose third argument is 0.
		SetData(14,new SplOneLineNewsData(200, 			3,		0f,		1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.PlayRhythm	, new float[]{		0f, 50f, 0f}),	eAllText.SC_chara_syutsugen_00), 					200);
		// IDs 201–206 use AppearanceHint checks with a third argument of 0.03. Only 205 and 206
		// set the second argument, to 1 and 3; the rest use -1.
		SetData(15,new SplOneLineNewsData(201, 			-1,		0.03f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		26f, 0f, 0f}),	eAllText.SC_chara_syutsugen_01), 					201);
		SetData(16,new SplOneLineNewsData(202, 			-1,		0.03f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		29f, 0f, 0f}),	eAllText.SC_chara_syutsugen_02), 					202);
		SetData(17,new SplOneLineNewsData(203, 			-1,		0.03f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		16f, 0f, 0f}),	eAllText.SC_chara_syutsugen_03), 					203);
		SetData(18,new SplOneLineNewsData(204, 			-1,		0.03f,	-1,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		15f, 0f, 0f}),	eAllText.SC_chara_syutsugen_04), 					204);
		SetData(19,new SplOneLineNewsData(205, 			1,		0.03f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		25f, 0f, 0f}),	eAllText.SC_chara_syutsugen_05), 					205);
		SetData(20,new SplOneLineNewsData(206, 			3,		0.03f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.AppearanceHint,new float[]{		14f, 0f, 0f}),	eAllText.SC_chara_syutsugen_06), 					206);

		// IDs 3000–3402 are None-check rows with a third argument of 0.1, three for each
		// second-argument value 0–4. Each group's IDs start at 3000 plus 100 times that value, so
		// value 2 gives 3200, 3201, 3202.
		SetData(21,new SplOneLineNewsData(3000, 			 0,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV0_00), 					3000);
		SetData(22,new SplOneLineNewsData(3001, 			 0,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV0_01), 					3001);
		SetData(23,new SplOneLineNewsData(3002, 			 0,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV0_02), 					3002);
		SetData(24,new SplOneLineNewsData(3100, 			 1,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV1_00), 					3100);
		SetData(25,new SplOneLineNewsData(3101, 			 1,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV1_01), 					3101);
		SetData(26,new SplOneLineNewsData(3102, 			 1,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV1_02), 					3102);
		SetData(27,new SplOneLineNewsData(3200, 			 2,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV2_00), 					3200);
		SetData(28,new SplOneLineNewsData(3201, 			 2,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV2_01), 					3201);
		SetData(29,new SplOneLineNewsData(3202, 			 2,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV2_02), 					3202);
		SetData(30,new SplOneLineNewsData(3300, 			 3,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV3_00), 					3300);
		SetData(31,new SplOneLineNewsData(3301, 			 3,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV3_01), 					3301);
		SetData(32,new SplOneLineNewsData(3302, 			 3,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV3_02), 					3302);
		SetData(33,new SplOneLineNewsData(3400, 			 4,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV4_00), 					3400);
		SetData(34,new SplOneLineNewsData(3401, 			 4,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV4_01), 					3401);
		SetData(35,new SplOneLineNewsData(3402, 			 4,		0.1f,	1 ,new SplOneLineNewsGenCheck(eSplOneLineNewsCheck.None			, new float[]{	   0, 0, 0}),		eAllText.SC_zatsudan_LV4_02), 					3402);
	}
	//======================================================================
	// 関数
	//======================================================================
	// コンストラクタ
	public SplOneLineNewsDataTbl() {
	}
}
