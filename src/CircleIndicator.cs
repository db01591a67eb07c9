/*
 * Keeps one instance alive across scenes. SetEnable does nothing before Awake has run or when the
 * flag is unchanged, and passes each real change to AndroidCircleIndicator Open or Close. While
 * enabled, OnGUI covers the full screen with the Black texture.
 */
using UnityEngine;

public class CircleIndicator : MonoBehaviour {
	
	public Texture[] circle;
	public Texture Black;
	

	static CircleIndicator s_Inst = null;

	bool m_Enable = false;

	public static void SetEnable(bool flag)
	{
		if(null == s_Inst){ return ; }
		if(s_Inst.m_Enable == flag){ return ; }

		s_Inst.m_Enable = flag;

		if(flag){
			AndroidCircleIndicator.Open();
		}else{
			AndroidCircleIndicator.Close();
		}
	}

	
	void Awake()
	{
		// A second copy is destroyed so the static calls always act on the first instance.
		if(null != s_Inst){
			Destroy(gameObject);
			return ;
		}
		s_Inst = this;
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	void OnGUI()
	{
		if( !m_Enable ){ return ; }
		GUI.depth = 100;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Black);
	}
}
