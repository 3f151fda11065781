using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// 獲得したお金のキャンバスのコントロール
/// </summary>
public class GetMoneyCanvasControl : MonoBehaviour {
	/// <summary>
	/// 獲得した時のSEコントロールオブジェクト
	/// </summary>
	private GameObject seCont;
	/// <summary>
	/// 敵キャラオブジェクト
	/// </summary>
	private GameObject enemyChara;
	/// <summary>
	/// 獲得したお金のテキストオブジェクト
	/// </summary>
	private GameObject getMoneyText;
	/// <summary>
	/// SEを鳴らす待ち時間
	/// </summary>
	float seWaitTime = Value.MONEY_CANVAS_SE_WAIT_TIME;
	/// <summary>
	/// 消すまで待つ時間
	/// </summary>
	float desWaitTime = Value.MONEY_CANVAS_DES_WAIT_TIME;

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 初期化
	/// </summary>
	void Awake () {
		// SEコントロールオブジェクトを取得
		seCont = GameObject.Find (Name.SE_CONT);
		// テキストオブジェクトを取得
		foreach(Transform tran in transform) {
			// Only the first direct child with this name is taken; if none matches, getMoneyText
			// stays null and SetText will throw.
			if (tran.name.Equals (Name.GET_MONEY_TEXT)) {
				getMoneyText = tran.gameObject;
				// Returning ends Awake, so nothing may be added after this loop expecting to run.
				return;
			}
		}
	}

	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {
		// The coin sound is delayed by the wait time and played once; clearing seCont afterwards
		// is what prevents it from repeating every frame.
		if (0 < seWaitTime) {
			seWaitTime -= Time.deltaTime;
		} else if (seCont != null) {
			// お金を獲得した時のSEを鳴らす
			seCont.GetComponent<SeControl> ().CoinSePlay ();
			// SEが再度鳴らないように
			// コントロールオブジェクトを切る
			seCont = null;
		}

		// 消すまで待つ
		if (0 < desWaitTime) {
			// The two countdowns are independent; if the destroy time is shorter than the sound
			// delay, the sound never plays.
			desWaitTime -= Time.deltaTime;
		} else {
			Destroy (this.gameObject);
		}

		// カメラの角度と同じなるように設定
		transform.rotation = Camera.main.transform.rotation;
	}
		
	/// <summary>
	/// テキストを設定する
	/// </summary>
	/// <param name="text">テキスト.</param>
	public void SetText(string text) {
		// Must be called after Awake has located the text child.
		getMoneyText.GetComponent<Text> ().text = text;
	}
}
