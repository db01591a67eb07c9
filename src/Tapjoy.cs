/*
 * Declares Tapjoy view types, display ad sizes whose Description attributes hold the pixel size as
 * text, and a callback interface that reports whether sending a TapjoyEvent succeeded, with
 * content availability, or failed with an error string.
 */
using UnityEngine;
using System.ComponentModel;

/// <summary>
/// TapjoyViewType
/// </summary>
public enum TapjoyViewType
{
    OFFERWALL       = 0,
    FULL_SCREEN_AD  = 1,
    DAILY_REWARD_AD = 2,
    VIDEO_AD        = 3
}

/// <summary>
/// TapjoyDisplayAdSize
/// </summary>
public enum TapjoyDisplayAdSize
{
    [Description("320x50")]
    SIZE_320X50 = 0,
    [Description("640x100")]
    SIZE_640X100 = 1,
    [Description("768x90")]
    SIZE_768X90 = 2
}

/// <summary>
/// TapjoyEventCallbackInterface
/// </summary>
public interface ITapjoyEvent
{
    void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

    void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
}
