using UnityEngine;

/// <summary>
/// Values are implicit and sequential, so inserting an entry shifts every later one; add new sounds
/// directly above Max.
/// </summary>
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
    /// <summary>
    /// Max counts the sound entries rather than naming a sound.
    /// </summary>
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
    /// <summary>
    /// Unlike the other sound enums, this one has no Max entry.
    /// </summary>
    SE           , //統括カテゴリ

    Jingle       ,

    BGM          ,
}
