/*
 * Keeps a cooldown counter for each row of the special-spawn table s_Data and uses it to choose
 * which row may spawn and which character it produces. InitDistCounter must run after s_Data is
 * loaded and before the other calls: it starts every counter at zero and overlays saved counts by
 * ID. GetSplLotID returns the smallest eligible row ID or -1, and it also advances the cooldowns.
 * LotChara then makes a weighted pick of a character within that row.
 */
using UnityEngine;

public class SplCharaPopDataTblBase : DataTblBase<SplCharaPopDataLine>
{
	private static DistConster[] s_GenDistCounter;

	public static void InitDistCounter()
	{
		s_GenDistCounter = new DistConster[s_Data.Length];
		for (int i = 0; i < s_Data.Length; i++) {
			s_GenDistCounter[i] = new DistConster(s_Data[i].ID, 0);
		}
		// With no save data, or no saved counter array, every counter stays at 0.
		if (SaveMgr.saveData != null) {
			if( SaveMgr.saveData.SplCharaDistCounter != null) {
				SetDistConster(SaveMgr.saveData.SplCharaDistCounter);
			}
		}
	}

	public static DistConster[] GetDistCounter()
	{
		return s_GenDistCounter;
	}

	/// <summary>
	/// Matches by ID, so saved IDs missing from the table are ignored and rows with no saved entry
	/// keep their value.
	/// </summary>
	public static void SetDistConster(DistConster[] Counter)
	{
		for (int i = 0; i < Counter.Length; i++) {
			for (int j = 0; j < s_GenDistCounter.Length; j++) {
				if (Counter[i].ID == s_GenDistCounter[j].ID) {
					s_GenDistCounter[j].Count = Counter[i].Count;
				}
			}
		}
	}

	public static int GetDistCount(int ID)
	{
		for (int i = 0; i < s_GenDistCounter.Length; i++)
		{
			if (s_GenDistCounter[i].ID == ID) {
				return s_GenDistCounter[i].Count;
			}
		}

		// An unknown ID gives -1, which GetSplLotID treats like an expired cooldown.
		return -1;
	}

	public static void AddDistCount(int ID, int Add)
	{
		for (int i = 0; i < s_GenDistCounter.Length; i++)
		{
			if (s_GenDistCounter[i].ID == ID) {
				s_GenDistCounter[i].Count += Add;
				return;
			}
		}
	}

	/// <summary>
	/// For example, with rates 30, 50 and 20 and lot 65, the first entry fails (65 is not below 30)
	/// and check becomes 30, then 65 is below 80, so the second entry is chosen. The last entry
	/// catches any lot past the sum. A full character or an unknown ID yields TestOyaji; nothing is
	/// redrawn.
	/// </summary>
	public static eCharaLabel LotChara(int ID)
	{
		for (int i = 0; i < s_Data.Length; i++)
		{
			if (ID == s_Data[i].ID)
			{
				float rate = s_Data[i].RateMax;
				float lot = Random.value * rate;
				float check = 0f;
				for (int j = 0; j < s_Data[i].Data.Length; j++)
				{
					if (check <= lot && (lot < check + s_Data[i].Data[j].Rate || j == s_Data[i].Data.Length - 1)) {
						
						if(EBSingleton<CharaMgr>.GetInstance().GetCharaNum( s_Data[i].Data[j].Label ) < s_Data[i].Data[j].MaxNum){
							return s_Data[i].Data[j].Label;
						}else{
							return eCharaLabel.TestOyaji;
						}
					}
					else {
						check += s_Data[i].Data[j].Rate;
					}
				}
			}
		}
		return eCharaLabel.TestOyaji;
	}

	public static int GetSplLotID(int LotLv)
	{
		int nextLot = -1;
		// Until the first tutorial page is done nothing can spawn and no cooldown changes.
		if( !GameMgr.isTutorialDone( (int)OptionMenu.ePage.First ) ){
			return nextLot;
		}
		for (int i = 0; i < s_Data.Length; i++)
		{
			bool canGen = true;
			int dist = GetDistCount(s_Data[i].ID);
			// A SetLevel of -1 makes the row eligible at every level.
			if (s_Data[i].SetLevel == LotLv || s_Data[i].SetLevel == -1)
			{
				if (dist <= 0)
				{
					// A row with RustFlag 0 is blocked in Rust fever mode, a row with -1 runs only
					// in it, and other values have no restriction.
					if (s_Data[i].RustFlag == 0 && GameMgr.feverMode == eGameFeverMode.Rust)
					{
						canGen = false;
					}
					if (s_Data[i].RustFlag == -1 && GameMgr.feverMode != eGameFeverMode.Rust)
					{
						canGen = false;
					}
					for (int j = 0; j < s_Data[i].GenCheckData.Length; j++)
					{
						if (s_Data[i].GenCheckData[j].CanGeneration() == false)
						{
							canGen = false;
						}
					}
					// GenRate acts as a probability: a value of 0.3 passes when Random.value is at
					// most 0.3.
					if (s_Data[i].GenRate <= 0 || s_Data[i].GenRate < Random.value)
					{
						canGen = false;
					}
					if (canGen)
					{
						// Among eligible rows the smallest ID is returned, but every row that
						// passed still gets its cooldown reset below.
						if (nextLot == -1 || s_Data[i].ID < nextLot)
						{
							nextLot = s_Data[i].ID;
						}
					}
				}
				else
				{
					canGen = false;
				}
			}
			else
			{
				canGen = false;
			}
			// dist was read before this call made any change, so a freshly reset counter starts
			// ticking down on the next call.
			if (0 < dist)
			{
				AddDistCount(s_Data[i].ID, -1);
			}
			if (canGen)
			{
				AddDistCount(s_Data[i].ID, s_Data[i].GenDist);
			}
		}

		return nextLot;
	}
}
