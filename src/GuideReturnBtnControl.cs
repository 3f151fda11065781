using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ガイド 戻るボタン操作のコントロール
/// </summary>
public class GuideReturnBtnControl : ButtonControl {
	/// <summary>
	/// ガイド画像
	/// </summary>
	[SerializeField]
	private GameObject guideImage;
	/// <summary>
	/// ガイド ボタン
	/// </summary>
	[SerializeField]
	private GameObject guideButton;

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// ボタンをクリックした時の処理
	/// </summary>
	public override void ButtonClick() {
		// 押された戻るボタンのボタンを操作不可に設定
		SwitchBtnEnabled(false);
		// ガイド画像のフラグを非表示に設定
		guideImage.GetComponent<Image>().enabled = false;
		// ガイド表示ボタンのボタンを操作可能に変更
		guideButton.GetComponent<GuideBtnControl>().SwitchBtnEnabled(true);

		// ボタンをクリックした時のSEを鳴らす
		if (btnSE != null) {
			// The effect plays only when a sound source has been assigned; with none, the click
			// still hides the guide and re-enables the guide button.
			btnSE.PlayOneShot (btnSE.clip);
		}
	}

    /// <summary>
    /// ボタン操作可能フラグを設定する
    /// True：操作可能、False：操作不可
    /// </summary>
    /// <param name="enabledFlg">Enabled flg.</param>
    public override void SwitchBtnEnabled(bool enabledFlg) {
        // Only the Image is toggled, so hiding the button is how it is made unclickable here.
        GetComponent<Image>().enabled = enabledFlg;
    }

}
