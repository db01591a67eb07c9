/*
 * Stores the game's progress as a SaveData object serialized to XML, scrambled with a random
 * 32-bit key, Base64-encoded and kept under the PlayerPrefs key "MData", with the key's decimal
 * text under "FData". Save copies current values from the game managers into the static s_SaveData
 * and writes it. Load reads both keys, reverses Encode with Decode, and deserializes the result
 * back into s_SaveData, which saveData exposes. The debug helpers work on a separate copy,
 * s_DebugSaveData: DebugLoad fills it, a helper edits it, and DebugSave writes it back. Some
 * helpers then call Load so that s_SaveData shows the edit.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

//--------------------------------------------------.
/// <summary>
/// セーブ/ロードを行う.
/// </summary>
//--------------------------------------------------.
public class SaveMgr
{

  /// <summary>
  /// Every Save writes this value into SaveData.Version, and Load treats any stored version below 8
  /// as having no save.
  /// </summary>
  public const int c_DefaultSaveDataVer = 14;

  private static SaveData s_SaveData;
  private static SaveData s_DebugSaveData;

  /// <summary>
  /// Result of Load and DebugLoad; the debug helpers only edit and rewrite the save on
  /// SaveFileReadOK.
  /// </summary>
  public enum eLoadState
  {
    NotSaveFile,           // セーブ無し
    SaveFileReadError,     // センブファイル読み込み失敗
    SaveFileReadOK,        // セーブファイルの読み込み成功
  }

  /// <summary>
  /// Save and DebugSave overwrite this with a fresh random key on each call, and Load and DebugLoad
  /// overwrite s_LoadKey with the stored key, so the setters only matter between those calls.
  /// </summary>
  private static uint s_SaveKey = 0xffffffff;
  private static uint s_LoadKey = 0xffffffff;

  //-------------------------------------.
  public static uint saveKey { set { s_SaveKey = value; } }
  public static uint loadKey { set { s_LoadKey = value; } }
  //-------------------------------------.

  //-------------------------------------------------.
  /// <summary>小数点以下の情報を付けて整数化する</summary>
  //-------------------------------------------------.
  public static int float2int(float a)
  {
    // Keeps four decimal places and truncates toward zero, e.g. 2.5f becomes 25000;
    // int2float(25000) gives back 2.5f.
    return (int)( a * 10000 );
  }

  //-------------------------------------------------.
  /// <summary>小数点以下の情報を付けて整数化する</summary>
  //-------------------------------------------------.
  public static float int2float(int a)
  {
    return ( a / 10000.0f );
  }

  //-------------------------------------------------.
  /// <summary>[Read Only]セーブ/ロードに使用しているデータベースラップクラスを取得する</summary>
  //-------------------------------------------------.
  public static SaveData saveData { get { return s_SaveData; } }





  //--------------------------------------------------.
  /// <summary>
  /// セーブする
  /// </summary>
  //--------------------------------------------------.
  public static void Save( bool isCallTitle )
  {

    // データが新規ならインスタンスを生成
    if ( s_SaveData == null )
    {
      // When called from the title with nothing loaded or saved yet, nothing is written, so no
      // empty save is created there.
      if (isCallTitle)
      {
        return;
      }
      s_SaveData = new SaveData();
    }



    // 変換に使用するシリアライザ
    XmlSerializer serializer = new XmlSerializer(typeof( SaveData ));
    MemoryStream ms = new MemoryStream();
    XmlWriter writer = new XmlTextWriter( ms, Encoding.ASCII );

    // セーブキー生成
    s_SaveKey = (uint)( 0x00000000 + 0xffffffff * UnityEngine.Random.value );

    //--------------------------------
    // セーブデータ保存

    s_SaveData.GameLevel = GameMgr.gameLevel;
    s_SaveData.Fever = GameMgr.fever;

    // バトルゲーム中であるなら差し引く
    if ( ( 100.0f <= s_SaveData.Fever ) &&
         ( eGameFeverMode.None != FeverModeMain.feverMode ) )
    {
      // A fever at or above 100 is stored as 0 while a fever mode is running, so reloading does
      // not resume the mode at full fever.
      s_SaveData.Fever = 0.0f;
    }
    s_SaveData.Version = c_DefaultSaveDataVer;
    // Gameplay state is only gathered outside the title; a title save keeps these fields as they
    // were loaded or last saved and refreshes only the fields below.
    if (isCallTitle == false)
    {
      s_SaveData.PlayRhythm = CharaMgr.GetInstance().playRhythm;
      s_SaveData.LastRhythChange = CharaMgr.GetInstance().lastRhythChange;
      s_SaveData.ColdWater = BathTempMgr.coldWater;
      s_SaveData.BoilingWater = BathTempMgr.bolingWater;
      s_SaveData.BathTemp = BathTempMgr.temp;
      s_SaveData.Score = GameMgr.score;
      s_SaveData.Combo = GameMgr.combo;
      s_SaveData.TotalGuest = CharaMgr.GetInstance().charaNumTotal;
      s_SaveData.CharaSave = CharaMgr.GetInstance().GetSaveData();
      s_SaveData.PopTblID = CharaMgr.GetInstance().charaPopTblID;
      s_SaveData.CanStartEvent = GameMgr.canStartEvent;
      s_SaveData.EquipmentSave = EquipmentMgr.GetState();
      s_SaveData.SplCharaDistCounter = SplCharaPopDataTblBase.GetDistCounter();
      s_SaveData.PictureBookSaveData = PictureBookSaveDataMgr.GetSaveData();
      s_SaveData.TutorialDone = GameMgr.tutorialDone;
      s_SaveData.LastLoginTime = GameMgr.lastLoginTime;
      s_SaveData.ReviewStep = GameMgr.reviewStep;
      s_SaveData.LastReviewTime = GameMgr.lastReviewTime;
      s_SaveData.IsGameOver = GameMgr.isGameOver;
      s_SaveData.OpenElapseCount = CharaMgr.GetInstance().openElapseCount;
      s_SaveData.DoneCompleteView = GameMgr.doneCompleteView;
    }
    s_SaveData.RecoverPotNum = GameMgr.recoverPotNum;
    s_SaveData.NorenPush = TitleMain.norenPush;
    s_SaveData.NorenPotNum = TitleMain.norenPotNum;
    // When the managers flag a save-time error, the previously recorded save time is kept instead
    // of the device clock.
    if (GameMgr.isSaveTimeError == false)
    {
      s_SaveData.LastSaveTime = DateTime.Now;
    }
    else
    {
      s_SaveData.LastSaveTime = GameMgr.lastSaveTime;
    }

    // If any of these required parts is null, the method stops before anything is written, so the
    // stored save and its key stay unchanged.
    if ( ( s_SaveData.CharaSave == null ) ||
         ( s_SaveData.PopTblID == null ) ||
         ( s_SaveData.TutorialDone == null ) ||
         ( s_SaveData.EquipmentSave == null ) )
    {
      Debug.Log( "Save Error!" ); // セーブエラー
      return;
    }

    //--------------------------------
    // メモリにシリアライズ
    serializer.Serialize( writer, s_SaveData );
    string data = Encoding.ASCII.GetString( ms.GetBuffer() );
    // The XML is scrambled with the key generated above; the same s_SaveKey is stored as decimal
    // text on the next lines.
    string encode_data= Encode( data, s_SaveKey );
    PlayerPrefs.SetString( "MData", encode_data );
    PlayerPrefs.SetString( "FData", s_SaveKey.ToString() );
    SettingData.Save( false );
    // Writes the PlayerPrefs changes to disk, including the settings written by SettingData.Save.
    PlayerPrefs.Save();
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>
  /// デバッグ用のセーブ.
  /// </summary>
  //--------------------------------------------------.
  public static void DebugSave()
  {
    //--------------------------------
    // 変換に使用するシリアライザ
    XmlSerializer serializer = new XmlSerializer(typeof( SaveData ));
    MemoryStream ms = new MemoryStream();
    XmlWriter writer = new XmlTextWriter( ms, System.Text.Encoding.ASCII );

    // セーブキー生成
    s_SaveKey = (uint)( 0x00000000 + 0xffffffff * UnityEngine.Random.value );

    //--------------------------------
    // メモリにシリアライズ
    serializer.Serialize( writer, s_DebugSaveData );
    string data = System.Text.Encoding.ASCII.GetString( ms.GetBuffer() );
    string encode_data= SaveMgr.Encode( data, s_SaveKey );
    PlayerPrefs.SetString( "MData", encode_data );
    PlayerPrefs.SetString( "FData", s_SaveKey.ToString() );
    PlayerPrefs.Save();
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>セーブデータを消す</summary>
  //--------------------------------------------------.
  public static void DeleteData()
  {
    // Clearing the memory copy too means that a later Save builds a fresh SaveData, and a later
    // Load returns NotSaveFile.
    s_SaveData = null;
    SettingData.DeleteSave();
    PlayerPrefs.DeleteKey( "MData" );
    PlayerPrefs.DeleteKey( "FData" );
  }





  //--------------------------------------------------.
  /// <summary>光るてようび復活</summary>
  //--------------------------------------------------.
  public static void RecoverPlayRhythm()
  {
    //--------------------------------
    // ロード
    eLoadState state = SaveMgr.DebugLoad();
    // Only the debug copy on storage is changed; s_SaveData in memory keeps its old PlayRhythm
    // until the next Load.
    if ( SaveMgr.eLoadState.SaveFileReadOK == state )
    {
      s_DebugSaveData.PlayRhythm = 120.0f;
      DebugSave();
    }
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>スコア変更.</summary>
  //--------------------------------------------------.
  public static void DebugSetScore( int Score )
  {
    //--------------------------------
    // ロード
    eLoadState state = SaveMgr.DebugLoad();
    if ( SaveMgr.eLoadState.SaveFileReadOK == state )
    {
      s_DebugSaveData.Score = Score;
      DebugSave();
      // Reloads so that s_SaveData, and anything read through saveData, shows the new score.
      SaveMgr.Load();
    }
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>装備（全て -1 でレベル変更無し）</summary>
  //--------------------------------------------------.
  public static void DebugSetEquipment( int FaucetLV, int BathLV, int KraanLV, int GimmickLV )
  {
    //--------------------------------
    // ロード
    eLoadState state = SaveMgr.DebugLoad();
    if ( SaveMgr.eLoadState.SaveFileReadOK == state )
    {
      // A negative argument leaves that level as stored, e.g. (3, -1, -1, -1) changes only
      // FaucetLV.
      if ( 0 <= FaucetLV ) { s_DebugSaveData.EquipmentSave.FaucetLV = FaucetLV; }
      if ( 0 <= BathLV ) { s_DebugSaveData.EquipmentSave.BathLV = BathLV; }
      if ( 0 <= KraanLV ) { s_DebugSaveData.EquipmentSave.KraanLV = KraanLV; }
      if ( 0 <= GimmickLV ) { s_DebugSaveData.EquipmentSave.GimmickLV = GimmickLV; }
      DebugSave();
      SaveMgr.Load();
    }
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>
  /// ロード
  /// </summary>
  //--------------------------------------------------.
  public static eLoadState Load()
  {

    //--------------------------------
    // セーブ、ロードしたキーのチェック
    s_SaveData = null;
    // s_SaveData is cleared first so every early return or failed read leaves it null.
    string en_temp_sd = PlayerPrefs.GetString( "MData" );
    if ( en_temp_sd == string.Empty || en_temp_sd == null )
    {
      // indicate trouble
      return eLoadState.NotSaveFile;
    }

    // The key is stored as decimal text under "FData"; a missing or non-numeric value throws here,
    // outside the try block, which only catches the XML read error.
    s_LoadKey = System.UInt32.Parse( PlayerPrefs.GetString( "FData" ) );
    string data = Decode( en_temp_sd, s_LoadKey );

    //--------------------------------
    // ロード
    try
    {
      byte[] buf = Encoding.ASCII.GetBytes( data );

      // Must be the same SaveData type that Save serializes, or the element names will not match.
      XmlSerializer serializer = new XmlSerializer(typeof( SaveData ));
      MemoryStream ms = new MemoryStream( buf );
      XmlTextReader reader = new XmlTextReader( ms );
      reader.WhitespaceHandling = WhitespaceHandling.Significant;
      reader.Normalization = true;
      // With no resolver, the reader does not fetch any external DTD or entity named in the data.
      reader.XmlResolver = null;

      s_SaveData = serializer.Deserialize(reader) as SaveData;
      // Data older than version 8 is discarded and reported as having no save, not as a read
      // error.
      if ( s_SaveData.Version < 8 )
      {
        s_SaveData   = null;
        return eLoadState.NotSaveFile;
      }
    }
    // The serializer hands the reader's XmlException on inside an InvalidOperationException.
    catch ( InvalidOperationException e )
    {
      s_SaveData   = null;
      Debug.Log( "SD Error:" + e.Message );
      return eLoadState.SaveFileReadError;
    }

    return eLoadState.SaveFileReadOK;
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>
  /// ロード デバック用
  /// </summary>
  //--------------------------------------------------.
  public static eLoadState DebugLoad()
  {
    string en_temp_sd = PlayerPrefs.GetString( "MData" );
    // A stored key equal to 0xffffffff is treated like a missing save, the same as when "MData" is
    // empty.
    s_LoadKey = ( en_temp_sd == string.Empty ) ? 0xffffffff : System.UInt32.Parse( PlayerPrefs.GetString( "FData" ) );
    if ( en_temp_sd == string.Empty || s_LoadKey == 0xffffffff )
    {
      // indicate trouble
      return eLoadState.NotSaveFile;
    }

    string data = Decode( en_temp_sd, s_LoadKey );

    //--------------------------------
    // ロード
    try
    {
      byte[] buf = Encoding.ASCII.GetBytes( data );

      XmlSerializer serializer = new XmlSerializer( typeof( SaveData ) );
      MemoryStream ms = new MemoryStream( buf );
      XmlTextReader reader = new XmlTextReader( ms );
      reader.WhitespaceHandling = WhitespaceHandling.Significant;
      reader.Normalization = true;
      reader.XmlResolver = null;

      // Unlike Load, there is no version check here and s_SaveData is left alone; only the debug
      // copy is replaced.
      s_DebugSaveData = serializer.Deserialize( reader ) as SaveData;
    }
    catch ( InvalidOperationException e )
    {
      Debug.Log( "SD Error:" + e.Message );
      return eLoadState.SaveFileReadError;
    }

    return eLoadState.SaveFileReadOK;
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>指定文字列暗号化</summary>
  //--------------------------------------------------.
  public static string Encode( string Data, uint Key )
  {
    byte[] buf = System.Text.Encoding.ASCII.GetBytes( Data );
    for ( int i = 0; i < buf.Length; i++ )
    {
      // Each byte is XORed with one key byte chosen by i%4, lowest byte first: with key
      // 0x11223344, index 0 uses 0x44, index 1 uses 0x33 and index 4 uses 0x44 again.
      buf[i] = (byte)( buf[i] ^ ( Key >> (i%4*8) & 0xff ) );
      if ( 4 <= i )
      {
        // The loop runs forward, so buf[i-4] already holds its encoded value; each byte is chained
        // to the encoded byte four places back, e.g. an input byte 0x41 at index 0 becomes
        // 0x41^0x44 = 0x05, and index 4 is XORed with that 0x05.
        buf[i] ^= buf[i-4];
      }
    }
    // Base64 turns the scrambled bytes into text that fits in a PlayerPrefs string.
    string base64 = System.Convert.ToBase64String( buf, 0, buf.Length );
    return base64;
  }
  //--------------------------------------------------.





  //--------------------------------------------------.
  /// <summary>指定文字列複号化</summary>
  //--------------------------------------------------.
  public static string Decode( string Data, uint Key )
  {
    byte[] buf = System.Convert.FromBase64String( Data );
    // Walks backward so that buf[i-4] is still encoded when step i is undone, reversing the chain
    // in Encode before the key byte is removed.
    for ( int i = buf.Length-1; 0 <= i; i-- )
    {
      if ( 4 <= i )
      {
        buf[i] ^= buf[i-4];
      }
      buf[i] = (byte)( buf[i] ^ ( Key >> (i%4*8) & 0xff ) );
    }
    // Bytes are read back as ASCII to match Save, which turns the XML into ASCII text before
    // calling Encode.
    string serial_data = System.Text.Encoding.ASCII.GetString( buf );
    return serial_data;
  }
  //--------------------------------------------------.

}
