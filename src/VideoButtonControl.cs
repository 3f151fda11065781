/*
 * Button offering a rewarded video ad in exchange for banking the battle's pending money. Update
 * enables it while pending money is above zero and no reward has finished. It re-arms the button
 * and its notice frame whenever the main scene is left. A click mutes the game and shows the ad.
 * The result callback restores the earlier mute setting; only on a finished view does it bank the
 * money and hide the button and frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class VideoButtonControl : ButtonControl {

	private GameObject gameCont;
	private GameObject statusCont;
	private GameObject mainSceneGameCont;
	private GameObject loseMoneyCommentFrame;
	private ulong mainSceneMoneyValue;
	private bool rewardFinishedFlg;
	private bool setMuteFlg;

	void Update () {
		if (gameCont == null || statusCont == null || mainSceneGameCont == null || loseMoneyCommentFrame == null) {
			gameCont = GameObject.Find(Name.GAME_CONT);
			statusCont = GameObject.Find(Name.STATUS_CONT);
			mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
			loseMoneyCommentFrame = GameObject.Find(Name.LOSE_MONEY_COMMENT_FRAME);
		}
		string str = statusCont.GetComponent<StatusControl>().GetMainSceneMoney();
		// Keeps the highest pending amount seen, so zeroing the pending amount elsewhere does not
		// hide the button.
		if (mainSceneMoneyValue < ulong.Parse(str)) {
			mainSceneMoneyValue = ulong.Parse(str);
		}
		if (!rewardFinishedFlg) {
			if (0 < mainSceneMoneyValue) {
				SwitchBtnEnabled(true);
			} else {
				SwitchBtnEnabled(false);
			}
		}
		if (mainSceneGameCont.GetComponent<MainSceneGameControl>().IsNotMainScene()) {
			rewardFinishedFlg = false;
			mainSceneMoneyValue = 0;
			SwitchBtnEnabled(true);
			SwitchFrameActive(true);
			// Remembers the mute setting from outside the battle so OnResult can restore it after
			// the ad.
			setMuteFlg = gameCont.GetComponent<GameControl>().IsMuteFlg();
		}
	}

	/***
	* 動画広告ボタン押下
	*/
	public override void ButtonClick() {
		SwitchBtnEnabled(false);
		gameCont.GetComponent<GameControl>().SetMuteFlg(true);
		ShowRewardedAd();
		if (btnSE != null) {
			btnSE.PlayOneShot(btnSE.clip);
		}
	}

	/***
	* allert有効切り替え
	*/
	void SwitchFrameActive(bool activeFlg) {
		loseMoneyCommentFrame.SetActive(activeFlg);
	}

	/***
	* リワード広告再生
	*/
	private void ShowRewardedAd() {
		// If no ad is ready nothing is shown, and that counts as a failed showing.
		if (Advertisement.IsReady()) {
			var options = new ShowOptions { resultCallback = OnResult };
			Advertisement.Show(options);
		} else {
			OnResult(ShowResult.Failed);
		}
	}

	/***
	* リワード広告再生終了後の処理
	*/
	private void OnResult(ShowResult result) {
		switch (result) {
			case ShowResult.Finished:
				rewardFinishedFlg = true;
				SwitchBtnEnabled(false);
				SwitchFrameActive(false);
				// PlusMoney adds the pending money to the stored money and zeroes the pending
				// amount.
				mainSceneGameCont.GetComponent<MainSceneGameControl>().PlusMoney();
				gameCont.GetComponent<GameControl>().SetMuteFlg(setMuteFlg);
				break;
			case ShowResult.Skipped:
				gameCont.GetComponent<GameControl>().SetMuteFlg(setMuteFlg);
				break;
			case ShowResult.Failed:
				gameCont.GetComponent<GameControl>().SetMuteFlg(setMuteFlg);
				break;
		}
	}

	public override void SwitchBtnEnabled(bool enabledFlg) {
		GetComponent<Image>().enabled = enabledFlg;
	}
}
