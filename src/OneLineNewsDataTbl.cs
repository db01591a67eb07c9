/*
 * Holds the rotating one-line messages, each tied to a theme level, and picks which one follows a
 * given ID. OneLineNewsDataTbl.Init fills a fixed table of 132 rows through the inherited
 * DataArrInit and SetData. OneLineNewsDataTblBase.GetNextID then scans the shared static s_Data
 * array to step through the rows of one level in ascending ID order, wrapping back to the level's
 * smallest ID. Init has to run before GetNextID or GetData is used, and OneLineNewsMgr.Init
 * arranges that order.
 */
using UnityEngine;

/// <summary>
/// One row of the rotating table: its ID orders the cycle, SetLevel selects which level's cycle it
/// joins, and the label is turned into display text by AllText.GetText when shown.
/// </summary>
public class OneLineNewsData {
	public int ID;				// 固有ＩＤ
	public int SetLevel;		// 表示テーマレベル
	
	public eAllText MesTextLabel;	// 表示テキスト

	public OneLineNewsData(int id, int setLevel, eAllText mesTextLabel) {
		ID = id;
		SetLevel = setLevel;
		MesTextLabel = mesTextLabel;
	}
}

/// <summary>
/// Adds a level-filtered successor lookup on top of the generic table, reading the static s_Data
/// array that the derived class's Init fills.
/// </summary>
public class OneLineNewsDataTblBase:DataTblBase<OneLineNewsData>{

	//======================================================================
	// 関数
	//======================================================================
	// コンストラクタ
	public OneLineNewsDataTblBase() {
	}

	/// <summary>
	/// Returns the smallest ID at SetLevel that is strictly greater than ID, or else the smallest
	/// ID at that level, so repeated calls cycle through the level. The scan covers every row and
	/// does not depend on row order. At level 0 (IDs 0 and 100–123), ID -1 gives 0, ID 0 gives 100,
	/// and ID 123 wraps to 0. An ID from another level also works: ID 123 at level 1 gives 200.
	/// With no row at SetLevel, it returns -1.
	/// </summary>
	public static int GetNextID(int ID, int SetLevel){
		// -1 means "nothing found yet" in both trackers; this works because every ID in the table
		// is zero or above.
		int minID = -1;
		int nextID = -1;
		for(int i=0;i<s_Data.Length;i++){
			if(s_Data[i].SetLevel == SetLevel){
				// The lowest ID seen at the level is kept as the wrap-around answer.
				if(minID == -1 || s_Data[i].ID < minID){
					minID = s_Data[i].ID;
				} 
				// The comparison is strict, so the current ID is never its own successor. A level
				// with a single row returns that same row again through minID.
				if(ID < s_Data[i].ID){
					if(nextID == -1 || ( s_Data[i].ID < nextID)){
						nextID = s_Data[i].ID;
					}
				}
			}
		}
		if(nextID != -1 ) return nextID;
		// This branch is only reached when no row has the requested level. minID is still -1 and
		// is returned as is after the log line.
		if(minID == -1 ){
			Debug.Log("OneLineNewsTblError");
		}
		return minID;
		
	}
}

public class OneLineNewsDataTbl:OneLineNewsDataTblBase{
	/// <summary>
	/// Each SetData call's first argument is the array slot (0–131) and its last repeats the row
	/// ID. The count given to DataArrInit has to cover the highest slot used.
	/// </summary>
	public static void Init(){
		s_Dummy = null;
		DataArrInit(132);
		// Each level 0–4 gets one row with ID equal to its level. That ID is the lowest in its
		// level, so each cycle starts with it before the hint block.
		SetData(0,   new OneLineNewsData(0,   0, eAllText.SC_makura_00), 0);
		SetData(1,   new OneLineNewsData(1,   1, eAllText.SC_makura_01), 1);
		SetData(2,   new OneLineNewsData(2,   2, eAllText.SC_makura_02), 2);
		SetData(3,   new OneLineNewsData(3,   3, eAllText.SC_makura_03), 3);
		SetData(4,   new OneLineNewsData(4,   4, eAllText.SC_makura_04), 4);

		// Level 0 hints use IDs 100–123, and the label order is the same in every level block.
		// SC_hint_22 appears twice here (IDs 103 and 123), so it is shown twice per cycle.
		SetData(5,   new OneLineNewsData(100, 0, eAllText.SC_hint_03), 100);
		SetData(6,   new OneLineNewsData(101, 0, eAllText.SC_hint_04), 101);
		SetData(7,   new OneLineNewsData(102, 0, eAllText.SC_hint_05), 102);
		SetData(8,   new OneLineNewsData(103, 0, eAllText.SC_hint_22), 103);
		SetData(9,   new OneLineNewsData(104, 0, eAllText.SC_hint_02), 104);
		SetData(10,  new OneLineNewsData(105, 0, eAllText.SC_hint_00), 105);
		SetData(11,  new OneLineNewsData(106, 0, eAllText.SC_hint_01), 106);
		SetData(12,  new OneLineNewsData(107, 0, eAllText.SC_hint_06), 107);
		SetData(13,  new OneLineNewsData(108, 0, eAllText.SC_hint_07), 108);
		SetData(14,  new OneLineNewsData(109, 0, eAllText.SC_hint_08), 109);
		SetData(15,  new OneLineNewsData(110, 0, eAllText.SC_hint_09), 110);
		SetData(16,  new OneLineNewsData(111, 0, eAllText.SC_hint_10), 111);
		SetData(17,  new OneLineNewsData(112, 0, eAllText.SC_hint_11), 112);
		SetData(18,  new OneLineNewsData(113, 0, eAllText.SC_hint_12), 113);
		SetData(19,  new OneLineNewsData(114, 0, eAllText.SC_hint_13), 114);
		SetData(20,  new OneLineNewsData(115, 0, eAllText.SC_hint_14), 115);
		SetData(21,  new OneLineNewsData(116, 0, eAllText.SC_hint_15), 116);
		SetData(22,  new OneLineNewsData(117, 0, eAllText.SC_hint_16), 117);
		SetData(23,  new OneLineNewsData(118, 0, eAllText.SC_hint_17), 118);
		SetData(24,  new OneLineNewsData(119, 0, eAllText.SC_hint_18), 119);
		SetData(25,  new OneLineNewsData(120, 0, eAllText.SC_hint_19), 120);
		SetData(26,  new OneLineNewsData(121, 0, eAllText.SC_hint_20), 121);
		SetData(27,  new OneLineNewsData(122, 0, eAllText.SC_hint_21), 122);
		SetData(28,  new OneLineNewsData(123, 0, eAllText.SC_hint_22), 123);

		// Level 1 adds SC_hint_23 at ID 224, so its cycle has 26 rows against 25 at level 0.
		SetData(29,  new OneLineNewsData(200, 1, eAllText.SC_hint_03), 200);
		SetData(30,  new OneLineNewsData(201, 1, eAllText.SC_hint_04), 201);
		SetData(31,  new OneLineNewsData(202, 1, eAllText.SC_hint_05), 202);
		SetData(32,  new OneLineNewsData(203, 1, eAllText.SC_hint_22), 203);
		SetData(33,  new OneLineNewsData(204, 1, eAllText.SC_hint_02), 204);
		SetData(34,  new OneLineNewsData(205, 1, eAllText.SC_hint_00), 205);
		SetData(35,  new OneLineNewsData(206, 1, eAllText.SC_hint_01), 206);
		SetData(36,  new OneLineNewsData(207, 1, eAllText.SC_hint_06), 207);
		SetData(37,  new OneLineNewsData(208, 1, eAllText.SC_hint_07), 208);
		SetData(38,  new OneLineNewsData(209, 1, eAllText.SC_hint_08), 209);
		SetData(39,  new OneLineNewsData(210, 1, eAllText.SC_hint_09), 210);
		SetData(40,  new OneLineNewsData(211, 1, eAllText.SC_hint_10), 211);
		SetData(41,  new OneLineNewsData(212, 1, eAllText.SC_hint_11), 212);
		SetData(42,  new OneLineNewsData(213, 1, eAllText.SC_hint_12), 213);
		SetData(43,  new OneLineNewsData(214, 1, eAllText.SC_hint_13), 214);
		SetData(44,  new OneLineNewsData(215, 1, eAllText.SC_hint_14), 215);
		SetData(45,  new OneLineNewsData(216, 1, eAllText.SC_hint_15), 216);
		SetData(46,  new OneLineNewsData(217, 1, eAllText.SC_hint_16), 217);
		SetData(47,  new OneLineNewsData(218, 1, eAllText.SC_hint_17), 218);
		SetData(48,  new OneLineNewsData(219, 1, eAllText.SC_hint_18), 219);
		SetData(49,  new OneLineNewsData(220, 1, eAllText.SC_hint_19), 220);
		SetData(50,  new OneLineNewsData(221, 1, eAllText.SC_hint_20), 221);
		SetData(51,  new OneLineNewsData(222, 1, eAllText.SC_hint_21), 222);
		SetData(52,  new OneLineNewsData(223, 1, eAllText.SC_hint_22), 223);
		SetData(53,  new OneLineNewsData(224, 1, eAllText.SC_hint_23), 224);

		// Levels 2, 3 and 4 each add SC_hint_24 as well. Each holds 27 rows: its level row plus
		// IDs n00–n25.
		SetData(54,  new OneLineNewsData(300, 2, eAllText.SC_hint_03), 300);
		SetData(55,  new OneLineNewsData(301, 2, eAllText.SC_hint_04), 301);
		SetData(56,  new OneLineNewsData(302, 2, eAllText.SC_hint_05), 302);
		SetData(57,  new OneLineNewsData(303, 2, eAllText.SC_hint_22), 303);
		SetData(58,  new OneLineNewsData(304, 2, eAllText.SC_hint_02), 304);
		SetData(59,  new OneLineNewsData(305, 2, eAllText.SC_hint_00), 305);
		SetData(60,  new OneLineNewsData(306, 2, eAllText.SC_hint_01), 306);
		SetData(61,  new OneLineNewsData(307, 2, eAllText.SC_hint_06), 307);
		SetData(62,  new OneLineNewsData(308, 2, eAllText.SC_hint_07), 308);
		SetData(63,  new OneLineNewsData(309, 2, eAllText.SC_hint_08), 309);
		SetData(64,  new OneLineNewsData(310, 2, eAllText.SC_hint_09), 310);
		SetData(65,  new OneLineNewsData(311, 2, eAllText.SC_hint_10), 311);
		SetData(66,  new OneLineNewsData(312, 2, eAllText.SC_hint_11), 312);
		SetData(67,  new OneLineNewsData(313, 2, eAllText.SC_hint_12), 313);
		SetData(68,  new OneLineNewsData(314, 2, eAllText.SC_hint_13), 314);
		SetData(69,  new OneLineNewsData(315, 2, eAllText.SC_hint_14), 315);
		SetData(70,  new OneLineNewsData(316, 2, eAllText.SC_hint_15), 316);
		SetData(71,  new OneLineNewsData(317, 2, eAllText.SC_hint_16), 317);
		SetData(72,  new OneLineNewsData(318, 2, eAllText.SC_hint_17), 318);
		SetData(73,  new OneLineNewsData(319, 2, eAllText.SC_hint_18), 319);
		SetData(74,  new OneLineNewsData(320, 2, eAllText.SC_hint_19), 320);
		SetData(75,  new OneLineNewsData(321, 2, eAllText.SC_hint_20), 321);
		SetData(76,  new OneLineNewsData(322, 2, eAllText.SC_hint_21), 322);
		SetData(77,  new OneLineNewsData(323, 2, eAllText.SC_hint_22), 323);
		SetData(78,  new OneLineNewsData(324, 2, eAllText.SC_hint_23), 324);
		SetData(79,  new OneLineNewsData(325, 2, eAllText.SC_hint_24), 325);

		SetData(80,  new OneLineNewsData(400, 3, eAllText.SC_hint_03), 400);
		SetData(81,  new OneLineNewsData(401, 3, eAllText.SC_hint_04), 401);
		SetData(82,  new OneLineNewsData(402, 3, eAllText.SC_hint_05), 402);
		SetData(83,  new OneLineNewsData(403, 3, eAllText.SC_hint_22), 403);
		SetData(84,  new OneLineNewsData(404, 3, eAllText.SC_hint_02), 404);
		SetData(85,  new OneLineNewsData(405, 3, eAllText.SC_hint_00), 405);
		SetData(86,  new OneLineNewsData(406, 3, eAllText.SC_hint_01), 406);
		SetData(87,  new OneLineNewsData(407, 3, eAllText.SC_hint_06), 407);
		SetData(88,  new OneLineNewsData(408, 3, eAllText.SC_hint_07), 408);
		SetData(89,  new OneLineNewsData(409, 3, eAllText.SC_hint_08), 409);
		SetData(90,  new OneLineNewsData(410, 3, eAllText.SC_hint_09), 410);
		SetData(91,  new OneLineNewsData(411, 3, eAllText.SC_hint_10), 411);
		SetData(92,  new OneLineNewsData(412, 3, eAllText.SC_hint_11), 412);
		SetData(93,  new OneLineNewsData(413, 3, eAllText.SC_hint_12), 413);
		SetData(94,  new OneLineNewsData(414, 3, eAllText.SC_hint_13), 414);
		SetData(95,  new OneLineNewsData(415, 3, eAllText.SC_hint_14), 415);
		SetData(96,  new OneLineNewsData(416, 3, eAllText.SC_hint_15), 416);
		SetData(97,  new OneLineNewsData(417, 3, eAllText.SC_hint_16), 417);
		SetData(98,  new OneLineNewsData(418, 3, eAllText.SC_hint_17), 418);
		SetData(99,  new OneLineNewsData(419, 3, eAllText.SC_hint_18), 419);
		SetData(100, new OneLineNewsData(420, 3, eAllText.SC_hint_19), 420);
		SetData(101, new OneLineNewsData(421, 3, eAllText.SC_hint_20), 421);
		SetData(102, new OneLineNewsData(422, 3, eAllText.SC_hint_21), 422);
		SetData(103, new OneLineNewsData(423, 3, eAllText.SC_hint_22), 423);
		SetData(104, new OneLineNewsData(424, 3, eAllText.SC_hint_23), 424);
		SetData(105, new OneLineNewsData(425, 3, eAllText.SC_hint_24), 425);

		SetData(106, new OneLineNewsData(500, 4, eAllText.SC_hint_03), 500);
		SetData(107, new OneLineNewsData(501, 4, eAllText.SC_hint_04), 501);
		SetData(108, new OneLineNewsData(502, 4, eAllText.SC_hint_05), 502);
		SetData(109, new OneLineNewsData(503, 4, eAllText.SC_hint_22), 503);
		SetData(110, new OneLineNewsData(504, 4, eAllText.SC_hint_02), 504);
		SetData(111, new OneLineNewsData(505, 4, eAllText.SC_hint_00), 505);
		SetData(112, new OneLineNewsData(506, 4, eAllText.SC_hint_01), 506);
		SetData(113, new OneLineNewsData(507, 4, eAllText.SC_hint_06), 507);
		SetData(114, new OneLineNewsData(508, 4, eAllText.SC_hint_07), 508);
		SetData(115, new OneLineNewsData(509, 4, eAllText.SC_hint_08), 509);
		SetData(116, new OneLineNewsData(510, 4, eAllText.SC_hint_09), 510);
		SetData(117, new OneLineNewsData(511, 4, eAllText.SC_hint_10), 511);
		SetData(118, new OneLineNewsData(512, 4, eAllText.SC_hint_11), 512);
		SetData(119, new OneLineNewsData(513, 4, eAllText.SC_hint_12), 513);
		SetData(120, new OneLineNewsData(514, 4, eAllText.SC_hint_13), 514);
		SetData(121, new OneLineNewsData(515, 4, eAllText.SC_hint_14), 515);
		SetData(122, new OneLineNewsData(516, 4, eAllText.SC_hint_15), 516);
		SetData(123, new OneLineNewsData(517, 4, eAllText.SC_hint_16), 517);
		SetData(124, new OneLineNewsData(518, 4, eAllText.SC_hint_17), 518);
		SetData(125, new OneLineNewsData(519, 4, eAllText.SC_hint_18), 519);
		SetData(126, new OneLineNewsData(520, 4, eAllText.SC_hint_19), 520);
		SetData(127, new OneLineNewsData(521, 4, eAllText.SC_hint_20), 521);
		SetData(128, new OneLineNewsData(522, 4, eAllText.SC_hint_21), 522);
		SetData(129, new OneLineNewsData(523, 4, eAllText.SC_hint_22), 523);
		SetData(130, new OneLineNewsData(524, 4, eAllText.SC_hint_23), 524);
		SetData(131, new OneLineNewsData(525, 4, eAllText.SC_hint_24), 525);
	}

	// コンストラクタ
	public OneLineNewsDataTbl() {
	}
}
