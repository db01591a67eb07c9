/*
 * Holds saved game state as public fields. CharaSaveData stores one character's state, position
 * and cell. Version starts at SaveMgr's default version and CanStartEvent starts true; every other
 * field keeps the C# default until it is assigned.
 */
using UnityEngine;

public class CharaSaveData
{
	public CharaState State;
	public Vector3 Pos;
	public int CellNo;
}

public class SaveData
{
	public int Version = SaveMgr.c_DefaultSaveDataVer;
	public int GameLevel;
	public float Fever;
	public float PlayRhythm;
	public System.DateTime LastRhythChange;
	public float BathTemp;
	public float ColdWater;
	public float BoilingWater;
	public int Score;
	public int Combo;
	public int TotalGuest;
	public int[] PopTblID;
	public CharaSaveData[] CharaSave;
	public EquipmentState EquipmentSave;
	public DistConster[] SplCharaDistCounter;
	public PictureBookData[] PictureBookSaveData;
	public int RecoverPotNum;
	public bool[] TutorialDone;
	public System.DateTime LastSaveTime;
	public System.DateTime LastLoginTime;
	public System.DateTime LastReviewTime;
	public int NorenPush;
	public int NorenPotNum;
	public int ReviewStep;
	public bool CanStartEvent = true;
	public bool IsGameOver;
	public float OpenElapseCount;
	public bool DoneCompleteView;
}
