/*
 * Plays the two ways an unhappy character leaves. BadJumpOut hops out of the bath and slides off
 * sideways; Bomb flashes breakdown frames and then explodes. ChangeMode prepares the chosen exit
 * once, then JumpOutBadExec is called with the same type, driven by chara.timer and, for the hop,
 * chara.modeStep. Both exits end by setting isDestroy and deactivating the object. Both also apply
 * the character's BadEndTempChange skill effects to the bath temperature: BadJumpOut at its start,
 * Bomb at the explosion.
 */
using UnityEngine;

/// <summary>
/// キャラブーイング実行クラス
/// </summary>
public class CharaJumpOutBadExec : MonoBehaviour
{
	/// <summary>
	/// モード別毎の切り替え
	/// </summary>
	/// <param name="Chara">キャラの格納先</param>
	/// <param name="Type">切り替えプログラム</param>
	public static void ChangeMode(Chara chara, eCharaBadOutType Type)
	{
		switch(Type){
		case eCharaBadOutType.BadJumpOut:
			{
				// The hop lands at the character's current x and y, but at z -8.85.
				Vector3 pos = chara.transform.position;
				pos.z = -8.85f;
				chara.jumpOutPos = pos;
			}
			if(chara.isAttendantForceAngry){
				chara.ChangePict(Chara.ePict.AttendantForceAngry);
			}
			else{
				chara.ChangePict(Chara.ePict.Angry);
			}
			BadEndSkillCheck(chara);
			break;
		case eCharaBadOutType.Bomb:
			chara.ChangePict(Chara.ePict.Breakdown1);
			break;
		}
	}

	/// <summary>
	/// モード毎のプログラム実行
	/// </summary>
	/// <param name="Chara">キャラの格納先</param>
	/// <param name="Type">切り替えプログラム</param>
	public static void JumpOutBadExec(Chara chara, eCharaBadOutType Type)
	{
		switch(Type){
		case eCharaBadOutType.BadJumpOut: BadJumpOutExec(chara); break;
		case eCharaBadOutType.Bomb: BombExec(chara); break;
		}
	}

	/// <summary>
	/// ブーイングジャンプアウト
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	private static void BadJumpOutExec(Chara chara)
	{
		// Step 0 is the half-second hop out. Step 1 makes the attendant call once and advances to
		// step 2. Steps 1 and 2 both slide off over one second.
		if(chara.modeStep == 0){
			float	t = chara.timer * 2.0f;
			if(1.0f <= t){
				// ブーイング用のパラメータ再設定
				chara.targetPos = chara.jumpOutPos;

				// The landing point becomes the start of the slide. The end is 12 units lower on x
				// at the same height, with z offset from basePos.z by a random amount of up to 0.2
				// either way.
				Vector3	pos = chara.basePos;
				pos.x = -12.0f + chara.targetPos.x;
				pos.y = chara.targetPos.y;
				pos.z += 0.4f * UnityEngine.Random.value - 0.2f;
				chara.jumpOutPos = pos;

				// The timer is reset for the slide; on this frame the transform stays where the
				// hop ended.
				chara.timer = 0.0f;
				chara.modeStep++;
			}
			else{
				// idx splits the hop into two quarter-second halves, rising to jumpTopY and then
				// dropping to basePos.y. For example, timer 0.3 gives t 0.6, idx 1 and t1 0.2.
				int		idx = Mathf.FloorToInt(t * 2.0f);
				Vector3	pos = chara.targetPos * (1.0f - t) + chara.jumpOutPos * t;

				float	t1 = t * 2.0f - idx;
				if(idx == 0){
					pos.y = chara.targetPos.y * (1.0f - t1) + chara.jumpTopY * t1;
				}
				else if(idx == 1){
					pos.y = chara.jumpTopY * (1.0f - t1) + chara.basePos.y * t1;
				}

				chara.transform.position = pos;
			}
		}
		else{
			// ジャンプアウト
			float	t = chara.timer;

			// ブーイング
			if(chara.modeStep == 1){
				CharaMgr.GetInstance().AttendantForceOut(chara.label, false);
				chara.modeStep++;
			}

			Vector3	pos = chara.targetPos * (1.0f - t) + chara.jumpOutPos * t;

			// After one second the character is flagged for removal and hidden instead of being
			// moved.
			if(1.0f < t){
				chara.isDestroy = true;	// 削除
				chara.gameObject.SetActive(false);
			}
			else{
				chara.transform.position = pos;
			}
		}
	}

	/// <summary>
	/// ブーイング爆破
	/// </summary>
	/// <param name="chara">キャラの格納先</param>
	private static void BombExec(Chara chara)
	{
		// Breakdown frames alternate every 0.5 s until 2.5 s, the Bomb frame shows from 2.5 s, and
		// the explosion happens at 3 s. For example, timer 1.2 gives idx 2, which shows
		// Breakdown1.
		int	idx = Mathf.FloorToInt(chara.timer / 0.5f);
		if(5 <= idx){
			chara.ChangePict(Chara.ePict.Bomb);
		}
		else if(idx % 2 == 0){
			chara.ChangePict(Chara.ePict.Breakdown1);
		}
		else{
			chara.ChangePict(Chara.ePict.Breakdown2);
		}

		if(6 <= idx){
			// キャラ削除
			Vector3	pos = chara.transform.position;
			// The explosion spawns half a unit above the character and is scaled 1.5.
			pos.y += 0.5f;
			GameObject effect = EffectMgr.GetInstance().CreateOneshot(eEffectLabel.RobotBomb, pos);
			effect.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			chara.isDestroy = true;	// 削除
			chara.gameObject.SetActive(false);
			BadEndSkillCheck(chara);
			GameMain.GetInstance().PlaySE(eGameSE.Angry);
		}
	}

	/// <summary>
	/// バッドエンド時の温度効果判定
	/// </summary>
	private static void BadEndSkillCheck(Chara chara)
	{
		// Adds OptValue[0] of every BadEndTempChange effect across all the character's skills, so
		// several matching effects stack.
		CharaData chara_data = DataTblBase<CharaData>.GetData((int)chara.label);
		for(int i = 0; i < chara_data.Skill.Length; ++i){
			SkillData skill_data = DataTblBase<SkillData>.GetData((int)chara_data.Skill[i]);
			for(int j = 0; j < skill_data.Effect.Length; ++j){
				if(skill_data.Effect[j].Type == eSkillEffectType.BadEndTempChange){
					BathTempMgr.temp += skill_data.Effect[j].OptValue[0];
				}
			}
		}
	}
}
