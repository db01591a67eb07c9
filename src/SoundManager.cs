/*
 * Routes sound requests by bank index to the SoundBank components under this object, and keeps the
 * BGM volume factor applied to the music banks. Init must run first: it gathers the child banks
 * and passes this manager to each bank's Create, and every later call indexes m_SoundBank, which
 * stays null until then. LoadAll fills the SoundClips of flagged banks from Resources, pairing
 * file names with clip slots by index. The volume setters assume the child order SE, Jingle, BGM
 * given by eGameSoundBank.
 */
using UnityEngine;

public enum eGameSE
{
    Jump             ,   //ジャンプ

    JumpIn           ,   //追加キャラ登場(ジャンプキャラ)

    JumpOut          ,   //キャラ退場ジャンプ

    Hot              ,   //お湯熱い

    Cold             ,   //お湯冷たい

    Good             ,   //キャラポジティブ評価

    Bad              ,   //キャラネガティブ評価

    Happy            ,   //キャラ喜び

    Angry            ,   //キャラ怒り

    OpenHandle       ,   //カラン開く

    CloseHandle      ,   //カラン閉じる

    WallOpen         ,   //背景が開く

    FevarStart       ,   //フィーバータイム開始時

    CountDown        ,   //リズム演奏タイム開始直前カウント

    BreakIce         ,   //背景の氷を割る音

    GhostIN          ,

    UFO              ,

    PageChange       ,   //図鑑画面でのページ捲り

    NG               ,   //失敗

    Buy              ,   //商品購入時

    ShutterStart     ,   //シャシャシャシャシャ
    ShutterEnd       ,   //カシャー

    Gun              ,

    KidDive          ,   //キッドがあばばば
    SelectBig        ,
    Select           ,
    EquipSet         ,   //設置
    GetPot           ,   //ポット取得音
    Max
}

public enum eGameBGM
{
    Main             ,

    PictureBook      ,

    Rust             ,

    Max
}

public enum eGameJingle
{
    Snow         ,

    Desert      ,

    Fevar       ,

    Max
}

public enum eGameSoundBank
{
    SE           , //統括カテゴリ

    Jingle       ,

    BGM          ,
}

//サウンド管理クラス（子のSoundBankを eGameSoundBank の順 SE, Jingle, BGM で持つ）
public class SoundManager : MonoBehaviour {
	private SoundBank[] m_SoundBank;
	private float m_MasterVolume = 1.0f;
	private float m_BgmVolume = 1.0f;

	//初期化（子のバンクを作成）
	public void Init(){
		// The order of the returned array fixes each bank's index, so the bank numbers callers
		// pass depend on child order.
		m_SoundBank = GetComponentsInChildren<SoundBank>();
		for( int i=0 ; i<m_SoundBank.Length ; i++ ){
			m_SoundBank[i].Create( this );
		}
	}

	//リソースから読むバンクのクリップを読み込む
	public void LoadAll(){
		for( int i=0 ; i<m_SoundBank.Length ; i++ ){
			// Unflagged banks keep whatever clips they already hold.
			if( !m_SoundBank[i].IsLoadFromResorce ){
				continue;
			}
			for( int j=0 ; j<m_SoundBank[i].SoundClipsFileName.Length ; j++ ){
				// The as cast gives null when the path has no asset or the asset is not an
				// AudioClip, so that slot is left null.
				m_SoundBank[i].SoundClips[j] = Resources.Load( m_SoundBank[i].SoundClipsBasePath + m_SoundBank[i].SoundClipsFileName[j] ) as AudioClip;
			}
		}
	}

	//SEを鳴らす
	public void PlaySE(int bank,int soundID){
		// Plays once, with no loop or fade, a fade time of 0 and a pitch of 1.
		m_SoundBank[bank].Play( soundID,false,false,0.0f,1.0f );
	}

	//BGMを鳴らす（ループ）
	public void PlayBGM(int bank,int soundID){
		PlayBGM( bank,soundID,true,false,0.0f,1.0f );
	}
	public void PlayBGM(int bank,int soundID,bool isLoop,bool isFadeIn,float fadeSec,float pitch){
		m_SoundBank[bank].Play( soundID,isLoop,isFadeIn,fadeSec,pitch );
	}

	//音を止める
	public void Stop(int bank,int soundID){
		m_SoundBank[bank].Stop( soundID );
	}

	public bool isPlaySoundID(int bank,int soundID){
		return m_SoundBank[bank].isPlaySoundID( soundID );
	}
	public bool isPlaySoundBank(int bank){
		return m_SoundBank[bank].isPlaySoundBank();
	}

	//BGM系バンクのローカル音量（BGM音量を掛ける）
	public void SetLocalVolumeBGM(int bank,float volume){
		// For example, a BGM volume of 0.5, a volume of 1 and a BaseVolume of 0.8 give a
		// localVolume of 0.4.
		m_SoundBank[bank].localVolume = m_BgmVolume * volume * m_SoundBank[bank].BaseVolume;
	}

	public float masterVolume{
		get{ return m_MasterVolume; }
	}
	//BGM音量（ジングル、BGMのバンク）
	public float bgmVolume{
		set{
			// This is stored before the rescale because SetLocalVolumeBGM reads it. Both music
			// banks are then reset with factor 1, which drops any earlier per-call factor.
			m_BgmVolume = value;
			SetLocalVolumeBGM( (int)eGameSoundBank.Jingle,1.0f );
			SetLocalVolumeBGM( (int)eGameSoundBank.BGM,1.0f );
		}
	}
	//SE音量
	public float seVolume{
		// The SE bank ignores m_BgmVolume; a value of 0.5 with a BaseVolume of 0.8 gives 0.4.
		set{ m_SoundBank[(int)eGameSoundBank.SE].localVolume = value * m_SoundBank[(int)eGameSoundBank.SE].BaseVolume; }
	}
}
