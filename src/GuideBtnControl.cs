/*
 * Guide button whose click hides itself, shows the guide image and enables the return button
 * before playing the click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideBtnControl : ButtonControl
{
    // ガイド画像
    [SerializeField]
    private GameObject guideImage;

    // ガイド戻りボタン
    [SerializeField]
    private GameObject guideReturnBtn;

    // ボタンクリックメソッド
    public override void ButtonClick()
    {
        // ガイドボタンを非アクティブにする
        SwitchBtnEnabled(false);
        // ガイド画像ImageをONにする
        guideImage.GetComponent<Image>().enabled = true;
        // ガイド戻りボタンをアクティブにする
        guideReturnBtn.GetComponent<GuideReturnBtnControl>().SwitchBtnEnabled(true);

        // ボタンのクリック音声発生
        if (btnSE != null)
        {
            btnSE.PlayOneShot(btnSE.clip);
        }
    }

    // ボタン有効/無効切り替えメソッド
    public override void SwitchBtnEnabled(bool enabledFlg)
    {
        // Toggles the Image, not the Button component, so the inherited ButtonUp release check is
        // unaffected.
        GetComponent<Image>().enabled = enabledFlg;
    }
}
