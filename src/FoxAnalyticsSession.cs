/*
 * Reports session boundaries through FoxPlugin: it starts one on load and on resume, and ends one
 * on pause and quit.
 */
using UnityEngine;

public class FoxAnalyticsSession : MonoBehaviour
{
  void Awake ()
  {
    FoxPlugin.sendStartSession();
  }

  void OnApplicationPause (bool pause)
  {
    if (pause)
    {
      FoxPlugin.sendEndSession();
    }
    else
    {
      FoxPlugin.sendStartSession();
    }
  }

  void OnApplicationQuit ()
  {
    FoxPlugin.sendEndSession();
  }
}
