/*
 * Holds static parallel arrays per type T; a subclass sizes and fills them, and callers fetch rows
 * by int label or by index.
 */
using UnityEngine;
using System;

/// <summary>
// データ郡をまとめたクラス
/// </summary>
public class DataTblBase<T> {

	protected static	int[]	s_Label;
	protected static	T[]		s_Data;
	protected static	T		s_Dummy;

	// 継承したデータの配列確保
	protected static void DataArrInit(int DataNum) {
		s_Label	= new int[DataNum];
		s_Data	= new T[DataNum];
	}
	// 継承したデータのセット
	protected static void SetData(int Index, T Data, int Label) {
		s_Data[Index]	= Data;
		s_Label[Index]	= Label;
	}
	// データの取得
	public static T GetData(int Label) {
		for( int i=0; i<s_Data.Length; i++ ) {
			// Linear scan; the first matching label wins, otherwise s_Dummy is returned.
			if( s_Label[i]==Label ) return s_Data[i];
		}
		return s_Dummy;
	}
	// インデックスからのデータ取得
	public static T GetDataFromIndex(int Index) {
		return s_Data[Index];
	}
}
