/*
 * Runs a character's entry into the bath, with one style per eCharaInType. ChangeMode prepares the
 * chosen style once, and JumpExec is then called with the same type to run that style's step,
 * which positions the character from chara.timer. Each style spawns a splash through
 * GenSplashEffect near the end of its descent. Once the character is at targetPos and
 * BathingStartCheck returns true, the style adds 0.3 to GameMgr.fever and switches the character
 * to Bathing mode. The character's picture, genJumpEff and jumpEff fields also act as phase flags
 * shared between these calls.
 */
using UnityEngine;

/// <summary>
/// キャラ突入実行クラス
/// </summary>
public class CharaJumpExec : MonoBehaviour
{
	/// <summary>
	/// モード別毎の切り替え
	/// </summary>
	/// <param name="Chara">キャラの格納先</param>
	/// <param name="Type">切り替えプログラム</param>
	public static void ChangeMode(Chara chara, eCharaInType Type)
	{
		switch(Type){
			case eCharaInType.JumpIn:
			case eCharaInType.Walk:
				chara.ChangePict(Chara.ePict.Dash);
				break;
			case eCharaInType.FreeFall:
				// The fall starts straight above the landing spot at height 10, the same top point
				// FreeFallExec interpolates from.
				Vector3	pos = chara.targetPos;
				pos.y = 10.0f;
				chara.transform.position = pos;
				chara.ChangePict(Chara.ePict.Dash);
				break;
			case eCharaInType.UFO:
				// BathingPos is the final spot in the water. targetPos here is only the hover
				// point the UFO descends to from height 7, and UFOExec replaces targetPos with
				// BathingPos when the hop begins.
				chara.BathingPos = new Vector3(0.0f, 0.2f, -11.2f);
				chara.targetPos = new Vector3(2.0f, 1.0f, -11.2f);
				chara.transform.position = new Vector3(2.0f, 7.0f, -11.2f);
				chara.ChangePict(Chara.ePict.AlienUFO_1);
				GameMain.GetInstance().PlaySE(eGameSE.UFO);
				break;
			case eCharaInType.Ghost:
				{
					chara.ChangePict(Chara.ePict.Dash);
					// The character starts fully transparent so only the ectoplasm overlay shows;
					// GhostExec later fades the two in opposite directions.
					chara.SetPictColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));

					// The ghost's prefab becomes the overlay held in jumpEff; GhostExec reads its
					// sprite every frame, so jumpEff must stay set until bathing starts.
					GameObject obj = (GameObject)Object.Instantiate(CharaMgr.GetInstance().GetCharaPrefab((int)eCharaPictureType.Ghost));
					obj.transform.parent = chara.transform;
					obj.transform.localPosition = Vector3.zero;
					chara.jumpEff = obj;

					tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
					sprite.spriteId = Util.SearchSpriteID(sprite, Chara.GetCharaSperiteName(eCharaLabel.Ghost, Chara.ePict.GoustEctoplasm));

					GameMain.GetInstance().PlaySE(eGameSE.GhostIN);
				}
				break;
		}
	}

	/// <summary>
	/// モード毎のプログラム実行
	/// </summary>
	/// <param name="Chara">キャラの格納先</param>
	/// <param name="Type">切り替えプログラム</param>
	public static void JumpExec(Chara chara, eCharaInType Type)
	{
		// Pass the same type that was given to ChangeMode, because each step relies on the state
		// ChangeMode prepared, such as jumpEff for Ghost.
		switch(Type){
			case eCharaInType.JumpIn: JumpInExec(chara); break;
			case eCharaInType.FreeFall: FreeFallExec(chara); break;
			case eCharaInType.Walk: WalkExec(chara); break;
			case eCharaInType.UFO: UFOExec(chara); break;
			case eCharaInType.Ghost: GhostExec(chara); break;
		}
	}

	public static void GenSplashEffect(Chara chara)
	{
		// genJumpEff makes the splash a one-shot: the steps call this on every frame past 90% of
		// the descent, and only the first call creates an effect.
		if(!chara.genJumpEff){
			GameObject obj = null;
			Vector3 pos = chara.targetPos;
			// The splash sits at water level y = 0 under the landing point, shifted 0.1 along z.
			pos.y = 0.0f;
			pos.z += 0.1f;
			// Map mode 4 overrides the gimmick level; otherwise levels 1 to 3 each pick their own
			// splash, and any other level gets the plain one.
			if(MapMgr.GetInstance().mapMode == 4){
				obj = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.SplashHighTemp, pos);
			}
			else{
				switch(EquipmentMgr.gimmickLV){
					case 1: obj = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.SplashLV1, pos); break;
					case 2: obj = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.SplashLV2, pos); break;
					case 3: obj = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.SplashLV3, pos); break;
					default: obj = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.Splash, pos); break;
				}
			}
			// SumoWrestler gets scale 2; every other character gets 1.45.
			if(chara.label == eCharaLabel.SumoWrestler){
				obj.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
			}
			else{
				obj.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
			}
			chara.genJumpEff = true;
		}
	}
	
	/// <summary>
	/// 通常突入時
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	public static void JumpInExec(Chara chara)
	{
		// The jump runs at 1.3 times timer speed. idx is the phase (0 rising, 1 falling, 2 or more
		// landed) and t is the progress inside it; for example, timer 1.0 gives idx 1 and t 0.3.
		int	idx = Mathf.FloorToInt(chara.timer * 1.3f);
		float	t = chara.timer * 1.3f - idx;

		// Horizontal travel runs at half the phase speed, so it reaches targetPos exactly when idx
		// reaches 2 (timer about 1.54). At timer 1.0 it is 65% of the way there. The y component
		// is replaced below.
		Vector3 pos = chara.basePos * (1.0f - chara.timer * 0.5f * 1.3f) + chara.targetPos * (chara.timer * 0.5f * 1.3f);
		switch(idx)
		{
		case 0:
			// Cleared during the rise so a flag left from an earlier landing cannot suppress this
			// splash.
			chara.genJumpEff = false;
			pos.y = chara.basePos.y * (1.0f - t) + chara.jumpTopY * t;
			break;
		case 1:
			chara.ChangePict(Chara.ePict.Jump);
			pos.y = chara.jumpTopY * (1.0f - t) + chara.targetPos.y * t;
			// The splash starts in the last tenth of the fall, from timer about 1.46 onward.
			if(0.9f < t)
			{
				GenSplashEffect(chara);
			}
			break;
		default:
			pos = chara.targetPos;
			if(true == chara.BathingStartCheck()){
				GameMgr.fever += 0.3f;
				chara.ChangeMode(Chara.eMode.Bathing);
			}
			break;
		}

		// 座標更新
		chara.transform.position = pos;
	}

	/// <summary>
	/// フリーフォール時
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	public static void FreeFallExec(Chara chara)
	{
		// The Jump picture marks the second phase: after the ice breaks, the character holds still
		// for one more second of timer before bathing.
		if(chara.pict == Chara.ePict.Jump){
			if(1.0f < chara.timer){
				GameMgr.fever += 0.3f;
				chara.ChangeMode(Chara.eMode.Bathing);
			}
		}
		else{
			// 高所から湯船
			Vector3 topPos = chara.targetPos;
			topPos.y = 10.0f;
			Vector3 endPos = chara.targetPos;
			endPos.y = -1.011914f;

			// The fall takes half a second of timer, from y 10 down to the fixed depth. For
			// example, timer 0.25 gives t 0.5 and y about 4.49; the splash starts after timer
			// 0.45.
			float t = chara.timer * 2.0f;
			Vector3 pos = topPos * (1.0f - t) + endPos * t;

			if(t < 1.0f){
				if(0.9f < t){
					GenSplashEffect(chara);
				}
			}
			else{
				pos = endPos;
				if(true == chara.BathingStartCheck()){
					GameMain.GetInstance().PlaySE(eGameSE.BreakIce);
					Vector3 effPos = chara.gameObject.transform.position;
					effPos.y = 1.45f;
					effPos.z -= 0.17f;
					EffectMgr.GetInstance().CreateOneshot(eEffectLabel.IceCrash, effPos);
					// Switching to Jump and resetting timer hands control to the waiting branch
					// above, so this block runs only once.
					chara.ChangePict(Chara.ePict.Jump);
					chara.timer = 0.0f;
				}
			}

			// 座標更新
			chara.transform.position = pos;
		}
	}

	/// <summary>
	/// 歩いて入るモード
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	public static void WalkExec(Chara chara)
	{
		// The walk path is fixed in world space at x 0, y 0, running from z -4.68275 to -8.85,
		// regardless of basePos.
		Vector3 walkPos1 = Vector3.zero;
		walkPos1.z = -4.68275f;
		Vector3 walkPos2 = walkPos1;
		walkPos2.z = -8.85f;

		// 歩く
		Vector3 pos = Vector3.zero;

		if(chara.timer < 3.0f){
			float t = chara.timer / 3.0f;
			pos = walkPos1 * (1.0f - t) + walkPos2 * t;

			// Walk frames alternate every tenth of the walk, which is 0.3 s of timer. For example,
			// timer 0.4 gives t about 0.133 and idx 1, which selects walk frame 2.
			int idx = Mathf.FloorToInt(t / 0.1f);
			if((idx % 2) == 1){
				chara.ChangePict(Chara.ePict.NewhalfWalk_2);
			}
			else if((idx % 2) == 0){
				chara.ChangePict(Chara.ePict.NewhalfWalk_1);
			}
		}
		else if (chara.timer < 3.5f){
			// The picture check makes the gun sound play once, on the first frame of this
			// half-second pause.
			if(chara.pict != Chara.ePict.Jump){
				GameMain.GetInstance().PlaySE(eGameSE.Gun);
				chara.ChangePict(Chara.ePict.Jump);
			}

			pos = walkPos2;
		}
		else{ // 飛ぶ
			// The leap lasts one second of timer: y rises to jumpTopY in the first half and drops
			// to targetPos.y in the second, while x and z move linearly.
			float t = chara.timer - 3.5f;
			pos = walkPos2 * (1.0f - t) + chara.targetPos * t;

			if(t < 0.5f){ // 上に飛ぶ
				float	t1 = t * 2.0f;
				pos.y = walkPos2.y * (1.0f - t1) + chara.jumpTopY * t1;
			}
			else{ // 下に飛ぶ
				float	t1 = (t - 0.5f) * 2.0f;
				pos.y = chara.jumpTopY * (1.0f - t1) + chara.targetPos.y * t1;
			}

			if(t < 1.0f){ // ジャンプ中
				if(0.9f < t){
					GenSplashEffect(chara);
				}
			}
			else{ // ジャンプ完了
				pos = chara.targetPos;
				if(true == chara.BathingStartCheck()){
					pos = chara.targetPos;
					GameMgr.fever += 0.3f;
					chara.ChangeMode(Chara.eMode.Bathing);
				}
			} 
		}

		// 座標更新
		chara.transform.position = pos;
	}

	/// <summary>
	/// UFOから落ちるモード
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	public static void UFOExec(Chara chara)
	{
		Vector3 pos = chara.targetPos;

		if(chara.timer < 3.0f){ // 操縦中
			// 落下演出位置
			Vector3 upPos = chara.targetPos;
			upPos.y = 7.0f;

			float t = chara.timer;

			// ドットアニメーション
			int idx = Mathf.FloorToInt(chara.timer / 0.5f);
			if((idx % 2) == 0){
				chara.ChangePict(Chara.ePict.AlienUFO_1);
			}
			else{
				chara.ChangePict(Chara.ePict.AlienUFO_2);
			}
			if(t < 1.0f){ // 落下中
				pos = upPos * (1.0f - t) + chara.targetPos * t;
			}
			else{ // 操縦中
				// Bobs 0.1 up and down with a one-second period. For example, t 1.25 gives sin 90
				// degrees, so y is targetPos.y + 0.1.
				pos.y += 0.1f * Mathf.Sin(360.0f * (t % 1.0f) * Mathf.Deg2Rad);
			}
		}
		else{ // 落下後
			// The picture check makes the retarget run once; from here on, targetPos is
			// BathingPos, so the default pos set at the top is also the bath spot.
			if(chara.pict != Chara.ePict.Jump){
				chara.ChangePict(Chara.ePict.Jump);
				chara.targetPos = chara.BathingPos;
			}

			// This is the hover point ChangeMode set, so the hop begins where the hover ended; the
			// hop takes half a second of timer.
			Vector3 topPos = new Vector3(2.0f, 1.0f, -11.2f);
			float t = (chara.timer - 3.0f) * 2.0f;

			if(t < 1.0f){ // 飛行中
				pos = topPos * (1.0f - t) + chara.targetPos * t;
				if(0.9f < t){
					GenSplashEffect(chara);
				}
			}
			else{ // 飛行後
				if(true == chara.BathingStartCheck()){
					GameMgr.fever += 0.3f;
					chara.ChangeMode(Chara.eMode.Bathing);
				}
			}
		}

		// 座標更新
		chara.transform.position = pos;
	}

	/// <summary>
	/// ゴーストモード
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	public static void GhostExec(Chara chara)
	{
		Vector3 downPos = chara.basePos;
		downPos.y = 1.0f;

		// Each phase lasts two seconds of timer: idx 0 rises, idx 1 descends, and 2 or more has
		// landed. Horizontal travel uses t * 0.5, so it reaches targetPos at timer 4.
		float t = chara.timer * 0.5f;
		int idx = Mathf.FloorToInt(t);
		float	t1 = t - idx;

		Vector3 pos = downPos * (1.0f - t * 0.5f) + chara.targetPos * (t * 0.5f);

		tk2dSprite sprite = chara.jumpEff.GetComponent<tk2dSprite>();
		Color color = sprite.color;

		switch(idx)
		{
		case 0:
			chara.genJumpEff = false;
			// Rises from y 1 to 3 with a wobble of 0.5 and a one-second period. The sine is zero
			// at timer 2 and 4, so the phases join smoothly and the landing height is exact.
			pos.y = downPos.y * (1.0f - t1) + 3.0f * t1 + 0.5f * Mathf.Sin(360.0f * (chara.timer % 1.0f) * Mathf.Deg2Rad);

			color.a = t1;
			sprite.color = color;
			break;
		case 1:
			chara.ChangePict(Chara.ePict.Jump);
			pos.y = 3.0f * (1.0f - t1) + chara.targetPos.y * t1 + 0.5f * Mathf.Sin(360.0f * (chara.timer % 1.0f) * Mathf.Deg2Rad);

			// During the descent the ectoplasm fades out while the character fades in; both are at
			// half alpha at timer 3. The splash starts from timer 3.8.
			color.a = 1.0f - t1;
			sprite.color = color;

			chara.SetPictColor(new Color(1.0f, 1.0f, 1.0f, t1));

			if(0.9f < t1)
			{
				GenSplashEffect(chara);
			}
			break;
		default:
			pos = chara.targetPos;
			if(true == chara.BathingStartCheck()){
				// The overlay is destroyed only once bathing can start.
				Destroy(chara.jumpEff);
				chara.jumpEff = null;
				GameMgr.fever += 0.3f;
				chara.ChangeMode(Chara.eMode.Bathing);
			}
			break;
		}


		// 座標更新
		chara.transform.position = pos;
	}
}
