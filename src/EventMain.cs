/*
 * Runs two events, snow mountain and desert, in turn. Init picks which comes first at random and
 * restores whether an event may start. EventExec does nothing during fever. Otherwise it starts
 * the next event once the combo passes a threshold, then waits for MapMgr to finish it and adds a
 * score bonus. eventTempSpeed gives a temperature change constant per event.
 */
using UnityEngine;

// イベント処理制御クラス
public class EventMain
{
    private static eGameEventType s_EventType = eGameEventType.Normal;
    private static bool s_CanStartEvent = true;

    private static eGameEventType s_NextEvent;
    private static int s_EventStartScore;
    private static float s_EventTimer;
    private static int s_EventCounter;


    public static bool canStartEvent
    {
        get { return s_CanStartEvent; }
        set { s_CanStartEvent = value; }
    }


    public static eGameEventType eventType
    {
        get { return s_EventType; }
    }

    public static float eventTempSpeed
    {
        get {
            switch (s_EventType) {
                case eGameEventType.SnowMountain:
                    return GameValueDefine.EventSnowMountainTempChange;
                case eGameEventType.Desert:
                    return GameValueDefine.EventDesertTempChange;
            }
            return 0.0f;
        }
    }

    /// <summary>
    /// Set to 1 when an event begins; the event cannot wind down until other code brings it to 0 or
    /// below.
    /// </summary>
    public static int eventCounter
    {
        get { return s_EventCounter; }
        set { s_EventCounter = value; }
    }

    // 初期化を実行する
    public static void Init()
    {
        s_EventTimer = 0.0f;
        s_EventType = eGameEventType.Normal;
        s_NextEvent = eGameEventType.SnowMountain;

        if( Random.value < 0.5f ) {
            s_NextEvent = eGameEventType.Desert;
        }

        if (SaveMgr.saveData != null) {
            // The flag is cleared when an event starts and is set again only from the save here or
            // through canStartEvent.
            s_CanStartEvent = SaveMgr.saveData.CanStartEvent;
        }
    }

    // 更新処理を実行する
    public static void EventExec()
    {
        // フィーバータイム中は実行しない
        if(GameMgr.feverMode != eGameFeverMode.None || 
           EBSingleton<MapMgr>.GetInstance().feverMode != eGameFeverMode.None) {
            return; 
        }

        if(s_EventType == eGameEventType.Normal) {
            bool flg = false;

            // The combo needed grows with themeLV: at level 3 the threshold is 10 + ceil(7.5) =
            // 18, so the combo must reach 19.
            if(canStartEvent && 10 + Mathf.CeilToInt(EquipmentMgr.themeLV * 2.5f) < GameMgr.combo) flg = true;

            if(flg) {
                EBSingleton<CharaMgr>.GetInstance().ForceRecoverPlayRhythm(false);
                
                // Clearing the flag allows only one event until something sets canStartEvent
                // again.
                canStartEvent = false;
                s_EventTimer = 0.0f;

					
                // The score at the start is kept for the bonus paid when the event ends.
                s_EventStartScore = GameMgr.score;
                s_EventType = s_NextEvent;
                s_EventCounter = 1;

                EBSingleton<MapMgr>.GetInstance().SetEvent(s_NextEvent);

                // The next event alternates, so snow and desert take turns.
                if(s_NextEvent == eGameEventType.SnowMountain) {
                    GameCommonObject.PlayJingle(eGameJingle.Snow);
                    s_NextEvent = eGameEventType.Desert;
                }
                else {
                    GameCommonObject.PlayJingle(eGameJingle.Desert);
                    s_NextEvent = eGameEventType.SnowMountain;
                }
            }
        }
        else {
            if(EBSingleton<MapMgr>.GetInstance().eventType < eGameEventType.Max) {
                s_EventTimer += Time.deltaTime;

                // 全員乗船済みかつお客さんも居ない
                if(EBSingleton<CharaMgr>.GetInstance().charaNumNow <= 0 && s_EventCounter <= 0) {
                    EBSingleton<MapMgr>.GetInstance().SetEvent(eGameEventType.ReturnNormal);
                }
            }
            else if(EBSingleton<MapMgr>.GetInstance().eventType == eGameEventType.Normal) {
                s_EventType = eGameEventType.Normal;
                
					
                // The bonus is the score gained during the event times EventBonusRate, rounded up.
                // The score is raised last, so all three lines use the same gain: going from 1000
                // to 1500 at rate 0.2 gives 100.
                EBSingleton<GameUIMgr>.GetInstance().SetEventBonus( Mathf.CeilToInt((GameMgr.score - s_EventStartScore) * GameValueDefine.EventBonusRate ) );
                EBSingleton<GameUIMgr>.GetInstance().AddDispScore( Mathf.CeilToInt((GameMgr.score - s_EventStartScore) * GameValueDefine.EventBonusRate ) );

                GameMgr.score += Mathf.CeilToInt((GameMgr.score - s_EventStartScore) * GameValueDefine.EventBonusRate );
            }
        }
    }

}
