/*
 * Turns pointer drags into a scrolled 2D position with inertia and a bounded overshoot, and maps
 * that position to an integer row offset. Each frame InputCheck runs MoveFlick, which moves pos by
 * the drag delta while the button is held inside the hit rectangle. After release it keeps
 * applying the last delta, which Slowdown shrinks each frame, and CheckPos then pulls an
 * out-of-range position back to min or max. CheckMoveFlick turns pos.y into listOfsY. Update
 * clears the drag state on release and runs the timer that IsFlicking reads.
 */
using UnityEngine;

public class CommonFlick : MonoBehaviour
{
	private bool m_Down;
	private Vector3 m_InputPos;
	private Vector3 m_SrcPos = Vector3.zero;

	private Vector2 m_Min;
	private Vector2 m_Max;
	private Vector2 m_Pos;
	private Vector2 m_DPos;
	private Vector2 m_DDPos;
	private Rect m_HitRect;
	private float m_Adj;
	private float m_PosToOfsY;
	private int m_ListOfsY;
	private int m_ListOfsYMax;
	private bool m_MoveOK;
	
	private float m_TotalMove;
	private float m_FlickingTimer;
	
	private bool m_CalcOfsPosMin;
	
	private bool m_SliderMode;
	
	/// <summary>
	/// The deceleration defaults to 0.02 per frame on each axis, and the hit rectangle defaults to
	/// 1x1 pixel at the top-left corner until SetRect is called.
	/// </summary>
	public CommonFlick()
	{
		m_Adj = 1f;
		m_Down = false;
		m_Min = Vector2.zero;
		m_Max = Vector2.zero;
		m_Pos = Vector2.zero;
		m_DPos = Vector2.zero;
		m_DDPos = new Vector2(0.02f, 0.02f);
		m_HitRect = new Rect(0f,0f,1f,1f);
	}
	
	public bool calcOfsPosMin
	{
		get{return m_CalcOfsPosMin;}
		set{m_CalcOfsPosMin = value;}
	}
	
	public bool sliderMode
	{
		set{m_SliderMode = value;}
	}
	
	public Vector2 min
	{
		get{ return m_Min; }
		set{ m_Min = value; }
	}
	
	public Vector2 max
	{
		get{ return m_Max; }
		set{ m_Max = value; }
	}
	
	public Vector2 pos
	{
		get{ return m_Pos; }
		set{ m_Pos = value; }
	}
	
	public Vector2 dPos
	{
		get{ return m_DPos; }
		set{ m_DPos = value; }
	}
	
	public Vector2 dDPos
	{
		get{ return m_DDPos; }
		set{ m_DDPos = value; }
	}
	
	public float posToOfsY
	{
		get{ return m_PosToOfsY; }
		set{ m_PosToOfsY = value; }
	}
	
	public int listOfsY
	{
		get{ return m_ListOfsY; }
		set{ m_ListOfsY = value; }
	}
	
	public int listOfsYMax
	{
		get{ return m_ListOfsYMax; }
		set{ m_ListOfsYMax = value; }
	}
	
	public bool isRectOK
	{
		get
		{
			// Mouse y is flipped so that the origin is at the top-left, matching the GUI-style
			// rectangle from SetRect; for example, on an 800 px screen y 700 becomes 100. The
			// edges are inclusive.
			Vector3 mousePos = Input.mousePosition;
			mousePos.y = Screen.height - Input.mousePosition.y;
			if( m_HitRect.xMin <= mousePos.x && mousePos.x <= m_HitRect.xMax &&
				m_HitRect.yMin <= mousePos.y && mousePos.y <= m_HitRect.yMax )
			{
				return true;
			}
			return false;
		}
	}
	
	public float totalMove
	{
		get{ return m_TotalMove; }
	}
	
	/// <summary>
	/// Returns the factor applied to movement: 1 inside the range, 0.5 outside so an overshoot
	/// drags at half speed, and 0 in slider mode so the position cannot go further out.
	/// </summary>
	private float CheckLimit( float n, float Min, float Max )
	{
		if( n < Min || Max < n )
		{
			if( m_SliderMode ){ return 0f; }
			return 0.5f;
		}
		return 1f;
	}
	
	private bool IsLimitOver( float n, float Min, float Max )
	{
		if( n < Min || Max < n )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Takes |SpeedD| off the magnitude, keeps the sign and stops at zero; for example -0.05 with
	/// 0.02 gives -0.03, then -0.01, then 0.
	/// </summary>
	private float Slowdown( float Speed, float SpeedD )
	{
		float plus = 1f;
		if( Speed < 0f )
		{
			plus = -1f;
		}
		Speed = Mathf.Abs(Speed);
		SpeedD = Mathf.Abs(SpeedD);
		
		Speed -= (SpeedD * m_Adj);
		
		if( Speed <= 0f )
		{
			return 0f;
		}
		
		return Speed * plus;
	}
	
	/// <summary>
	/// Moves an out-of-range value toward the range by DD and snaps to the bound instead of passing
	/// it; with Min 0, n -0.1 and DD 0.06, this gives -0.04, then 0.
	/// </summary>
	private float CheckPos( float n, float DD, float Min, float Max )
	{
		if( n < Min )
		{
			n += DD * m_Adj;
			if( Min <= n )
			{
				return Min;
			}
		}
		if( Max < n )
		{
			n -= DD * m_Adj;
			if( n <= Max )
			{
				return Max;
			}
		}
		return n;
	}
	
	public void InputCheck()
	{
		// MoveFlick runs first so that the row offset reflects this frame's position.
		MoveFlick();
		CheckMoveFlick();
	}
	
	void Update()
	{
		if(Input.GetButtonUp("Fire1"))
		{
			m_MoveOK = false;
			m_TotalMove = 0f;
		}
		
		// Dragging past one row's height counts as a flick for 0.1 s more, so buttons under the
		// list can ignore the release; the release frame leaves the timer running down from there.
		if( m_PosToOfsY < m_TotalMove )
		{
			m_FlickingTimer = 0.1f;
		}
		else
		{
			m_FlickingTimer -= Time.deltaTime;
		}
	}
	
	private void MoveFlick()
	{
		// The press point is scaled by half the screen height with y negated (x negated in slider
		// mode), the same scaling used for the drag positions below, so that the totalMove
		// distance is in pos units.
		if(Input.GetButtonDown("Fire1")){
			m_MoveOK = true;
			m_SrcPos = Input.mousePosition;
			
			if(!m_SliderMode)
			{
				m_SrcPos.x /= Screen.height*0.5f;
				m_SrcPos.y /= -(Screen.height*0.5f);
			}
			else
			{
				m_SrcPos.x /= -(Screen.height*0.5f);
				m_SrcPos.y /= Screen.height*0.5f;
			}
			m_SrcPos.z /= Screen.height*0.5f;
			
			m_TotalMove = 0f;
		}
		
		bool mouseDown = false;
		if( m_MoveOK && Input.GetButton("Fire1") ){
			Vector3 mousePos = Input.mousePosition;
			if( !m_SliderMode )
			{
				mousePos.x /= Screen.height;
				mousePos.y = 1f-mousePos.y/Screen.height;
			}
			else
			{
				mousePos.x /= -Screen.height;
				mousePos.y = 1f - -mousePos.y/Screen.height;
			}
			mousePos.z /= Screen.height;
			
			if(isRectOK)
			{
				mouseDown = true;
			}
		}
		
		// m_Adj is reset to 1 every frame, so the divisions and multiplications by it leave values
		// unchanged.
		m_Adj = 1f;
		
		if( mouseDown ){
			Vector3 mousePos = Input.mousePosition;
			if( !m_SliderMode )
			{
				mousePos.x /= Screen.height*0.5f;
				mousePos.y /= -(Screen.height*0.5f);
			}
			else
			{
				mousePos.x /= -(Screen.height*0.5f);
				mousePos.y /= Screen.height*0.5f;
			}
			mousePos.z /= Screen.height*0.5f;
			
			// The first held frame only records the input position, so a new drag never jumps from
			// a stale one. Dragging up 40 px on an 800 px screen takes y from -1.0 to -1.1, which
			// gives a delta of 0.1 added to pos.y.
			if(m_Down){
				m_DPos.x = (m_InputPos.x - mousePos.x) / m_Adj;
				m_DPos.y = (m_InputPos.y - mousePos.y) / m_Adj;
				m_Pos.x += m_DPos.x * CheckLimit(m_Pos.x,m_Min.x,m_Max.x);
				m_Pos.y += m_DPos.y * CheckLimit(m_Pos.y,m_Min.y,m_Max.y);
			}
			m_InputPos = mousePos;
			m_Down = true;
			
			// Keeps the farthest distance reached from the press point, so moving back does not
			// lower it.
			m_TotalMove = Util.ReturnBig( m_TotalMove, Vector3.Distance(m_SrcPos,mousePos) );
			
			if( m_SliderMode )
			{
				m_Pos.x = Util.ReturnBig( m_Min.x, m_Pos.x );
				m_Pos.x = Util.ReturnSmall( m_Max.x, m_Pos.x );
				m_Pos.y = Util.ReturnBig( m_Min.y, m_Pos.y );
				m_Pos.y = Util.ReturnSmall( m_Max.y, m_Pos.y );
			}
			return;
		}
		
		// When the pointer is released or outside the rectangle, the next drag starts fresh.
		// Velocity is dropped on any axis already past a limit, so only CheckPos brings that axis
		// back.
		m_Down = false;
		if( IsLimitOver(m_Pos.x,m_Min.x,m_Max.x) ){ m_DPos.x = 0f; }
		if( IsLimitOver(m_Pos.y,m_Min.y,m_Max.y) ){ m_DPos.y = 0f; }
		
		if(m_DPos.x != 0f || m_DPos.y != 0f){
			m_Pos.x += m_DPos.x * CheckLimit(m_Pos.x,m_Min.x,m_Max.x) * m_Adj;
			m_Pos.y += m_DPos.y * CheckLimit(m_Pos.y,m_Min.y,m_Max.y) * m_Adj;
			
			m_DPos.x = Slowdown(m_DPos.x,m_DDPos.x);
			m_DPos.y = Slowdown(m_DPos.y,m_DDPos.y);

			if( m_SliderMode )
			{
				m_Pos.x = Util.ReturnBig( m_Min.x, m_Pos.x );
				m_Pos.x = Util.ReturnSmall( m_Max.x, m_Pos.x );
				m_Pos.y = Util.ReturnBig( m_Min.y, m_Pos.y );
				m_Pos.y = Util.ReturnSmall( m_Max.y, m_Pos.y );
			}
			return;
		}
		
		// At rest, an overshoot returns at three times the deceleration per frame.
		m_Pos.x = CheckPos(m_Pos.x,m_DDPos.x*3f,m_Min.x,m_Max.x);
		m_Pos.y = CheckPos(m_Pos.y,m_DDPos.y*3f,m_Min.y,m_Max.y);
		
		if( m_SliderMode )
		{
			m_Pos.x = Util.ReturnBig( m_Min.x, m_Pos.x );
			m_Pos.x = Util.ReturnSmall( m_Max.x, m_Pos.x );
			m_Pos.y = Util.ReturnBig( m_Min.y, m_Pos.y );
			m_Pos.y = Util.ReturnSmall( m_Max.y, m_Pos.y );
		}
	}
	
	public void CheckMoveFlick()
	{
		// Zero disables the row mapping and avoids a division by zero.
		if( m_PosToOfsY != 0f )
		{
			if( m_CalcOfsPosMin )
			{
				// With pos.y 2.5, min.y 0.5 and posToOfsY 0.4, the offset is 2.0/0.4 = 5; without
				// min it would be 6.25, truncated to 6. Either result is then clamped to
				// 0..listOfsYMax.
				m_ListOfsY = (int)((m_Pos.y - m_Min.y) / m_PosToOfsY);
			}
			else
			{
				m_ListOfsY = (int)(m_Pos.y / m_PosToOfsY);
			}
			m_ListOfsY = (int)Util.ReturnSmall(m_ListOfsYMax,m_ListOfsY);
			m_ListOfsY = (int)Util.ReturnBig(0f,m_ListOfsY);
		}
	}
	
	/// <summary>
	/// Edges are in pixels with the origin at the top-left, as isRectOK tests them.
	/// </summary>
	public void SetRect(float Left,float Top,float Right,float Bottom)
	{
		m_HitRect = new Rect(Left,Top,Right-Left,Bottom-Top);
	}
	
	public bool IsFlicking()
	{
		return ( 0f < m_FlickingTimer );
	}
	
	/// <summary>
	/// Stays true until the velocity is zero and the position is back inside min..max.
	/// </summary>
	public bool isMove()
	{
		if( m_DPos != Vector2.zero ){ return true; }
		if( IsLimitOver(m_Pos.x,m_Min.x,m_Max.x) ){ return true; }
		if( IsLimitOver(m_Pos.y,m_Min.y,m_Max.y) ){ return true; }
		return false;
	}
}
