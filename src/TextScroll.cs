/*
 * Scrolls a TextMesh leftward across the screen, reports when the text has fully passed the left
 * side, and makes the text pulse while GameMgr.isSaveTimeError is set. SetText loads new text,
 * moves it to the right-hand start and clears the end flag; Update then moves it each frame and
 * sets isScrollEnd once it is past the left limit.
 */
using UnityEngine;

/// <summary>
/// テキスト横スクロール
/// </summary>
public class TextScroll : EBSingleton<TextScroll> 
{
	/// <summary>スクロール終了したか</summary>
	public bool m_isScrollEnd;
	/// <summary>点滅用タイマー</summary>
	private float m_Timer;

	/// <summary>スクロール終了したか</summary>
	public bool isScrollEnd
	{
		get
		{
			return m_isScrollEnd;
		}
	}

	//----------------------------------------------------------------
	// 最初の処理
	//----------------------------------------------------------------
	void Awake()
	{
		// 画面端にする
		Vector3 l_pos = transform.position;
		// Awake uses the aspect ratio itself, while SetText uses its square; at 16:9 that is 1.78
		// against 3.16.
		l_pos.x = Screen.width / (float)Screen.height;
		transform.position = l_pos;

		m_Timer = 0f;
	}

	//----------------------------------------------------------------
	/// <summary>
	/// テキストをセットする
	/// </summary>
	/// <param name="textStr">テキスト</param>
	public void SetText(string textStr)
	{
		TextMesh l_text_mesh = gameObject.GetComponent<TextMesh>();
		l_text_mesh.text = textStr;

		// 画面端にする
		Vector3 l_pos = transform.position;
		l_pos.x = Mathf.Pow((float)Screen.width / (float)Screen.height, 2.0f);
		transform.position = l_pos;

		// The end flag is cleared only here; once set, it stays set until the next text arrives,
		// and the text keeps moving.
		m_isScrollEnd = false;
	}

	//----------------------------------------------------------------
	// ゲームオブジェクトのアップデートで毎フレーム読まれる
	//----------------------------------------------------------------
	void Update()
	{
		Vector3 l_pos = transform.position;
		TextMesh l_text_mesh = gameObject.GetComponent<TextMesh>();

		// 画面外に行くまで移動.スピードは秒速０．５
		l_pos.x -= Time.deltaTime * 0.5f;

		// Screenに表示されレクタングル外ならスクロール終了
		if (l_pos.x < -Mathf.Pow((float)Screen.width / (float)Screen.height, 2.0f)-(l_text_mesh.text.Length*0.11f))
		{
			// The limit is −(aspect²) − 0.11 per character; e.g. at 16:9 a 20-character text ends
			// below −5.36, about 17 seconds after starting at 3.16 at 0.5 per second.
			m_isScrollEnd = true;
		}

		// セーブ時間エラーならエラーの色を出す
		if (GameMgr.isSaveTimeError)
		{
			Color l_color = l_text_mesh.color;
			// Alpha ramps 0.5→1 on even seconds and 1→0.5 on odd ones, a 2-second pulse; timer
			// 1.25 gives 0.5 + 0.5 × 0.75 = 0.875.
			float l_buf_flo= m_Timer - Mathf.Floor(m_Timer);
			if (Mathf.FloorToInt(m_Timer) % 2 == 0)
			{
				l_color.a = 0.5f + 0.5f * l_buf_flo;
			}
			else
			{
				l_color.a = 0.5f + 0.5f * (1.0f - l_buf_flo);
			}

			l_text_mesh.color = l_color;

		}
		else
		// セーブ時間エラーでないなら白一色にしとく
		{
			// 毎回代入しないように
			if (l_text_mesh.color != Color.white)
			{
				// The colour is assigned only when it differs, not every frame.
				l_text_mesh.color = Color.white;
			}
		}

		// The timer is never reset, so the pulse phase carries across texts.
		m_Timer += Time.deltaTime;

		transform.position = l_pos;
	}
}
