/*
 * Each frame, turns a death reported by the linked died collider into game over, unless the battle
 * is already cleared, so a death after clearing never ends the game.
 */
using UnityEngine;

public class PrincessControl : MonoBehaviour {

	private GameObject mainSceneGameCont;
	[SerializeField]
	private GameObject diedColl;

	private void Start() {
		mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
	}

	private void Update() {
		DiedColliderControl diedControl = diedColl.GetComponent<DiedColliderControl>();
		if (diedControl.IsDiedFlg() && !mainSceneGameCont.GetComponent<MainSceneGameControl>().IsGameClearFlg()) {
			mainSceneGameCont.GetComponent<MainSceneGameControl>().SetGameOverFlg(true);
		}
	}
}
