/*
 * Button that declines the return-home prompt. Its references are looked up in Update while any is
 * missing. A click restarts the prompt delay, clears the show flag, hides the prompt canvas and
 * clears the boss flag, then plays the button sound if one is set.
 */
using UnityEngine;

public class ReturnToHomeNoButtonControl : ButtonControl {

	protected GameObject mainSceneGameCont;
	private GameObject getMoneyReturnToHomeCanvas;
	private GameObject enemyGroupInsCont;

	private void Update() {
		if (mainSceneGameCont == null || getMoneyReturnToHomeCanvas == null || enemyGroupInsCont == null) {
			mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
			getMoneyReturnToHomeCanvas = GameObject.Find(Name.GET_MONEY_RETURN_TO_HOME_CANVAS);
			enemyGroupInsCont = GameObject.Find(Name.ENEMY_GROUP_INS_CONT);
		}
	}

	/***
	* ホームに帰るボタン押下
	*/
	public override void ButtonClick() {
		mainSceneGameCont.GetComponent<MainSceneGameControl>().InitReHomeCanvasWaitTime();
		mainSceneGameCont.GetComponent<MainSceneGameControl>().SetReHomeCanvasShowFlg(false);
		getMoneyReturnToHomeCanvas.GetComponent<Canvas>().enabled = false;
		enemyGroupInsCont.GetComponent<EnemyGroupInsControl>().SetBossExistFlg(false);
		if (btnSE != null) {
			btnSE.PlayOneShot(btnSE.clip);
		}
	}
}
