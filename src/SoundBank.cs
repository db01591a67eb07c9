/*
 * Holds a set of sound clips and a fixed pool of SoundPlayer voices that play them. Create sizes
 * the pool from LineMax and links the bank to its SoundManager; until then every play, stop and
 * query returns early. Update derives the bank volume from the manager's master volume and the
 * local volume, then advances each player. Play picks a player in this order: an idle player that
 * last held the same sound, an unused player, the idle player used longest ago, and finally the
 * oldest player even if it is still playing.
 */
using UnityEngine;

//SoundManagerの子として登録されているSEを管理するクラス
public class SoundBank : MonoBehaviour {
	//効果音ファイル
	public AudioClip[] SoundClips;
	public string SoundClipsBasePath;
	public string[] SoundClipsFileName;

	//再生本数
	public int LineMax = 1;
	public float BaseVolume = 1.0f;

	public bool IsGlobalObj;
	public bool IsLoadFromResorce;

	private float m_LocalVolume;
	private float m_BankVolume;
	private SoundManager m_ParentManager;
	/// <summary>
	/// This is LineMax clamped to at least 1 and fixed at Create; it is both the pool size and the
	/// number of sounds the bank can play at once.
	/// </summary>
	private int m_LineMax;
	private SoundPlayer[] m_SoundPlayer;

	//作成
	public void Create(SoundManager parentManager){
		if( IsGlobalObj ){
			// A global bank survives scene loads together with its game object.
			GameObject.DontDestroyOnLoad( gameObject );
		}

		//初期化
		m_ParentManager = parentManager;

		m_LineMax = LineMax;
		if( m_LineMax <= 0 ){
			m_LineMax = 1;
		}

		localVolume = BaseVolume;

		if( IsLoadFromResorce ){
			// When clips load from Resources, the inspector array is replaced by one sized to
			// SoundClipsFileName with every entry null, and Play rejects a sound until its entry
			// is set.
			SoundClips = new AudioClip[SoundClipsFileName.Length];
		}

		m_SoundPlayer = new SoundPlayer[m_LineMax];
		for( int i=0 ; i<m_LineMax ; i++ ){
			m_SoundPlayer[i] = new SoundPlayer(this);
		}
	}
	
	//ボリューム計算
	private void Update () {
		if( null == m_ParentManager ){
			return;
		}

		// For example, a master volume of 0.8 and a local volume of 0.5 give 0.4; this overwrites
		// any value set through bankVolume.
		m_BankVolume = m_ParentManager.masterVolume * m_LocalVolume;

		if( null == m_SoundPlayer ){
			return;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			m_SoundPlayer[i].Exec();
		}
	}

	//終了
	private void OnDestroy(){
		StopAll();
	}

	//プレイヤーを取得
	private SoundPlayer GetRecyclePlayer(int soundID){
		if( null == m_ParentManager ){
			return null;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			// Only an idle player that last held this exact sound is chosen, so a replay reuses
			// that player and its clip.
			if( m_SoundPlayer[i].soundID != soundID ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() == false ){
				return m_SoundPlayer[i];
			}
		}
		return null;
	}

	//再利用できるクリップを取得する
	private SoundPlayer GetUsablePlayer(){
		if( null == m_ParentManager ){
			return null;
		}

		//まだ使われていないものを取得
		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			// A negative soundID marks a player that has never been given a sound.
			if( m_SoundPlayer[i].soundID < 0 ){
				return m_SoundPlayer[i];
			}
			else{
				continue;
			}
		}

		//再生終了したサウンドプレイヤーを取得
		int releaseID = -1;

		//開放されている物の中から、一番昔に使われた物を探す
		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			// Among idle players the smallest lastUseTime wins, so with idle players last used at
			// 4 and 2, the second is picked.
			if( m_SoundPlayer[i].isPlaying() == false ){
				if( releaseID < 0 ){
					releaseID = i;
				}
				else if( m_SoundPlayer[i].lastUseTime < m_SoundPlayer[releaseID].lastUseTime ){
					releaseID = i;
				}
			}
		}
		if( 0 <= releaseID ){
			return m_SoundPlayer[releaseID];
		}
		
		//ロングスパンのSE
		if( true )
		{
			//全ての中から、一番昔に使われた物を探す
			int longSpanReleaseID = 0;
			// Here every player is busy, so the oldest by lastUseTime is taken while still
			// playing; with times 5, 2 and 8, index 1 is interrupted.
			for( int i=0 ; i<m_LineMax ; i++ ){
				if( null == m_SoundPlayer[i] ){
					continue;
				}
				if( m_SoundPlayer[i].lastUseTime < m_SoundPlayer[longSpanReleaseID].lastUseTime ){
					longSpanReleaseID = i;
				}
			}
			return m_SoundPlayer[longSpanReleaseID];
		}
	}

	//音を再生
	public bool Play(int soundID,bool isLoop,bool isFadeIn,float fadeSec,float pitch){
		if( null == m_ParentManager ){
			return false;
		}

		//クリップ配列そのものが残っていない
		if( SoundClips == null ){
			return false;
		}
		//範囲外チェック
		if( ( soundID < 0 ) || ( SoundClips.Length <= soundID ) ){
			return false;
		}
		//クリップがnull
		if( SoundClips[soundID] == null ){
			return false;
		}

		//再生中のものを以下のルールで選ぶ
		//　同じファイルのクリップ
		SoundPlayer player = GetRecyclePlayer( soundID );
		//再生中の物はあった
		if( player != null ){
			// The reused player already holds the clip, so only the play settings are passed.
			return player.Play( isLoop,isFadeIn,fadeSec,pitch );
		}
		
		//未再生取か停止中を取得
		//ロングスパンのSEも取得してくる
		player = GetUsablePlayer();
		if( player == null ){
			return false;
		}

		//AudioSourceに対してSEを鳴らす
		return player.Play( soundID,SoundClips[soundID],isLoop,isFadeIn,fadeSec,pitch );
	}

	//音を止める
	public void Stop(int soundID){
		if( null == m_ParentManager ){
			return;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			if( m_SoundPlayer[i].soundID != soundID ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() ){
				m_SoundPlayer[i].Stop(false,0.0f,false);
			}
		}
	}
	
	//バンクの音がどれか一つでも再生中かどうかを調べる
	public bool isPlaySoundBank(){
		if( null == m_ParentManager ){
			return false;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() ){
				return true;
			}
		}
		return false;
	}
	
	//指定したIDの音がどれか一つでも再生中かどうかを調べる
	public bool isPlaySoundID(int soundID){
		if( null == m_ParentManager ){
			return false;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			if( m_SoundPlayer[i].soundID != soundID ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() ){
				return true;
			}
		}
		return false;
	}
	
	//バンクの音を全て止める
	public void StopAll(){
		if( null == m_ParentManager ){
			return;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() ){
				m_SoundPlayer[i].Stop(false,0.0f,false);
			}
		}
	}

	//バンクの音をフェードアウトさせる
	public void FadeOutAll(float fadeSec){
		if( null == m_ParentManager ){
			return;
		}

		for( int i=0 ; i<m_LineMax ; i++ ){
			if( null == m_SoundPlayer[i] ){
				continue;
			}
			if( m_SoundPlayer[i].isPlaying() ){
				m_SoundPlayer[i].Stop( true,fadeSec,false );
			}
		}
	}

	//破棄
	public void DeleteSource( AudioSource source ){
		// Only the AudioSource component is destroyed, not its game object.
		GameObject.Destroy( source );
	}

	public float bankVolume{
		get{ return m_BankVolume; }
		// While a parent manager is set, Update recomputes this every frame, so a value set here
		// lasts only until the next frame.
		set{ m_BankVolume = value; }
	}
	public float localVolume{
		get{
			return m_LocalVolume;
		}
		set{
			m_LocalVolume = value;
			// Values are clamped to the range 0 to 1, so 1.5 becomes 1.0 and -0.2 becomes 0.
			if( m_LocalVolume < 0.0f ){
				m_LocalVolume = 0.0f;
			}
			if( 1.0f < m_LocalVolume ){
				m_LocalVolume = 1.0f;
			}
		}
	}
	
}
