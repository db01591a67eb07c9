/*
 * Drives a full-screen colour fade by changing the alpha of every sprite in FadeSprite each frame.
 * SetFadeIn starts the sprites opaque, and Update lowers their alpha until it drops below zero,
 * then hides them and returns to None. SetFadeOut starts them transparent, and Update raises their
 * alpha and leaves them shown. isFadeEnd is true in None, and true in FadeOut once alpha reaches
 * 1. A fade-in reads false until it switches itself to None. InitInstance hides the sprites and
 * sets None.
 */
using UnityEngine;
/// <summary>
/// 汎用フェードシーン
/// </summary>
public class CommonUIFader : EBSingleton<CommonUIFader>
{
    public enum eMode
    {
        None,//!< フェードなし
        FadeIn,//!< フェードイン
        FadeOut,//!< フェードアウト
    }
    public tk2dSprite[] FadeSprite;//!<フェードのスプライト

    eMode m_Mode;//!<モード
    float m_FadeSpeed;//!<フェードの速度
    float m_Timer;//!<カウンター時間
    Color m_FadeColor;//!<フェードの色変更

    /// <summary>
    /// フェードが完了したかどうか
    /// </summary>
    /// <value><c>true</c> if is fade end; otherwise, <c>false</c>.</value>
    public bool isFadeEnd
    {
        get
        {
            if (m_Mode == eMode.None)
                return true;

            // A fade-out never leaves FadeOut on its own, so it counts as finished once alpha
            // reaches 1.
            if (m_Mode == eMode.FadeOut)
                return (1.0f <= m_FadeColor.a);

            return false;// Fade In
        }
    }

    /// <summary>
    /// フェードインを設定する
    /// </summary>
    /// <param name="FadeTime">Fade time.</param>
    public void SetFadeIn(float FadeTime)
    {
        // Keeps the RGB of the last fade colour; only its alpha is replaced, in the overload
        // below.
        SetFadeIn(FadeTime, m_FadeColor);
    }

    /// <summary>
    /// フェードインを設定する
    /// </summary>
    /// <param name="FadeTime">Fade time.</param>
    /// <param name="FadeColor">Fade color.</param>
    public void SetFadeIn(float FadeTime, Color FadeColor)
    {
        m_Mode = eMode.FadeIn;
        m_Timer = 0.0f;
        // The speed is alpha change per second: a FadeTime of 0.5 gives 2, so alpha goes from 1 to
        // 0 in half a second. A FadeTime of 0 gives infinity, so the fade finishes on the next
        // Update.
        m_FadeSpeed = 1.0f / FadeTime;

        // Alpha is forced to 1 so a fade-in always starts fully covered, whatever alpha the caller
        // passed.
        m_FadeColor = new Color(FadeColor.r, FadeColor.g, FadeColor.b, 1.0f);
        for (int i = 0; i < FadeSprite.Length; ++i)
        {
            FadeSprite[i].color = m_FadeColor;
            FadeSprite[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// フェードアウトを設定する
    /// </summary>
    /// <param name="FadeTime">Fade time.</param>
    /// <param name="FadeColor">Fade color.</param>
    public void SetFadeOut(float FadeTime, Color FadeColor)
    {
        m_Mode = eMode.FadeOut;
        m_Timer = 0.0f;
        m_FadeSpeed = 1.0f / FadeTime;

        // Alpha is forced to 0 so a fade-out always starts from a clear screen.
        m_FadeColor = new Color(FadeColor.r, FadeColor.g, FadeColor.b, 0.0f);
        for (int i = 0; i < FadeSprite.Length; ++i)
        {
            FadeSprite[i].color = m_FadeColor;
            FadeSprite[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// インスタンスを初期化する
    /// </summary>
    protected override void InitInstance()
    {
        // The sprites start hidden and transparent; nothing shows until SetFadeIn or SetFadeOut
        // activates them.
        for (int i = 0; i < FadeSprite.Length; ++i)
        {
            FadeSprite[i].gameObject.SetActive(false);
            FadeSprite[i].color = new Color(0, 0, 0, 0);
        }

        m_Mode = eMode.None;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        if (m_Mode == eMode.None)
            return;

        if (m_Mode == eMode.FadeOut)
        {
            // Mode stays FadeOut after alpha is full, so the screen stays covered until another
            // fade is started.
            m_FadeColor.a += m_FadeSpeed * Time.deltaTime;
        }
        else
        {
            m_FadeColor.a -= m_FadeSpeed * Time.deltaTime;
            // Once alpha passes below 0 the fade-in is over; switching to None makes later Updates
            // return early and isFadeEnd return true.
            if (m_FadeColor.a < 0.0f)
            {
                m_Mode = eMode.None;
                for (int i = 0; i < FadeSprite.Length; ++i)
                    FadeSprite[i].gameObject.SetActive(false); //非表示にしておく
            }
        }

        m_FadeColor.a = Util.ReturnBig(m_FadeColor.a, 0.0f);
        m_FadeColor.a = Util.ReturnSmall(m_FadeColor.a, 1.0f);

        // Colours are written every frame, including the frame a fade-in ends, so the sprites are
        // hidden with alpha 0.
        for (int i = 0; i < FadeSprite.Length; ++i)
            FadeSprite[i].color = m_FadeColor;
    }
}
