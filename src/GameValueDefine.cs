/*
 * Holds tuning constants for guest generation, bath temperature, feedback distance, guest caps,
 * level bonuses and event temperature shifts, with _Fevar variants for the distance and the cap.
 */
using UnityEngine;

public class GameValueDefine
{	
	public const float GuestGenCoef1 = -0.067f;
	public const float GuestGenCoef2 = 10.694f;
	
	public const float BathTempCoef1 = -0.0127f;
	public const float BathTempCoef2 = 0.9039f;
	
	/// <summary>
	/// Both values are negative, and Max is the smaller drop: -1.364 is greater than -3.364.
	/// </summary>
	public const float BathTempChangeMax = -1.364f;
	public const float BathTempChangeMin = -3.364f;
	
	public const float GuestFeedbackDist = 4.0f;
	public const float GuestFeedbackDist_Fevar = 0.5f;
	
	public const int GuestMax = 12;
	public const int GuestMax_Fevar = 199;
	
	public const float EventBonusRate = 2.0f;
	public const float BathLVBonus    = 2.5f;
	public const float FaucetLVBonus  = 0.5f;
	public const float KraanLVBonus   = 0.2f;
	public const float GimmickLVBonus = 0.05f;
	
	public const float EventSnowMountainTempChange = -5.0f;
	public const float EventDesertTempChange       = 5.0f;
	
	public const float FeverAnswerThreshold = 10.0f;
}
