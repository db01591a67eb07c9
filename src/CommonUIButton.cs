/*
 * Wraps a UI button made of judgement objects that each get a BoxCollider, plus optional flash
 * objects. HitCheck is called every frame. It casts the GUI camera's pointer ray at those
 * colliders and runs a two-step press: a press on the button arms it, and a later hitting frame
 * returns true once. A move beyond 0.06 in GetGameScreenMousePos units cancels the press. While
 * the button is held the colliders grow by 1.5x. Exec counts down the flash timer that shows the
 * flash objects, and Disable or Enable dim or restore the button's alpha.
 */
using UnityEngine;

public class CommonUIButton
{
	public enum eType
	{
		Flash,
		FlipFlop,
		Simple,
		FlashAnim
	}
	
	/// <summary>
	/// A far-off sentinel meaning that no recent hit position is recorded.
	/// </summary>
	private static Vector3 s_DefOldPos = new Vector3(99999f,99999f,0f);
	
	private eType m_Type;
	
	private GameObject m_Main;
	private Camera m_GUICamera;
	private GameObject[] m_Flash;
	private int m_FlashNum;
	private GameObject[] m_JDGObj;
	private BoxCollider[] m_Collider;
	private float m_FlashConter;
	private float m_FlashTime = 0.01f;
	private bool m_HoldDown;
	private bool m_Enable;
	private bool m_HoldScale;
	
	private Vector3 m_OldPos = s_DefOldPos;
	/// <summary>
	/// HitCheck overwrites this and m_OldPos on each frame whose ray hits.
	/// </summary>
	private float m_OldPosTime = 10000f;
	
	private int m_Step;
	private Vector3 m_DownPos;

	public bool isPush
	{
		get{ return m_Step != 0; }
	}


	/// <summary>
	/// Returns null before Create or for an index outside the array.
	/// </summary>
	public GameObject GetJDGObj(int No)
	{
		if(m_JDGObj == null){ return null; }
		if(No < 0 || m_JDGObj.Length <= No) { return null; }
		return m_JDGObj[No];
	}

	public bool Create( Camera guiCamera, GameObject flashA, GameObject flashB, GameObject jdg )
	{
		GameObject[] flash = new GameObject[2];
		flash[0] = flashA;
		flash[1] = flashB;
		return Create(guiCamera,null,flash,jdg,eType.Flash);
	}
	
	public bool CreateFlipFlop( Camera guiCamera, GameObject Main, GameObject Flop, GameObject jdg )
	{
		GameObject[] flash = new GameObject[1];
		flash[0] = Flop;
		return Create(guiCamera,Main,flash,jdg,eType.FlipFlop);
	}

	public bool CreateSimple( Camera guiCamera, GameObject Main )
	{
		// The main object is also the only judgement object, and there are no flash objects, so
		// CheckFlash returns early.
		return Create(guiCamera,Main,null,Main,eType.Simple);
	}
	
	public bool CreateFlashAnim( Camera guiCamera, GameObject jdg, GameObject anim )
	{
		GameObject[] flash = new GameObject[1];
		flash[0] = anim;
		return Create(guiCamera,null,flash,jdg,eType.FlashAnim);
	}

	public bool Create( Camera guiCamera, GameObject Main, GameObject[] Sub, GameObject jdg, eType Type )
	{
		GameObject[] jdgs = new GameObject[1];
		jdgs[0] = jdg;
		return Create(guiCamera,Main,Sub,jdgs,Type);
	}

	/// <summary>
	/// Fails only on a null judgement array or camera; null entries inside it are skipped
	/// throughout. Each collider's z half-size is forced to 0.2. Exec(0) applies the initial zero
	/// flash state, which hides the flash objects and shows Main for FlipFlop.
	/// </summary>
	public bool Create( Camera guiCamera, GameObject Main, GameObject[] Sub, GameObject[] jdg, eType Type )
	{
		if( jdg == null || guiCamera == null  ){ return false; }

		m_Main = Main;
		m_Type = Type;
		m_GUICamera = guiCamera;
		m_Flash = Sub;
		m_FlashNum = 0;
		if( Sub != null ){ m_FlashNum = Sub.Length; }
		m_JDGObj = jdg;
		
		m_Collider = new BoxCollider[m_JDGObj.Length];
		for(int idx=0;idx<m_JDGObj.Length;idx++){
			if(null == m_JDGObj[idx]){ continue ;}
			m_Collider[idx] = m_JDGObj[idx].GetComponent<BoxCollider>();
			if( m_Collider[idx] == null )
			{
				m_Collider[idx] = m_JDGObj[idx].AddComponent<BoxCollider>();
			}
			Vector3 kVec = m_Collider[idx].extents;
			kVec.z = 0.2f;
			m_Collider[idx].extents = kVec;
		}
		m_FlashConter = 0f;
		m_Enable = true;
		
		Exec(0f);
		
		return true;
	}
	
	public bool HitCheck()
	{
		return HitCheck(false);
	}
	
	public bool HitCheck( bool JdgObjIsActive )
	{
		return HitCheck(JdgObjIsActive,true);
	}
	
	/// <summary>
	/// On a release check, a pointer that no longer hits still counts if the position recorded
	/// within the last 0.1 s hits.
	/// </summary>
	private bool RayCast( bool isButtonUP )
	{
		if(RayCast(Input.mousePosition))
		{
			return true;
		}
		if(isButtonUP && 0.1f > Time.timeSinceLevelLoad-m_OldPosTime && RayCast(m_OldPos))
		{
			return true;
		}
		return false;
	}
	
	private bool RayCast( Vector3 pos )
	{
		Vector3 mousePos = new Vector3(pos.x,pos.y,pos.z);
		Ray ray = m_GUICamera.ScreenPointToRay(mousePos);
		RaycastHit hit = new RaycastHit();
		bool hitRess = false;
		for(int idx=0;idx<m_JDGObj.Length;idx++)
		{
			if(null == m_JDGObj[idx]){ continue ;}
			hitRess = m_Collider[idx].Raycast(ray,out hit,10000*10000);
			if(hitRess) { return true; }
		}
		return false;
	}

	/// <summary>
	/// x is offset by half the width, so on an 800 px screen x 0 gives 0.5 and x 400 gives 1.0. y
	/// runs from 0 at the top to 1 at the bottom.
	/// </summary>
	public static Vector3 GetGameScreenMousePos()
	{
		Vector3 mousePos = Input.mousePosition;
		mousePos.x = (mousePos.x + Screen.width * 0.5f)  / Screen.width;
		mousePos.z = 0;
		mousePos.y = (Screen.height - mousePos.y) / Screen.height;
		return mousePos;
	}

	public bool HitCheck( bool JdgObjIsActive, bool isButtonUP )
	{
		if( m_GUICamera == null || !m_Enable ){ return false;}
		
		bool down = Input.GetButtonDown("Fire1");
		bool hold = Input.GetButton("Fire1");
		bool up = Input.GetButtonUp("Fire1");
		
		bool hitRess = false;
		// With JdgObjIsActive set, inactive judgement objects are switched on only for the raycast
		// and then restored.
		bool[] JdgObjBackup = new bool[m_JDGObj.Length];
		for(int idx=0;idx<m_JDGObj.Length;idx++){
			if(null == m_JDGObj[idx]){ continue ;}
			JdgObjBackup[idx] = m_JDGObj[idx].activeSelf;
			if(JdgObjIsActive){m_JDGObj[idx].SetActive(true);}
		}
		if( down || hold || m_Step!=0 )
		{
			hitRess = RayCast(isButtonUP);
		}
		for(int idx=0;idx<m_JDGObj.Length;idx++){
			if(null == m_JDGObj[idx]){ continue ;}
			if(JdgObjIsActive){m_JDGObj[idx].SetActive(JdgObjBackup[idx]);}
		}
		
		// A miss cancels the press and shrinks the colliders back.
		if( ! hitRess ){
			m_Step = 0;
			m_HoldDown = false;
			m_FlashConter = 0f;
			
			ScaleButtonColHold(false);
			
			if(m_OldPos != s_DefOldPos)
			{
				m_OldPos = s_DefOldPos;
			}
			return false;
		}
		m_OldPos = Input.mousePosition;
		m_OldPosTime  = Time.timeSinceLevelLoad;
		
		switch( m_Step )
		{
		// A press only arms the button and returns false, so a hit needs at least one more frame.
		case 0:
			if( down )
			{
				m_DownPos = GetGameScreenMousePos();
				
				m_HoldDown = true;
				m_Step++;
				m_FlashConter = m_FlashTime;
				CheckFlash(true);
			}
			return false;
		case 1:
			if( isButtonUP )
			{
				Vector3 pos = GetGameScreenMousePos();
				
				// On an 800x600 screen, 0.06 is 48 px horizontally or 36 px vertically.
				if( 0.06f < Vector3.Distance(m_DownPos, pos) )
				{
					m_Step = 0;
					m_HoldDown = false;
					m_FlashConter = 0f;
					
					ScaleButtonColHold(false);
					return false;
				}
				
				if( hold )
				{
					m_FlashConter = m_FlashTime;
					CheckFlash();
				}
				
				ScaleButtonColHold(hold);
				
				if( !up )
				{
					return false;
				}
			}
			// Reaching here means a hit in step 1: a release frame, or any frame when isButtonUP
			// is false.
			break;
		}
		
		if( hitRess )
		{
			m_Step = 0;
			m_HoldDown = false;
			m_FlashConter = 0f;
			
			ScaleButtonColHold(false);
			m_OldPos = s_DefOldPos;
		}
		return hitRess;
	}
	
	public void ScaleButtonColHold( bool hold )
	{
		// The guard stops repeated calls from compounding. Growing by 1.5 and then by 1/1.5
		// restores the size, up to float rounding.
		if( hold == m_HoldScale ){ return ; }
		float per = 1.5f;
		if(!hold){ per = 1f / per; }
		foreach( BoxCollider col in m_Collider )
		{
			if(null == col){ continue ;}
			Vector3 kNewSize = col.size;
			kNewSize *= per;
			col.size = kNewSize;
		}
		m_HoldScale = hold;
	}
	
	/// <summary>
	/// Call this every frame. The counter never drops below 0, and the flash shows while it is
	/// positive; at 0.01 s this lasts about one frame after the hold ends.
	/// </summary>
	public void Exec(float deltaTime)
	{
		if(!m_Enable){ return ; }
		CheckFlash();
		m_FlashConter -= deltaTime;
		m_FlashConter = Util.ReturnBig(0f,m_FlashConter);
	}
	
	public GameObject GetMainObject()
	{
		return m_Main;
	}
	
	public bool IsHoldDown()
	{
		return m_HoldDown;
	}
	
	/// <summary>
	/// Only judgement objects and their direct children get alpha 120/255, and HitCheck returns
	/// false while the button is disabled.
	/// </summary>
	public void Disable()
	{
		if( !m_Enable ){ return ; }
		
		m_Enable = false;
		
		
		for(int i=0;i<m_JDGObj.Length;++i)
		{
			if(null == m_JDGObj[i]){ continue ;}
			Transform t = m_JDGObj[i].transform;
			SetButtonDisableColor(t.gameObject);
			foreach(Transform tc in t)
			{
				SetButtonDisableColor(tc.gameObject);
			}
		}
	}
	
	public void SetButtonDisableColor( GameObject obj )
	{
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		
		if(sprite)
		{
			Color col = sprite.color;
			col.a = Util.ConvColor255ToFloat(120);
			sprite.color = col;
		}
		
		tk2dTextMesh text = obj.GetComponent<tk2dTextMesh>();
		
		if(text)
		{
			Color col = text.color;
			col.a = Util.ConvColor255ToFloat(120);
			text.color = col;
			// Commit applies the changed colour to the text mesh.
			text.Commit();
		}
	}
	
	
	public void Enable()
	{
		if( m_Enable ){ return ; }
		
		m_Enable = true;
		
		for(int i=0;i<m_JDGObj.Length;++i)
		{
			if(null == m_JDGObj[i]){ continue ;}
			Transform t = m_JDGObj[i].transform;
			SetButtonEnableColor(t.gameObject);
			foreach(Transform tc in t)
			{
				SetButtonEnableColor(tc.gameObject);
			}
		}
	}
	
	public void SetButtonEnableColor( GameObject obj )
	{
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		
		if(sprite)
		{
			Color col = sprite.color;
			col.a = Util.ConvColor255ToFloat(255);
			sprite.color = col;
		}
		
		tk2dTextMesh text = obj.GetComponent<tk2dTextMesh>();
		
		if(text)
		{
			Color col = text.color;
			col.a = Util.ConvColor255ToFloat(255);
			text.color = col;
			text.Commit();
		}
	}
	
	public bool IsEnable()
	{
		return m_Enable;
	}
	
	/// <summary>
	/// FlashAnim plays its animations only on the first hit. The other types show the flash objects
	/// while the counter is positive, and FlipFlop hides Main at the same time.
	/// </summary>
	private void CheckFlash(bool isFirstHit=false)
	{
		bool isFlash = ( 0f < m_FlashConter );
		
		if( m_Flash == null ){ return ; }
		
		if( m_Type == eType.FlashAnim )
		{
			if( !isFirstHit ){ return ; }
			for(int i=0;i<m_FlashNum;i++)
			{
				if(m_Flash[i]==null)
				{
					continue;
				}
				m_Flash[i].animation.Play();
			}
		}
		else
		{
			for(int i=0;i<m_FlashNum;i++)
			{
				if(m_Flash[i]==null)
				{
					continue;
				}
				m_Flash[i].SetActive(isFlash);
				if( m_Type != eType.FlipFlop ){ continue ; }
				if( m_Main == null ){ continue ; }
				m_Main.SetActive(!isFlash);
			}
		}
	}
}
