using UnityEngine;

/// <summary>
/// Alpha 
/// </summary>
public class tk2dAlpha : MonoBehaviour {

	private tk2dSprite	m_Sprite;
	public float Alpha = 1.0f;

	// Use this for initialization
	void Start () {
		m_Sprite = this.gameObject.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Applied every frame, so this Alpha overrides any alpha set elsewhere; with no sprite,
		// nothing happens.
		if( m_Sprite ) {
			Color Col = m_Sprite.color;
			Col.a = this.Alpha;
			m_Sprite.color = Col;
		}
	}
}
