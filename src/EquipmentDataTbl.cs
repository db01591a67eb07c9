/// <summary>
/// Fills the equipment table with twenty entries: four types, each with levels 0 to 4, each stored
/// at the index equal to its ID. Level 0 of every type has price -1. Levels 1 to 4 rise steeply,
/// for example Bath from 6000 to 382000 and Gimmick from 3400 to 214800. Lookups through
/// EquipmentDataTblBase.GetData match on type and level rather than on this index.
/// </summary>
public class EquipmentDataTbl : EquipmentDataTblBase
{
	public static void Init()
	{
		s_Dummy = null;
		DataArrInit(20);
		
		SetData( 0,new EquipmentData(0,eEquipmentType.Bath,0,-1,eAllText.EN_Bath_LV0),0);
		SetData( 1,new EquipmentData(1,eEquipmentType.Bath,1,6000,eAllText.EN_Bath_LV1),1);
		SetData( 2,new EquipmentData(2,eEquipmentType.Bath,2,41800,eAllText.EN_Bath_LV2),2);
		SetData( 3,new EquipmentData(3,eEquipmentType.Bath,3,143300,eAllText.EN_Bath_LV3),3);
		SetData( 4,new EquipmentData(4,eEquipmentType.Bath,4,382000,eAllText.EN_Bath_LV4),4);
		SetData( 5,new EquipmentData(5,eEquipmentType.Faucet,0,-1,eAllText.EN_Faucet_LV0),5);
		SetData( 6,new EquipmentData(6,eEquipmentType.Faucet,1,5100,eAllText.EN_Faucet_LV1),6);
		SetData( 7,new EquipmentData(7,eEquipmentType.Faucet,2,35300,eAllText.EN_Faucet_LV2),7);
		SetData( 8,new EquipmentData(8,eEquipmentType.Faucet,3,120900,eAllText.EN_Faucet_LV3),8);
		SetData( 9,new EquipmentData(9,eEquipmentType.Faucet,4,322300,eAllText.EN_Faucet_LV4),9);
		SetData(10,new EquipmentData(10,eEquipmentType.Kraan,0,-1,eAllText.EN_Kraan_LV0),10);
		SetData(11,new EquipmentData(11,eEquipmentType.Kraan,1,4300,eAllText.EN_Kraan_LV1),11);
		SetData(12,new EquipmentData(12,eEquipmentType.Kraan,2,30100,eAllText.EN_Kraan_LV2),12);
		SetData(13,new EquipmentData(13,eEquipmentType.Kraan,3,103000,eAllText.EN_Kraan_LV3),13);
		SetData(14,new EquipmentData(14,eEquipmentType.Kraan,4,274500,eAllText.EN_Kraan_LV4),14);
		SetData(15,new EquipmentData(15,eEquipmentType.Gimmick,0,-1,eAllText.EN_Gimmick_LV0),15);
		SetData(16,new EquipmentData(16,eEquipmentType.Gimmick,1,3400,eAllText.EN_Gimmick_LV1),16);
		SetData(17,new EquipmentData(17,eEquipmentType.Gimmick,2,23500,eAllText.EN_Gimmick_LV2),17);
		SetData(18,new EquipmentData(18,eEquipmentType.Gimmick,3,80600,eAllText.EN_Gimmick_LV3),18);
		SetData(19,new EquipmentData(19,eEquipmentType.Gimmick,4,214800,eAllText.EN_Gimmick_LV4),19);
	}
}
