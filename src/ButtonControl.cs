/*
 * Base UI button handler that plays an optional sound on click, press and release, and tracks a
 * pressed flag that press sets and release or leaving the button clears. The handlers are virtual
 * so subclasses can replace them, and other code can read or force the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonControl : MonoBehaviour
{
    public AudioSource btnSE; // ボタンSE
    public AudioSource btnDownSE; // ボタン押下SE
    public AudioSource btnUpSE; // ボタン押上SE

    // ボタン押下判定フラグ
    protected bool pushFlg = false;

    // ボタンクリックメソッド
    public virtual void ButtonClick()
    {
        // ボタンのクリック音声発生
        if (btnSE != null)
        {
            // PlayOneShot layers the clip, so quick repeated clicks overlap instead of cutting
            // each other off.
            btnSE.PlayOneShot(btnSE.clip);
        }

    }

    // ボタン長押し開始メソッド
    public virtual void ButtonDown()
    {
        // ボタン押下フラグオン
        pushFlg = true;

        // ボタン押下音声発生
        if (btnDownSE != null)
        {
            btnDownSE.PlayOneShot(btnDownSE.clip);
        }
    }

    // ボタン長押し終了メソッド
    public virtual void ButtonUp()
    {
        // ボタン押下フラグオフ
        pushFlg = false;

        // Buttonのenabledがオフなら抜ける
        if (!GetComponent<Button>().enabled) return;

        // ボタン押上音声発生
        if (btnUpSE != null)
        {
            btnUpSE.PlayOneShot(btnUpSE.clip);
        }
    }

    // ボタン長押し終了(領域外)メソッド
    public virtual void ButtonExit()
    {
        // ボタン押下フラグオフ
        pushFlg = false;

    }

    // ボタン有効スイッチメソッド
    public virtual void SwitchBtnEnabled(bool enabledFlg)
    {
        // ButtonUp checks this same component, so disabling it also silences the release sound.
        GetComponent<Button>().enabled = enabledFlg;
    }

    // 押下フラグ取得メソッド
    public bool IsPushFlg()
    {
        return pushFlg;
    }
    // 押下フラグセットメソッド
    public void SetPushFlg(bool pushFlg)
    {
        this.pushFlg = pushFlg;
    }
}
