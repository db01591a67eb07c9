/*
 * Fills a static character table: Init first resets an inherited static field, then sizes the data
 * array from eCharaLabel.Max, then makes one SetData call per character. Each call stores a new
 * CharaData at the index given by that character's label cast to int. Each CharaData holds, in
 * order: the label, a name text id, a picture type, an entry type, a good-exit and a bad-exit
 * type, three skill slots, two floats, four ints, two more floats and a closing text id. The same
 * label appears three times in each call: as the index, as the CharaData's first argument, and as
 * the last SetData argument.
 */
using UnityEngine;

/// <summary>
/// The table has thirty entries, and some patterns hold across all of them. The good-exit type is
/// GoodJumpOut in every entry. The bad-exit type is BadJumpOut except for Robot, which uses Bomb.
/// The entry type is JumpIn except for Hominid (FreeFall), Newhalf (Walk), Ghost (Ghost) and Alien
/// (UFO). The last float is 0.4f in every entry. In each entry the first float is lower than the
/// second, for example 36.5f and 37.5f for Alien.
/// </summary>
public class CharaDataTbl : DataTblBase<CharaData>
{
	/// <summary>
	/// The constructor adds nothing of its own, and it does not fill the table. Data is loaded only
	/// by the static Init method, which works on the inherited static storage rather than on an
	/// instance.
	/// </summary>
	public CharaDataTbl()
	{

	}
	//=====================================================================================
	//初期化
	//=====================================================================================
	static public void Init()
	{
		// s_Dummy is not declared in this class, so it is an inherited static member. It is set to
		// null before the array is rebuilt, which means each call to Init starts from that cleared
		// value and then repeats the same fills.
		s_Dummy = null; 
		// The array is sized by the Max label, and every entry is keyed by its own label cast to
		// int, so the enum and this method must stay in step. A label added to eCharaLabel gets no
		// data here until it has its own SetData block. Across the thirty entries, the fourth int
		// argument takes each value from 0 to 29 exactly once: TestOyaji has 0, OldMan1 has 1 and
		// HalfJason has 29. A new entry therefore needs 30 if those values are to stay distinct.
		// In the three skill slots, most entries use None, None, Heat2. The exceptions are
		// SumoWrestler (Heat1, None, None) and Ghost (Cold1, FeverBonus2, None). Hominid,
		// Sebastian, Dragon, Afro and Robot fill the first slot and keep Heat2 in the third.
		DataArrInit( ( int )eCharaLabel.Max );

		//Charaのデータ

		//テストおやじ
		SetData( 
			( int )eCharaLabel.TestOyaji, 
			new CharaData( 
				eCharaLabel.TestOyaji				,
				eAllText.CN_TestOyaji				,
				eCharaPictureType.TestOyaji				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				30.0f				,
				50.0f				,
				3				,
				5				,
				10				,
				999				,
				0				,
				0.6f				,
				0.4f				,
				eAllText.PB_TestOyaji
			),
			( int )eCharaLabel.TestOyaji 
		);

		//テスト黒オヤジ
		SetData( 
			( int )eCharaLabel.TestBlackOyaji, 
			new CharaData( 
				eCharaLabel.TestBlackOyaji				,
				eAllText.CN_TestBlackOyaji				,
				eCharaPictureType.TestBlackOyaji				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				35.0f				,
				45.0f				,
				4				,
				3				,
				30				,
				999				,
				3			 	,
				0.6f			,
				0.4f			,
				eAllText.PB_TestBlackOyaji
			),
			( int )eCharaLabel.TestBlackOyaji 
		);

		//腹ペコ気まぐれ力士
		SetData( 
			( int )eCharaLabel.SumoWrestler, 
			new CharaData( 
				eCharaLabel.SumoWrestler				,
				eAllText.CN_SumoWrestler				,
				eCharaPictureType.SumoWrestler				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.Heat1				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				25.0f				,
				40.0f				,
				3				,
				4				,
				100				,
				300				,
				6				,
				0.85f				,
				0.4f				,
				eAllText.PB_SumoWrestler
			),
			( int )eCharaLabel.SumoWrestler 
		);


		//ペンギン
		SetData( 
			( int )eCharaLabel.Penguin, 
			new CharaData( 
				eCharaLabel.Penguin				,
				eAllText.CN_Penguin				,
				eCharaPictureType.Penguin				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				5.0f				,
				15.0f				,
				1				,
				3				,
				400				,
				200				,
				11			 	,
				0.6f			,
				0.4f			,
				eAllText.PB_Penguin
			),
			( int )eCharaLabel.Penguin 
		);

		//値上りお化け
		SetData( 
			( int )eCharaLabel.Sukunahikona, 
			new CharaData(
				eCharaLabel.Sukunahikona				,
				eAllText.CN_Sukunahikona				,
				eCharaPictureType.Sukunahikona				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				35.0f				,
				45.0f				,
				3				,
				1				,
				4500			 ,
				10				,
				4				,
				1.0f			,
				0.4f			,
				eAllText.PB_Sukunahikona
			),
			( int )eCharaLabel.Sukunahikona 
		);

		//鬼
		SetData( 
			( int )eCharaLabel.Oni, 
			new CharaData( 
				eCharaLabel.Oni				,
				eAllText.CN_Oni				,
				eCharaPictureType.Oni				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				85.0f				,
				95.0f				,
				1				,
				3				,
				500				,
				30				,
				12			 	,
				0.5f			,
				0.4f			,
				eAllText.PB_Oni
			),
			( int )eCharaLabel.Oni 
		);

		//おじいさん
		SetData( 
			( int )eCharaLabel.OldMan1, 
			new CharaData( 
				eCharaLabel.OldMan1				,
				eAllText.CN_OldMan1				,
				eCharaPictureType.OldMan1				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				25.0f				,
				45.0f				,
				3				,
				5				,
				15				,
				500				,
				1				,
				0.6f			,
				0.4f			,
				eAllText.PB_OldMan1
			),
			( int )eCharaLabel.OldMan1 
		);

		//おじいさん２
		SetData( 
			( int )eCharaLabel.OldMan2, 
			new CharaData( 
				eCharaLabel.OldMan2				,
				eAllText.CN_OldMan2				,
				eCharaPictureType.OldMan2				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				33.0f				,
				53.0f				,
				3				,
				5				,
				15				,
				500				,
				2			,
				0.65f			,
				0.4f			,
				eAllText.PB_OldMan2
			),
			( int )eCharaLabel.OldMan2 
		);

		//ニンゲン
		SetData( 
			( int )eCharaLabel.Hominid, 
			new CharaData( 
				eCharaLabel.Hominid				,
				eAllText.CN_Hominid				,
				eCharaPictureType.Hominid				,
				eCharaInType.FreeFall				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.IceStart1				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				41.0f				,
				55.0f				,
				3				,
				2				,
				600				,
				30				,
				13			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Hominid
			),
			( int )eCharaLabel.Hominid 
		);

		//カイザー
		SetData( 
			( int )eCharaLabel.Kaiser, 
			new CharaData( 
				eCharaLabel.Kaiser				,
				eAllText.CN_Kaiser				,
				eCharaPictureType.Kaiser				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				38.0f				,
				42.0f				,
				8				,
				2				,
				6750				,
				10				,
				5				,
				0.6f			,
				0.4f			,
				eAllText.PB_Kaiser
			),
			( int )eCharaLabel.Kaiser 
		);

		//新藤くん
		SetData( 
			( int )eCharaLabel.Newhalf, 
			new CharaData( 
				eCharaLabel.Newhalf				,
				eAllText.CN_Newhalf				,
				eCharaPictureType.Newhalf				,
				eCharaInType.Walk				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				36.0f				,
				41.0f				,
				5				,
				4				,
				980				,
				70				,
				18			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Newhalf
			),
			( int )eCharaLabel.Newhalf 
		);

		//アメリカ人
		SetData( 
			( int )eCharaLabel.American, 
			new CharaData( 
				eCharaLabel.American				,
				eAllText.CN_American				,
				eCharaPictureType.American				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				30.0f				,
				50.0f				,
				5				,
				5				,
				150				,
				100				,
				7				,
				0.6f			,
				0.4f			,
				eAllText.PB_American
			),
			( int )eCharaLabel.American 
		);

		//ゴリラ
		SetData( 
			( int )eCharaLabel.Gorilla, 
			new CharaData( 
				eCharaLabel.Gorilla				,
				eAllText.CN_Gorilla				,
				eCharaPictureType.Gorilla				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				33.0f				,
				43.0f				,
				4				,
				3				,
				100				,
				70				,
				9				,
				0.75f			,
				0.4f			,
				eAllText.PB_Gorilla
			),
			( int )eCharaLabel.Gorilla 
		);

		//芸能人
		SetData( 
			( int )eCharaLabel.Star, 
			new CharaData( 
				eCharaLabel.Star				,
				eAllText.CN_Star				,
				eCharaPictureType.Star				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				38.0f				,
				42.0f				,
				3				,
				3				,
				630				,
				100				,
				20			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Star
			),
			( int )eCharaLabel.Star 
		);

		//大富豪
		SetData( 
			( int )eCharaLabel.RichKid, 
			new CharaData( 
				eCharaLabel.RichKid				,
				eAllText.CN_RichKid				,
				eCharaPictureType.RichKid				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				38.0f				,
				42.0f				,
				5				,
				2				,
				7000				,
				30				,
				21			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_RichKid
			),
			( int )eCharaLabel.RichKid 
		);

		//幽霊
		SetData( 
			( int )eCharaLabel.Ghost, 
			new CharaData( 
				eCharaLabel.Ghost				,
				eAllText.CN_Ghost				,
				eCharaPictureType.Ghost				,
				eCharaInType.Ghost				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.Cold1				,
				eSkillLabel.FeverBonus2				,
				eSkillLabel.None				,
				43.0f				,
				48.0f				,
				4				,
				2				,
				4949				,
				10				,
				26			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Ghost
			),
			( int )eCharaLabel.Ghost 
		);

		//ロンヒゲ
		SetData( 
			( int )eCharaLabel.Rongbeard, 
			new CharaData( 
				eCharaLabel.Rongbeard				,
				eAllText.CN_Rongbeard				,
				eCharaPictureType.Rongbeard				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				49.0f				,
				60.0f				,
				4				,
				1				,
				1800				,
				30				,
				27			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Rongbeard
			),
			( int )eCharaLabel.Rongbeard 
		);


		//セバスチャン
		SetData( 
			( int )eCharaLabel.Sebastian, 
			new CharaData( 
				eCharaLabel.Sebastian				,
				eAllText.CN_Sebastian				,
				eCharaPictureType.Sebastian				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.AttendantRichKid				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				30.0f				,
				50.0f				,
				3				,
				5				,
				420				,
				200				,
				19			,
				0.6f			,
				0.4f			,
				eAllText.PB_Sebastian
			),
			( int )eCharaLabel.Sebastian 
		);

		//ローマ人
		SetData( 
			( int )eCharaLabel.Roman, 
			new CharaData( 
				eCharaLabel.Roman				,
				eAllText.CN_Roman				,
				eCharaPictureType.Roman				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				35.5f				,
				43.5f				,
				4				,
				3				,
				230				,
				200				,
				14			,
				0.6f			,
				0.4f			,
				eAllText.PB_Roman
			),
			( int )eCharaLabel.Roman 
		);

		//シーザー
		SetData( 
			( int )eCharaLabel.Caesar, 
			new CharaData( 
				eCharaLabel.Caesar				,
				eAllText.CN_Caesar				,
				eCharaPictureType.Caesar				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				36.0f				,
				38.0f				,
				8				,
				2				,
				7200				,
				10				,
				17			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Caesar
			),
			( int )eCharaLabel.Caesar 
		);

		//ローマ兵
		SetData( 
			( int )eCharaLabel.Gladiator, 
			new CharaData( 
				eCharaLabel.Gladiator				,
				eAllText.CN_Gladiator				,
				eCharaPictureType.Gladiator				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				33.0f				,
				47.0f				,
				5				,
				2				,
				290				,
				200				,
				15			,
				0.6f			,
				0.4f			,
				eAllText.PB_Gladiator
			),
			( int )eCharaLabel.Gladiator 
		);

		//ドラゴン
		SetData( 
			( int )eCharaLabel.Dragon, 
			new CharaData( 
				eCharaLabel.Dragon				,
				eAllText.CN_Dragon				,
				eCharaPictureType.Dragon				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.FireBreath				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				25.0f				,
				37.0f				,
				3				,
				5				,
				560				,
				200				,
				16			 ,
				0.8f			,
				0.4f			,
				eAllText.PB_Dragon
			),
			( int )eCharaLabel.Dragon 
		);

		//アフロくん
		SetData( 
			( int )eCharaLabel.Afro, 
			new CharaData( 
				eCharaLabel.Afro				,
				eAllText.CN_Afro				,
				eCharaPictureType.Afro				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.FeverBonus1				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				34.0f				,
				46.0f				,
				3				,
				4				,
				2100				,
				40				,
				22			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Afro
			),
			( int )eCharaLabel.Afro 
		);

		//謎生物
		SetData( 
			( int )eCharaLabel.Creature, 
			new CharaData( 
				eCharaLabel.Creature				,
				eAllText.CN_Creature				,
				eCharaPictureType.Creature				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				27.0f				,
				41.0f				,
				4				,
				3				,
				400			 ,
				300				,
				23			 ,
				0.6f			,
				0.4f			,
				eAllText.PB_Creature
			),
			( int )eCharaLabel.Creature 
		);

		//子供
		SetData( 
			( int )eCharaLabel.Kid, 
			new CharaData( 
				eCharaLabel.Kid				,
				eAllText.CN_Kid				,
				eCharaPictureType.Kid				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				20.0f				,
				36.0f				,
				2				,
				2				,
				250				,
				100				,
				8				,
				0.55f			,
				0.4f			,
				eAllText.PB_Kid
			),
			( int )eCharaLabel.Kid 
		);

		//カピバラ
		SetData( 
			( int )eCharaLabel.Capybara, 
			new CharaData( 
				eCharaLabel.Capybara				,
				eAllText.CN_Capybara				,
				eCharaPictureType.Capybara				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				32.0f				,
				42.0f				,
				4				,
				3				,
				240				,
				30				,
				10		,
				0.65f			,
				0.4f			,
				eAllText.PB_Capybara
			),
			( int )eCharaLabel.Capybara 
		);

		//農業やってた化け物さん
		SetData( 
			( int )eCharaLabel.Workaholic, 
			new CharaData( 
				eCharaLabel.Workaholic				,
				eAllText.CN_Workaholic				,
				eCharaPictureType.Workaholic				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				38.0f				,
				42.0f				,
				4				,
				2				,
				2250				,
				10				,
				28			,
				0.6f			,
				0.4f			,
				eAllText.PB_Workaholic
			),
			( int )eCharaLabel.Workaholic 
		);

		//エイリアン
		SetData( 
			( int )eCharaLabel.Alien, 
			new CharaData( 
				eCharaLabel.Alien				,
				eAllText.CN_Alien				,
				eCharaPictureType.Alien				,
				eCharaInType.UFO				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				36.5f				,
				37.5f				,
				9				,
				2				,
				18000				,
				10				,
				25			,
				0.6f			,
				0.4f			,
				eAllText.PB_Alien
			),
			( int )eCharaLabel.Alien 
		);

		//ロボット
		SetData( 
			( int )eCharaLabel.Robot, 
			new CharaData( 
				eCharaLabel.Robot				,
				eAllText.CN_Robot				,
				eCharaPictureType.Robot				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.Bomb				,
				eSkillLabel.Bomb1				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				36.0f				,
				46.0f				,
				4				,
				2				,
				700				,
				100				,
				24			,
				0.6f			,
				0.4f			,
				eAllText.PB_Robot
			),
			( int )eCharaLabel.Robot 
		);

		//ハーフジェイソン
		SetData( 
			( int )eCharaLabel.HalfJason, 
			new CharaData( 
				eCharaLabel.HalfJason				,
				eAllText.CN_HalfJason				,
				eCharaPictureType.HalfJason				,
				eCharaInType.JumpIn				,
				eCharaGoodOutType.GoodJumpOut				,
				eCharaBadOutType.BadJumpOut				,
				eSkillLabel.None				,
				eSkillLabel.None				,
				eSkillLabel.Heat2				,
				38.0f				,
				41.0f				,
				5				,
				2				,
				6666				,
				10				,
				29			,
				0.6f			,
				0.4f			,
				eAllText.PB_HalfJason
			),
			( int )eCharaLabel.HalfJason 
		);



	}
}
