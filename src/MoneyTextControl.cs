/*
 * Shows the battle's pending money. In the main scene the figure only rises to the highest amount
 * seen, so after pending money is zeroed it still shows the last figure, for example 120. Leaving
 * the scene resets the tracked value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyTextControl : MonoBehaviour {

	private GameObject gameCont;
	private GameObject mainSceneGameCont;
	private GameObject statusCont;
	private ulong mainSceneMoneyValue;

	private void Awake() {
		gameCont = GameObject.Find(Name.GAME_CONT);
		statusCont = GameObject.Find(Name.STATUS_CONT);
	}

	void Update () {
		if (!gameCont.GetComponent<GameControl>().IsScene(Value.MAIN_SCENE)) {
			mainSceneMoneyValue = 0;
		} else {
			string str = statusCont.GetComponent<StatusControl>().GetMainSceneMoney();
			ulong nowMoneyValue = ulong.Parse(str);
			if (mainSceneMoneyValue <= nowMoneyValue) {
				mainSceneMoneyValue = nowMoneyValue;
			}
			GetComponent<Text>().text = mainSceneMoneyValue.ToString();
		}
	}
}
