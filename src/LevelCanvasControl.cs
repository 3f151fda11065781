/*
 * Shows a knight's level and its progress toward the next level on the canvas spawned for that
 * knight. Until SetKnight binds a knight, Update does nothing. After that, it copies level and
 * experience each frame from whichever knight script the object carries.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCanvasControl : MonoBehaviour {

	[SerializeField]
	private GameObject expGage;
	[SerializeField]
	private GameObject levelText;
	private GameObject knight;
	private float level;
	private float exp;
	private float levelUpExp;

	void Update() {
		if (knight == null) {
			return;
		}
		if (knight.GetComponent<SwordKnightControl>() != null) {
			SwordKnightControl script = knight.GetComponent<SwordKnightControl>();
			level = script.GetLevel();
			exp = script.GetExp();
			levelUpExp = script.GetLevelUpExp();
		}
		if (knight.GetComponent<ArcherKnightControl>() != null) {
			ArcherKnightControl script = knight.GetComponent<ArcherKnightControl>();
			level = script.GetLevel();
			exp = script.GetExp();
			levelUpExp = script.GetLevelUpExp();
		}
		if (knight.GetComponent<MageKnightControl>() != null) {
			MageKnightControl script = knight.GetComponent<MageKnightControl>();
			level = script.GetLevel();
			exp = script.GetExp();
			levelUpExp = script.GetLevelUpExp();
		}
		levelText.GetComponent<Text>().text = level.ToString();
		// The fill is the fraction of the current threshold already earned; for example, exp 30 of
		// 100 gives 0.3.
		expGage.GetComponent<Image>().fillAmount = exp / levelUpExp;
	}

	/***
	* どのキャンバスか設定
	*/
	public void SetKnight(GameObject knight) {
		this.knight = knight;
	}
}
