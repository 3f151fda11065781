/*
 * Each frame, once lookups succeed, loads archer stats once, then levels up, recomputes power and
 * turns the level canvas to face the camera.
 */
using UnityEngine;

public class ArcherKnightControl : KnightControl {

	private bool initedFlg;

	void Update () {
		if (!IsFindObj()) {
			return;
		}
		if (!initedFlg) {
			initedFlg = true;
			Init(Value.ARCHER_KNIGHT);
		}
		LevelUp();
		CalculationPower();
		levelCanvas.transform.rotation = Camera.main.transform.rotation;
	}
}
