using UnityEngine;

#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IPHONE || UNITY_IOS
public class AndroidCircleIndicator {
  // 必要なアンドロイドのクラス最初に取ってきてしまう
  private static AndroidJavaObject s_ActivityObj;
  private static AndroidJavaObject s_PluginObj;


  // AndroidJavaのインスタンス呼ぶアクセス
  private static void Init(){
    AndroidJavaClass playerClass = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
    s_ActivityObj = playerClass.GetStatic<AndroidJavaObject>( "currentActivity" );
    s_PluginObj = new AndroidJavaObject("com.melletia.java.AndroidCircleIndicator");
    
    s_InitFlag = true;
  }


  // プラグイン表示初期化フラグ

  private static bool s_InitFlag=false;

  // 全画面スピナー表示
  public static void Open(){
    if( s_InitFlag == false ){
      Init(); }// ここで一度APIを触ってなければインスタンス取得
    s_PluginObj.Call("Open", s_ActivityObj );
  }

  // スピナー表示を閉じる
  public static void Close(){
    if( s_InitFlag == false ) return;
    s_PluginObj.Call("Close", s_ActivityObj );
  }

}
#endif
