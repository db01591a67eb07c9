/*
 * Holds which levels of four equipment types are owned and which one is in use, as one
 * EquipmentState kept in a static field. Init starts from the defaults or the saved state. The
 * menu changes it through BuyEquip and SetEquip, while themeLV and LotGuestLevel summarize the
 * current levels.
 */
using UnityEngine;

/// <summary>
/// Every type starts with level 0 owned and in use; the arrays have five slots, one per level.
/// </summary>
public class EquipmentState
{
	public bool[] HaveFaucet = new bool[]{true, false, false, false, false };
	public bool[] HaveBath = new bool[]{true, false, false, false, false };
	public bool[] HaveWall = new bool[]{true, false, false, false, false };
	public bool[] HaveGimmick = new bool[]{true, false, false, false, false };

	public int FaucetLV = 0;
	public int BathLV = 0;
	public int WallLV = 0;
	public int GimmickLV = 0;

	/// <summary>
	/// Kraan is another name for the Wall fields, so reading or writing either one changes the same
	/// data.
	/// </summary>
	public int KraanLV { get{ return WallLV; } set{ WallLV = value; } }
	public bool[] HaveKraan { get{ return HaveWall; } set{ HaveWall = value; } }
}

public class EquipmentMgr
{
	private static EquipmentState	s_State;


	public static int faucetLV { get { return s_State.FaucetLV; } }
	public static int bathLV { get { return s_State.BathLV; } }
	public static int kraanLV { get { return s_State.KraanLV; } }
	public static int gimmickLV { get { return s_State.GimmickLV; } }
	public static int equipLevelMax { get { return 5; } }
	public static int equipTypeMax { get { return 4; } }

	// テーマ判定
	public static int themeLV
	{
		// Counts how many of the four types sit at each level and returns the most common level.
		// The <= sends ties to the higher level, so levels 1, 1, 3, 3 give 3.
		get {
			// 回数の多い水栓かバスか壁か
			int[] nums = new int[equipLevelMax];
			nums[faucetLV]++;
			nums[bathLV]++;
			nums[kraanLV]++;
			nums[gimmickLV]++;

			int ret = 0;

			for(int i = 1; i < nums.Length; i++) {
				if(nums[ret] <= nums[i]) {
					ret = i;
				}
			}

			return ret;
		}
	}


	public static void Init()
	{
		s_State = new EquipmentState();

		if(SaveMgr.saveData != null) {
			// The saved state object is used as is, replacing the defaults made just above.
			SetState(SaveMgr.saveData.EquipmentSave);
		}
	}


	public static void SetState(EquipmentState State)
	{
		s_State = State;
	}

	public static EquipmentState GetState()
	{
		return s_State;
	}

	public static int GetEquip(eEquipmentType Type)
	{
		switch(Type) {
			case eEquipmentType.Bath:		return s_State.BathLV;
			case eEquipmentType.Faucet:		return s_State.FaucetLV;
			case eEquipmentType.Kraan:		return s_State.KraanLV;
			case eEquipmentType.Gimmick:	return s_State.GimmickLV;
		}
		// -1 means the type matched no case.
		return -1;
	}

	public static bool NowEquip(eEquipmentType Type, int Level)
	{
		switch(Type) {
			case eEquipmentType.Bath:		return s_State.BathLV == Level;
			case eEquipmentType.Faucet:		return s_State.FaucetLV == Level;
			case eEquipmentType.Kraan:		return s_State.KraanLV == Level;
			case eEquipmentType.Gimmick:	return s_State.GimmickLV == Level;
		}
		return false;
	}

	public static bool HaveEquip(eEquipmentType Type, int Level)
	{
		switch(Type) {
			case eEquipmentType.Bath:		return s_State.HaveBath[Level];
			case eEquipmentType.Faucet:		return s_State.HaveFaucet[Level];
			case eEquipmentType.Kraan:		return s_State.HaveKraan[Level];
			case eEquipmentType.Gimmick:	return s_State.HaveGimmick[Level];
		}
		return false;
	}

	public static void SetEquip(eEquipmentType Type, int Level)
	{
		// Unowned levels are ignored, so a level has to be bought first.
		if(HaveEquip(Type, Level) == false)	return;

		switch(Type) {
			case eEquipmentType.Bath:		s_State.BathLV = Level;		break;
			case eEquipmentType.Faucet:		s_State.FaucetLV = Level;	break;
			case eEquipmentType.Kraan:		s_State.KraanLV = Level;	break;
			case eEquipmentType.Gimmick:	s_State.GimmickLV = Level;	break;
		}
	}

	public static void BuyEquip(eEquipmentType Type, int Level)
	{
		// Only marks ownership; the level in use and the score are left to the caller.
		switch(Type) {
			case eEquipmentType.Bath:		s_State.HaveBath[Level] = true;		break;
			case eEquipmentType.Faucet:		s_State.HaveFaucet[Level] = true;	break;
			case eEquipmentType.Kraan:		s_State.HaveKraan[Level] = true;	break;
			case eEquipmentType.Gimmick:	s_State.HaveGimmick[Level] = true;	break;
		}
	}

	public static int LotGuestLevel()
	{
		int[] lvs = new int[equipTypeMax];

		for(int i = 0; i < equipTypeMax; i++) {
			lvs[i] = GetEquip( (eEquipmentType)i );
		}

		// ランダムなレベルでゲストを出す
		int ret = Random.Range(0, equipTypeMax);

		return lvs[ret];
	}
}
