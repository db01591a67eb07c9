using UnityEngine;

// GUIの表示管理を行うクラス
public class AppIconWindow : MonoBehaviour
{
	public GameObject AppWindowUIPrefab;

	private GameObject m_UIObj;
	private bool m_isIconDisp;

	private Vector2[] m_IconPos;

	void Awake()
	{
		m_UIObj = Instantiate(AppWindowUIPrefab) as GameObject;
		// Fixed place in front of the GUI camera for the icon panel.
		m_UIObj.transform.position = new Vector3(0.0f, -0.462f, -12.6f);
		m_UIObj.transform.parent = transform;

		TextMesh text = m_UIObj.GetComponentInChildren<TextMesh>();
		text.text = AllText.GetText(eAllText.GO_AppIconMes);

		m_IconPos = new Vector2[4];

		for(int i = 0; i < 4; i++) {
			GameObject sub = Util.FindChild(m_UIObj, "0" + (i + 1).ToString());

			Vector3 pos = sub.transform.position;

			// Converts the markers' world positions to GUI pixels (origin top-left) so OnGUI can
			// draw the icons there; x and y are divided by the GUI camera size.
			float scrX = Screen.width * 0.5f + Screen.height * pos.x * 0.5f / CameraMgr.GetGuiSize();
			float scrY = Screen.height * 0.5f - Screen.height * pos.y * 0.5f / CameraMgr.GetGuiSize();

			m_IconPos[i] = new Vector2( scrX, scrY );
		}

		CheckIconDisp();
	}

	/// <summary>
	/// Icons show only while the game-over window is in Select or UseCheck and at least one icon
	/// exists.
	/// </summary>
	void CheckIconDisp()
	{
		m_isIconDisp = true;

		Texture2D[] icons = PropeIcon.GetIconList();

		if(EBSingleton<GameOver>.GetInstance().EnableWindow == false) {
			m_isIconDisp = false;
		}
		else if(EBSingleton<GameOver>.GetInstance().mode != GameOver.eMode.Select
			 && EBSingleton<GameOver>.GetInstance().mode != GameOver.eMode.UseCheck) {
			m_isIconDisp = false;
		}
		else if( icons == null ) {
			m_isIconDisp = false;
		}
		else if(icons.Length <= 0) {
			m_isIconDisp = false;
		}

		m_UIObj.SetActive(m_isIconDisp);
	}

	// Update is called once per frame
	void Update()
	{
		CheckIconDisp();
	}

	void OnGUI()
	{
		if(m_isIconDisp == false || !m_UIObj.activeSelf) return;

		Texture2D[] icons = PropeIcon.GetIconList();

		if( icons == null ) {
			GUI.Label(new Rect(10, 10, 200, 200), "none  icon" );
		}
		else {
			int iconNum = icons.Length;

			bool isClick = false;

			// The icon size is one tenth of the screen height, scaled down by the same GUI size as
			// the positions.
			float size = Screen.height * 0.1f / CameraMgr.GetGuiSize();

			// Only four position markers exist, so at most four icons are drawn.
			if(4 < iconNum) iconNum = 4;

			for(int i = 0; i < iconNum; i++) {
				Rect rect = new Rect(m_IconPos[i].x - size * 0.5f, m_IconPos[i].y - size * 0.5f, size, size);

				Graphics.DrawTexture( rect, icons[i] );

				if( Event.current.type == EventType.MouseDown && Input.GetButtonDown("Fire1") ) {
					Vector3 tapPos = Input.mousePosition;
					// Input.mousePosition has its origin at the bottom-left; it is flipped to
					// match GUI rects.
					tapPos.y = Screen.height - tapPos.y;

					// Only the tap's MouseDown event is taken, and isClick keeps it from opening more
					// than one icon.
					if(rect.Contains(tapPos) && isClick == false) {
						PropeIcon.ClickIcon(i);
						isClick = true;
					}
				}
			}
		}
	}
}
