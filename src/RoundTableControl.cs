/*
 * Drives the round table spawned for a battle. Once all references are found, it parents itself
 * under the main object group once, so that group's cleanup removes it outside the main scene.
 * Each frame after that, it shows the play canvas and turns in response to the keyboard or
 * on-screen buttons. At game over it hides the canvas instead.
 */
using UnityEngine;

public class RoundTableControl : MonoBehaviour {

	private GameObject mainSceneGameCont;
	private GameObject mainObjGroup;
	private GameObject playCanvas;
	private GameObject rightRotateButton;
	private GameObject leftRotateButton;
	private bool childFlg;

	void Update() {
		if (!IsFindObj()) {
			return;
		}
		if (!childFlg) {
			childFlg = true;
			mainObjGroup.GetComponent<MainObjControl>().SetChild(gameObject);
		}
		if (!IsGameOver()) {
			playCanvas.GetComponent<Canvas>().enabled = true;
			Rotate();
		} else {
			playCanvas.GetComponent<Canvas>().enabled = false;
		}
	}

	/***
	* オブジェクトの取得フラグ check
	*/
	private bool IsFindObj() {
		if (mainSceneGameCont == null || mainObjGroup == null || playCanvas == null
			|| rightRotateButton == null || leftRotateButton == null) {
			mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
			mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);
			playCanvas = GameObject.Find(Name.PLAY_CANVAS);
			rightRotateButton = GameObject.Find(Name.RIGHT_ROTATION_BTN);
			leftRotateButton = GameObject.Find(Name.LEFT_ROTATION_BTN);
			return false;
		}
		return true;
	}

	/***
	* ゲームオーバーである check
	*/
	private bool IsGameOver() {
		MainSceneGameControl script = mainSceneGameCont.GetComponent<MainSceneGameControl>();
		if (script.IsGameOverFlg()) {
			return true;
		}
		return false;
	}

	/***
	* 回転
	*/
	private void Rotate() {
		bool rightFlg = false;
		bool leftFlg = false;
		if (Input.GetKey(KeyCode.RightArrow)) {
			rightFlg = true;
		}
		if (Input.GetKey(KeyCode.LeftArrow)) {
			leftFlg = true;
		}
		// Pressing both arrow keys together cancels them out before the on-screen buttons are
		// added.
		if (Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.LeftArrow)) {
			rightFlg = false;
			leftFlg = false;
		}
		if (rightRotateButton.GetComponent<ButtonControl>().IsPushFlg()) {
			rightFlg = true;
		}
		if (leftRotateButton.GetComponent<ButtonControl>().IsPushFlg()) {
			leftFlg = true;
		}
		// Any mix that yields both directions stops rotation, for example right arrow plus left
		// button. The same direction from both key and button turns only once.
		if (rightFlg && leftFlg) { // 回転しない
			return;
		}
		if (rightFlg) {
			// TABLE_SPEED is in degrees per second about the y axis, scaled by frame time so the
			// turning speed does not depend on frame rate.
			transform.Rotate(new Vector3(0, Value.TABLE_SPEED, 0) * Time.deltaTime);
		}
		if (leftFlg) {
			transform.Rotate(new Vector3(0, -Value.TABLE_SPEED, 0) * Time.deltaTime);
		}
	}
}
