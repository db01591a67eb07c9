/*
 * Keeps one persistent object that loads save and setting data, builds shared child objects and
 * offers static sound and sprite helpers. Most static calls first run CreateInstance, which finds
 * the scene's instance and calls its Awake directly if the engine has not yet done so. Awake sets
 * the text language and creates the common prefabs; the SoundManager among them takes its volumes
 * from the settings. It then creates the EnUI sprite holders and, when allowed, the Tapjoy plugin,
 * and marks the whole hierarchy as kept on load.
 */
using UnityEngine;

public class GameCommonObject : MonoBehaviour
{

	public enum eEnUIType
	{
		Common,
		PictureBook,
		Max
	}

	/// <summary>
	/// These category indices go to SoundManager, and the channel counts bound the stop loops in
	/// PlayJingle, PlayBGM and StopAllBGM.
	/// </summary>
	private const int CATEGORY_SE = 0;
	private const int CATEGORY_JINGLE = 1;
	private const int CATEGORY_BGM = 2;
	private const int CATEGORY_JINGLE_CHANNEL_MAX = 3;
	private const int CATEGORY_BGM_CHANNEL_MAX = 3;

	public GameObject[] m_CommonObjectPrefab;

	public GameObject m_TapJoyPluginPrefab;

	public GameObject[] m_EnUIPrefabs;

	private SoundManager m_GameSoundMgr;
	private tk2dSprite[] m_EnUISprite;
	
	private static GameCommonObject s_Instance = null;

	public GameObject m_AllTextGenPrefab;

	public static SoundManager gameSoundMgr
	{
		get
		{
			CreateInstance();
			return s_Instance.m_GameSoundMgr;
		}
	}

	public static void CreateInstance()
	{
		if( s_Instance != null )
		{
			return;
		}
		
		GameCommonObject obj = (GameCommonObject)GameObject.FindObjectOfType(typeof(GameCommonObject));
		// Awake is run directly so that static calls work early. When the engine later calls it,
		// s_Instance is already this object, so it returns without doing anything.
		obj.Awake();
	}
	
	public static void PlaySE(eGameSE SE)
	{
		CreateInstance();
		gameSoundMgr.PlaySE(CATEGORY_SE, (int)SE);
	}

	public static void PlayJingle(eGameJingle Jingle)
	{
		CreateInstance();

		// Every jingle channel is stopped first, so only the new jingle plays.
		for(int i=0;i<CATEGORY_JINGLE_CHANNEL_MAX;++i)
		{
			gameSoundMgr.Stop(CATEGORY_JINGLE,i);
		}


		gameSoundMgr.PlayBGM(CATEGORY_JINGLE,(int)Jingle,false,false,0.0f,1.0f);
	}

	public static void PlayBGM( eGameBGM BGM)
	{
		CreateInstance();

		// Requesting the BGM that is already playing does not restart it.
		if(gameSoundMgr.isPlaySoundID( CATEGORY_BGM,(int)BGM) )
		{
			return;
		}

		for(int i=0;i<CATEGORY_BGM_CHANNEL_MAX;++i)
		{
			gameSoundMgr.Stop(CATEGORY_BGM,i);
		}

		gameSoundMgr.PlayBGM(CATEGORY_BGM,(int)BGM);
	}

	public static void StopAllBGM()
	{
		CreateInstance();

		for(int i=0;i<CATEGORY_JINGLE_CHANNEL_MAX;++i)
		{
			gameSoundMgr.Stop(CATEGORY_JINGLE,i);
		}

		for(int i=0;i<CATEGORY_BGM_CHANNEL_MAX;++i)
		{
			gameSoundMgr.Stop(CATEGORY_BGM,i);
		}
	}

	public static void StopJingle(eGameJingle Jingle)
	{
		CreateInstance();
		// Stop takes the sound ID (SoundBank.Stop stops the players holding it), so this stops
		// that jingle.
		gameSoundMgr.Stop(CATEGORY_JINGLE,(int)Jingle);
	}

	/// <summary>
	/// The enum value is used as an index into the created sprite array.
	/// </summary>
	public static tk2dSprite GetEnUI( eEnUIType Type )
	{
		CreateInstance();
		return s_Instance.m_EnUISprite[(int)Type];
	}

	/// <summary>
	/// Unlike the other helpers, this one does not call CreateInstance, so the instance must
	/// already exist.
	/// </summary>
	public static void SetEnSprite( GameObject Obj, eEnUIType Type, string SpriteName )
	{
		tk2dSprite sprite = Obj.GetComponent<tk2dSprite>();
		sprite.SetSprite( s_Instance.m_EnUISprite[(int)Type].Collection,
			Util.SearchSpriteID(s_Instance.m_EnUISprite[(int)Type], SpriteName ) );
	}

	void Awake()
	{
		// Duplicate objects destroy themselves, but the original is not destroyed when its Awake
		// runs a second time.
		if( s_Instance != null )
		{
			if( s_Instance.gameObject != gameObject )
			{
				GameObject.Destroy(gameObject);
			}
			return;
		}

		// Save, picture-book and setting data are loaded before any child is created, because the
		// sound volumes below read SettingData.
		SaveMgr.Load();
		PictureBookSaveDataMgr.InitData();
		SettingData.Load();
		s_Instance = this;
		// The language is set before the children are made, as ShopManage reads its item names
		// in its Awake.
		TextInit();

		for( int i = 0; i < m_CommonObjectPrefab.Length; i++ )
		{
			GameObject kObj = (GameObject)Instantiate( m_CommonObjectPrefab[i] );
			kObj.transform.parent = this.transform;

			// If several prefabs carry a SoundManager, the last one becomes the game's sound
			// manager.
			if( kObj.GetComponent<SoundManager>() != null )
			{
				m_GameSoundMgr = kObj.GetComponent<SoundManager>();
				m_GameSoundMgr.Init();
				m_GameSoundMgr.LoadAll();
				m_GameSoundMgr.bgmVolume = SettingData.BGMVolume;
				m_GameSoundMgr.seVolume = SettingData.SEVolume;
			}
		}

		m_EnUISprite = new tk2dSprite[m_EnUIPrefabs.Length];
		for( int i = 0; i < m_EnUIPrefabs.Length; i++ )
		{
			GameObject kObj = (GameObject)Instantiate( m_EnUIPrefabs[i] );
			kObj.transform.parent = this.transform;
			m_EnUISprite[i] = kObj.GetComponent<tk2dSprite>();
		}
		
		// The plugin is created only when ShopMenu.TapJoyOK is set, and a connect request is sent
		// only on Android or iOS.
		if( ShopMenu.TapJoyOK)
		{
			GameObject kObj = (GameObject)Instantiate( m_TapJoyPluginPrefab );
			kObj.transform.parent = this.transform;
			if( Application.platform == RuntimePlatform.Android)
			{
				TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_ANDROID_APP_ID", "YOUR_TAPJOY_ANDROID_SECRET_KEY");
			}else if( Application.platform == RuntimePlatform.IPhonePlayer)
			{
				TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_IOS_APP_ID", "YOUR_TAPJOY_IOS_SECRET_KEY");
			}
		}

		// Applies to the root and every descendant, recursively.
		SetDontDestroyOnLoad(gameObject);
	}

	void TextInit()
	{
		// CheckLanguage runs before GetAllText is read. The generated TextMesh gets all the text
		// and is then deactivated.
		AllText.CheckLanguage();
		
		GameObject kObj = (GameObject)Instantiate( m_AllTextGenPrefab );
		kObj.transform.parent = this.transform;
		TextMesh text = kObj.GetComponent<TextMesh>();
		text.text = AllText.GetAllText();
		kObj.SetActive(false);
	}

	private void SetDontDestroyOnLoad( GameObject Obj )
	{
		DontDestroyOnLoad(Obj);
		for( int i = 0; i < Obj.transform.childCount; i++ )
		{
			Transform child = Obj.transform.GetChild(i);
			SetDontDestroyOnLoad(child.gameObject);
		}
	}
}
