/*
 * Runs one playback line of a SoundBank. The first Play that takes a clip adds an AudioSource to
 * the bank's GameObject, and a deleting Stop hands it back through DeleteSource. The bank calls
 * Exec each frame, which moves the fade factor and sets the volume to bankVolume times that
 * factor. A fading Stop only starts a fade-out, and Exec does the real Stop when the factor
 * reaches 0.
 */
using UnityEngine;

//SoundBankの再生ライン1本を管理するクラス（AudioSourceはバンクのゲームオブジェクトに付ける）
public class SoundPlayer {
	private SoundBank m_Bank;
	private AudioSource m_Source;
	private int m_SoundID = -1;
	private float m_LastUseTime;

	//フェード
	private float m_FadeVolume = 1.0f;
	private float m_FadeSpeed;
	private bool m_IsDeleteAfterFade;

	//作成
	public SoundPlayer(SoundBank bank){
		m_Bank = bank;
	}

	//ボリューム、フェード計算（バンクのUpdateから毎フレーム）
	public void Exec(){
		if( null == m_Source ){
			return;
		}

		if( m_FadeSpeed != 0.0f ){
			// The factor is clamped to 0..1. For example, fadeSec 0.5 gives a speed of 2, so with
			// 1/30 s frames the factor moves about 0.067 per frame and goes end to end in about 15
			// frames.
			m_FadeVolume = Mathf.Min( 1.0f, Mathf.Max( 0.0f, m_FadeVolume + m_FadeSpeed * Time.deltaTime ) );
			//フェードアウト終了
			if( m_FadeSpeed < 0.0f && m_FadeVolume <= 0.0f ){
				Stop( false,0.0f,m_IsDeleteAfterFade );
				return;
			}
			//フェードイン終了
			if( 1.0f <= m_FadeVolume ){
				m_FadeSpeed = 0.0f;
			}
		}
		m_Source.volume = m_Bank.bankVolume * m_FadeVolume;
	}

	//今のクリップをもう一度鳴らす
	public bool Play(bool isLoop,bool isFadeIn,float fadeSec,float pitch){
		if( null == m_Source ){
			return false;
		}

		m_FadeVolume = 1.0f;
		m_FadeSpeed = 0.0f;
		if( isFadeIn && 0.0f < fadeSec ){
			m_FadeVolume = 0.0f;
			m_FadeSpeed = 1.0f / fadeSec;
		}

		m_Source.loop = isLoop;
		m_Source.pitch = pitch;
		m_Source.volume = m_Bank.bankVolume * m_FadeVolume;
		m_Source.Play();
		m_LastUseTime = Time.time;
		return true;
	}

	//クリップを差し替えて鳴らす
	public bool Play(int soundID,AudioClip clip,bool isLoop,bool isFadeIn,float fadeSec,float pitch){
		if( null == m_Source ){
			m_Source = m_Bank.gameObject.AddComponent<AudioSource>();
		}
		m_Source.clip = clip;
		m_SoundID = soundID;
		return Play( isLoop,isFadeIn,fadeSec,pitch );
	}

	//止める（isDeleteでAudioSourceも破棄して未使用に戻す）
	public void Stop(bool isFade,float fadeSec,bool isDelete){
		if( null == m_Source ){
			return;
		}

		if( isFade && 0.0f < fadeSec ){
			// When the factor reaches 0, Exec calls Stop with isFade false and this saved
			// isDelete.
			m_FadeSpeed = -1.0f / fadeSec;
			m_IsDeleteAfterFade = isDelete;
			return;
		}

		m_FadeSpeed = 0.0f;
		m_FadeVolume = 1.0f;
		m_Source.Stop();
		if( isDelete ){
			m_Bank.DeleteSource( m_Source );
			m_Source = null;
			// -1 marks the line as holding no sound.
			m_SoundID = -1;
		}
	}

	public bool isPlaying(){
		return ( null != m_Source ) && m_Source.isPlaying;
	}

	public int soundID{
		get{ return m_SoundID; }
	}
	public float lastUseTime{
		get{ return m_LastUseTime; }
	}
}
