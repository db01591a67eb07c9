/// <summary>
/// Declares the game's enumerations for character entry and exit, character and picture labels,
/// effects, equipment, events, fever modes, skills and the checks for special characters and
/// one-line news. No member is given an explicit value, so each enum numbers from zero in
/// declaration order. Every enum has a Max member whose value equals the count of members declared
/// before it.
/// </summary>
public enum eCharaBadOutType
{
    BadJumpOut,
    Bomb,
    Max,
}

public enum eCharaGoodOutType
{
    GoodJumpOut,
    Max,
}

public enum eCharaInType
{
    JumpIn,
    FreeFall,
    Walk,
    UFO,
    Ghost,
    Max,
}

public enum eCharaLabel
{
    TestOyaji,
    TestBlackOyaji,
    SumoWrestler,
    Penguin,
    Sukunahikona,
    Oni,
    OldMan1,
    OldMan2,
    Hominid,
    Kaiser,
    Newhalf,
    American,
    Gorilla,
    Star,
    RichKid,
    Ghost,
    Rongbeard,
    Sebastian,
    Roman,
    Caesar,
    Gladiator,
    Dragon,
    Afro,
    Creature,
    Kid,
    Capybara,
    Workaholic,
    Alien,
    Robot,
    HalfJason,
    /// <summary>
    /// Max is 30 here, one past HalfJason at 29.
    /// </summary>
    Max,
}

/// <summary>
/// Members match eCharaLabel name for name and in the same order, so each pair shares one integer
/// value; for example, Ghost is 15 in both.
/// </summary>
public enum eCharaPictureType
{
    TestOyaji,
    TestBlackOyaji,
    SumoWrestler,
    Penguin,
    Sukunahikona,
    Oni,
    OldMan1,
    OldMan2,
    Hominid,
    Kaiser,
    Newhalf,
    American,
    Gorilla,
    Star,
    RichKid,
    Ghost,
    Rongbeard,
    Sebastian,
    Roman,
    Caesar,
    Gladiator,
    Dragon,
    Afro,
    Creature,
    Kid,
    Capybara,
    Workaholic,
    Alien,
    Robot,
    HalfJason,
    Max,
}

public enum eEffectLabel
{
    Splash,
    BalloonNormal,
    BalloonGood,
    BalloonBad,
    BallonAngry,
    SplashHighTemp,
    Happy,
    HappyParticle,
    FevarMob,
    RobotBomb,
    IceCrash,
    SplashLV1,
    SplashLV2,
    SplashLV3,
    DragonBreath,
    SumoSteam,
    Max,
}

public enum eEquipmentType
{
    Bath,
    Faucet,
    Kraan,
    Gimmick,
    Max,
}

public enum eGameEventType
{
    SnowMountain,
    Desert,
    /// <summary>
    /// Max is 2, so Normal (3) and ReturnNormal (4) fall outside the range 0 to Max-1.
    /// </summary>
    Max,
    Normal,
    ReturnNormal,
}

public enum eGameFeverMode
{
    None,
    Fever,
    Rust,
    /// <summary>
    /// Rust is 2 and Max is 3, so ReturnNone (4) lies past Max.
    /// </summary>
    Max,
    ReturnNone,
}

public enum eSkillEffectType
{
    None,
    TempChange,
    StartTempCheck,
    Attendant,
    TempChangeWhenHot,
    FeverBonus,
    StartTempChange,
    BadEndTempChange,
    Max,
}

public enum eSkillLabel
{
    None,
    Heat1,
    IceStart1,
    AttendantRichKid,
    FireBreath,
    FeverBonus1,
    Bomb1,
    Cold1,
    Heat2,
    FeverBonus2,
    Max,
}

public enum eSplCharaPopCheck
{
    None,
    BathTemp,
    PlayRhythm,
    Combo,
    Fever,
    CheckDay,
    CheckTime,
    EventOnly,
    GuestNum,
    Max,
}

public enum eSplOneLineNewsCheck
{
    None,
    PlayRhythm,
    Score,
    OnStage,
    AppearanceHint,
    EventOnly,
    Max,
}
