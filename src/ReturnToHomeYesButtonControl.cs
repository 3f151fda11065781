/*
 * Button that accepts the return-home prompt. It hides the prompt and sets the clear flag, after
 * which MainSceneGameControl banks the pending money and shows the clear canvas.
 */
using UnityEngine;

public class ReturnToHomeYesButtonControl : ButtonControl {

	private GameObject mainSceneGameCont;
	private GameObject getMoneyReturnToHomeCanvas;

	private void Update() {
		if (mainSceneGameCont == null || getMoneyReturnToHomeCanvas == null) {
			mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
			getMoneyReturnToHomeCanvas = GameObject.Find(Name.GET_MONEY_RETURN_TO_HOME_CANVAS);
		}
	}

	/***
	* はいを押下
	*/
	public override void ButtonClick() {
		if (btnSE != null) {
			btnSE.PlayOneShot(btnSE.clip);
		}
		getMoneyReturnToHomeCanvas.GetComponent<Canvas>().enabled = false;
		mainSceneGameCont.GetComponent<MainSceneGameControl>().SetGameClearFlg(true);
	}
}
