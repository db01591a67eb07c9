/*
 * Shows a completion banner as a small state machine. Create spawns the prefab, plays its intro
 * and a sound, and shows the backdrop. Update waits for the intro to end, then for a Fire1
 * release, then plays the exit animation. Once that stops, it destroys the banner and returns to
 * Wait, which isEnd reports.
 */
using UnityEngine;

// コンプリート表示管理を行うクラス
public class CompleteView : EBSingleton<CompleteView>
{
	public enum eMode : int
	{
        Wait = 0,
		StartAnim,
		ViewMain,
		EndAnim,
	}

	// コンプリート表示プレハブ類
	public GameObject	CompleteViewUIPrefab;

	// 管理用
	eMode m_Mode;

	// コンプリート表示
	GameObject	m_CompleteViewUIObj;
	GameObject	m_BackObj;

	public bool isEnd  { get{ return m_Mode == eMode.Wait; } }

	void Awake()
	{
		// The backdrop is found once here and afterwards only toggled by Create and EndAnimExec.
		m_BackObj = Util.FindChild(gameObject, "CompleteBack");
		m_BackObj.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(m_Mode) {
			case eMode.StartAnim:
				StartAnimExec();
				break;
			case eMode.ViewMain:
				ViewMainExec();
				break;
			case eMode.EndAnim:
				EndAnimExec();
				break;
		}
	}

	void StartAnimExec()
	{
		// Polling isPlaying each frame is what moves the mode forward; Update does nothing in
		// Wait.
		if(m_CompleteViewUIObj.animation.isPlaying == false) {
			m_Mode = eMode.ViewMain;
		}
	}

	void ViewMainExec()
	{
		if( Input.GetButtonUp("Fire1") ) {
			GameCommonObject.PlaySE(eGameSE.NG);

			m_CompleteViewUIObj.animation.Play("CompleteOff");
			m_Mode = eMode.EndAnim;
		}
	}

	void EndAnimExec()
	{
		if(m_CompleteViewUIObj.animation.isPlaying == false) {
			m_BackObj.SetActive(false);

            // オブジェクトの破棄
            Destroy(m_CompleteViewUIObj);
            m_CompleteViewUIObj = null;

            m_Mode = eMode.Wait;
		}
	}



	public void Create()
	{
		m_CompleteViewUIObj = Instantiate(CompleteViewUIPrefab) as GameObject;
		m_CompleteViewUIObj.transform.parent = transform;
		m_CompleteViewUIObj.transform.localPosition = Vector3.zero;
		m_CompleteViewUIObj.animation.Play("CompleteIn");

		m_BackObj.SetActive(true);

		GameCommonObject.PlaySE(eGameSE.Happy);

		m_Mode = eMode.StartAnim;
	}
}
