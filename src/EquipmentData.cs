/*
 * A plain record for one equipment entry, plus a lookup. GetData scans s_Data in order and returns
 * the first entry whose type and level both match, or null when none does.
 */
using System;

public class EquipmentData
{
	public int ID;
	public eEquipmentType EquipType;
	public int Level;
	public int Price;
	public eAllText NameTextLabel;
	
   	public EquipmentData(int id,eEquipmentType equipType,int level,int price, eAllText nameTextLabel)
    {
		ID = id;
		EquipType = equipType;
		Level = level;
		Price = price;
		NameTextLabel = nameTextLabel;
	}
}

public class EquipmentDataTblBase : DataTblBase<EquipmentData>
{
	public static EquipmentData GetData(eEquipmentType Type, int Level)
	{
		for(int i = 0; i < s_Data.Length; i++)
		{
			if(s_Data[i].EquipType == Type && s_Data[i].Level == Level)
			{
				return s_Data[i];
			}
		}
		return null;
	}
}
