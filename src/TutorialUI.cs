/*
 * Builds the tutorial overlay from a prefab under this object and keeps its two handle pictures
 * matched to the handle control style. Create instantiates the prefab, swaps in English text
 * sprites when AllText.isJP is false, shows the rotate or up-down handle, scales child heights by
 * the GUI size, and shifts both handles vertically by an amount chosen from the screen aspect
 * ratio. Update and SetDispEnable do nothing before Create.
 */
using UnityEngine;

/// <summary>
/// <para>チュートリアルのUI</para>
/// </summary>
public class TutorialUI : EBSingleton<TutorialUI>
{
	/// <summary>
	/// ゲーム中のUI
	/// </summary>
	public GameObject TutorialUIPrefab;
	private GameObject m_TutorialUIObj;	// チュートリアルのUI

	private GameObject m_HandleRot;		// ハンドル（回転）
	private GameObject m_HandleUpDown;	// ハンドル（上下）

	/// <summary>
	/// アスペクト値による個別対応
	/// </summary>
	static private float[] s_SRAdjY =
	{
		0.000f,		// 16:9     1.78
		-0.107f,	// 16:10    1.60
		-0.146f,	// 3:2      1.50
		-0.2457f,	// 4:3      1.33
	};

	/// <summary>
	/// アスペクト値による個別対応
	/// </summary>
	static private float[] s_ScreenRatio =
	{
		16/9.0f,	// 16:9
		16/10.0f,	// 16:10
		3/2.0f,		// 3:2
		4/3.0f,		// 4:3
	};

	// チュートリアルUI作成
	public void Create()
	{
		m_TutorialUIObj = Instantiate(TutorialUIPrefab) as GameObject;
		m_TutorialUIObj.transform.parent = transform;

		// 英語版の画像差し替え
		if (!AllText.isJP)
		{
			GameObject textMain = Util.FindChild(m_TutorialUIObj, "TextMain");
			GameCommonObject.SetEnSprite(Util.FindChild(textMain, "01"), GameCommonObject.eEnUIType.PictureBook, "En_Textmain_01");
			GameCommonObject.SetEnSprite(Util.FindChild(textMain, "02"), GameCommonObject.eEnUIType.PictureBook, "En_Textmain_02");
			GameCommonObject.SetEnSprite(Util.FindChild(textMain, "03"), GameCommonObject.eEnUIType.PictureBook, "En_Textmain_03");

			GameObject textOp = Util.FindChild(m_TutorialUIObj, "Text");
			GameCommonObject.SetEnSprite(Util.FindChild(textOp, "01"), GameCommonObject.eEnUIType.PictureBook, "En_TextOp_01");
			GameCommonObject.SetEnSprite(Util.FindChild(textOp, "02"), GameCommonObject.eEnUIType.PictureBook, "En_TextOp_02");
			GameCommonObject.SetEnSprite(Util.FindChild(textOp, "03"), GameCommonObject.eEnUIType.PictureBook, "En_TextOp_03");
		}

		// ハンドルの描画切り替え
		m_HandleRot = Util.FindChild(m_TutorialUIObj, "Karan01");
		m_HandleUpDown = Util.FindChild(m_TutorialUIObj, "Karan02");
		m_HandleRot.SetActive(SettingData.HandleMode == (int)HandleInput.eType.Rotate);
		// Any mode other than Rotate shows the up-down picture.
		m_HandleUpDown.SetActive(SettingData.HandleMode != (int)HandleInput.eType.Rotate);

		// UIのズレ対応
		CalcSAR();

		var pos = new Vector3(0, GetRatioAdj(), 0);
		m_HandleRot.transform.localPosition = pos;
		// Both handles get the same local offset, with x and z set to 0.
		m_HandleUpDown.transform.localPosition = pos;
	}

	/// <summary>
	/// ワールドに出した場合のUIサイズ補正
	/// </summary>
	private void CalcSAR()
	{
		var dif = CameraMgr.GetGuiSize();

		for (int i = 0; i < m_TutorialUIObj.transform.childCount; i++)
		{
			// Only direct children are scaled, each by CameraMgr.GetGuiSize() on its world y.
			var pos = m_TutorialUIObj.transform.GetChild(i).transform.position;
			pos.y *= dif;
			m_TutorialUIObj.transform.GetChild(i).transform.position = pos;
		}
	}

	//画面解像度に合わせた処理を行なうための設定 補間計算で足りない以下のデバイスで対応
	private float GetRatioAdj()
	{
		float ratio = (float)Screen.width / (float)Screen.height;

		// The two tables are parallel and ordered from the widest ratio to the narrowest. Anything
		// at 16:9 or wider uses the first offset.
		if (s_ScreenRatio[0] <= ratio)
		{
			return TutorialUI.s_SRAdjY[0];
		}

		for (int i = 0; i < s_ScreenRatio.Length - 1; i++)
		{
			if (s_ScreenRatio[i + 1] <= ratio && ratio < s_ScreenRatio[i])
			{
				// Linear blend between neighbouring entries. A ratio of 1.55 lies halfway between
				// 1.6 and 1.5, so blend is 0.5 and the offset is (-0.107 + -0.146) / 2 = -0.1265.
				float blend = (s_ScreenRatio[i] - ratio) / (s_ScreenRatio[i] - s_ScreenRatio[i + 1]);
				float blendAdjY = (s_SRAdjY[i] * (1 - blend)) + (s_SRAdjY[i + 1] * blend);
				return blendAdjY;
			}
		}

		// Anything narrower than 4:3 keeps the 4:3 offset.
		return s_SRAdjY[s_ScreenRatio.Length - 1];
	}

	private void Update()
	{
		if (m_TutorialUIObj != null)
		{
			// ハンドルの描画切り替え
			m_HandleRot.SetActive(SettingData.HandleMode == (int)HandleInput.eType.Rotate);
			// Re-applied every frame, so a change to SettingData.HandleMode shows at once.
			m_HandleUpDown.SetActive(SettingData.HandleMode != (int)HandleInput.eType.Rotate);
		}
	}

	/// <summary>
	/// 表示フラグ設定
	/// </summary>
	public void SetDispEnable(bool isEnable)
	{
		if (m_TutorialUIObj != null)
		{
			m_TutorialUIObj.SetActive(isEnable);
		}
	}

	/// <summary>
	/// UIの破棄
	/// </summary>
	public void DestroyUI()
	{
		Util.SafeDestroy(ref m_TutorialUIObj);
	}
}
