/*
 * Parent for main-scene objects. SetChild reparents an object under it, and while the game
 * controller reports a scene other than the main one, every child is destroyed each frame.
 */
using UnityEngine;

public class MainObjControl : MonoBehaviour {

	private GameObject gameCont;

	void Start () {
		gameCont = GameObject.Find(Name.GAME_CONT);
	}

	void Update () {
		if (!IsMainScene()) {
			DestroyChild();
		}
	}

	/***
	* メインシーンである check
	*/
	private bool IsMainScene() {
		GameControl script = gameCont.GetComponent<GameControl>();
		if (script.GetScene() == Value.MAIN_SCENE) {
			return true;
		}
		return false;
	}

	/***
	* 子オブジェクトを削除
	*/
	private void DestroyChild() {
		foreach (Transform child in transform) {
			Destroy(child.gameObject);
		}
	}

	/***
	* 子オブジェクトセット
	*/
	public void SetChild(GameObject child) {
		child.transform.parent = transform;
	}
}
