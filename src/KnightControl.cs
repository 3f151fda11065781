/*
 * Shared knight behaviour for the sword, archer and mage subclasses. A subclass's Update polls
 * IsFindObj until both controllers exist. It then calls Init once with its knight type to load the
 * saved level and base power and to spawn its level canvas. After that it calls LevelUp and
 * CalculationPower every frame. Experience arrives through PlusExp, and LevelUp consumes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnightControl : MonoBehaviour {

	protected GameObject statusCont;
	protected GameObject seCont;
	[SerializeField]
	protected GameObject levelCanvas;
	[SerializeField]
	protected GameObject levelUpEffect;
	protected const string ATTACK_FLG = "attackFlg";
	protected float basePower;
	protected float exp;
	protected float levelUpExp;
	protected float level = 1;
	protected float power = 1;

	/***
	* オブジェクトの取得フラグ check
	*/
	protected virtual bool IsFindObj() {
		// Finds both controllers but still reports false, so callers skip this frame and use them
		// from the next one.
		if (statusCont == null || seCont == null) {
			statusCont = GameObject.Find(Name.STATUS_CONT);
			seCont = GameObject.Find(Name.SE_CONT);
			return false;
		}
		return true;
	}

	/***
	* 初期化
	*/
	protected void Init(string knightType) {
		if (knightType.Equals(Value.SWORD_KNIGHT)) {
			level = statusCont.GetComponent<StatusControl>().GetSwordKnightLevel();
			basePower = Value.SWORD_BASE_POWER;
		}
		if (knightType.Equals(Value.ARCHER_KNIGHT)) {
			level = statusCont.GetComponent<StatusControl>().GetArcherKnightLevel();
			basePower = Value.ARCHER_BASE_POWER;
		}
		if (knightType.Equals(Value.MAGE_KNIGHT)) {
			level = statusCont.GetComponent<StatusControl>().GetMageKnightLevel();
			basePower = Value.MAGE_BASE_POWER;
		}
		// The next-level threshold is LEVEL_UP_EXP times the loaded level: level 3 loops twice,
		// giving 3 × LEVEL_UP_EXP. An unmatched type leaves level 1 and basePower 0.
		levelUpExp = Value.LEVEL_UP_EXP;
		for (int i = 1; i < level; i++) {
			levelUpExp += Value.LEVEL_UP_EXP;
		}
		LevelCanvasIns();
	}

	/***
	* レベルキャンバスを生成
	*/
	private void LevelCanvasIns() {
		// Replaces the prefab reference with its spawned instance, which is kept under this knight
		// and turned toward the camera by subclasses each frame.
		levelCanvas = Instantiate(levelCanvas);
		levelCanvas.GetComponent<LevelCanvasControl>().SetKnight(gameObject);
		Vector3 pos = transform.position;
		pos.y = Value.LEVEL_CANVAS_POS_Y;
		levelCanvas.transform.position = pos;
		levelCanvas.transform.SetParent(transform);
	}

	/***
	* 計算
	*/
	protected void CalculationPower() {
		power = level * basePower;
	}

	/***
	* レベルアップ
	*/
	protected void LevelUp() {
		// Loops so several levels can be gained in one frame, each one raising the threshold by
		// LEVEL_UP_EXP. With threshold T and exp 2.5T, one pass leaves 1.5T against a threshold of
		// 2T, and the loop stops.
		while (levelUpExp <= exp) {
			exp -= levelUpExp;
			level += 1;
			levelUpExp += Value.LEVEL_UP_EXP;
			GameObject levelUpEffectIns = Instantiate(levelUpEffect);
			levelUpEffectIns.transform.position = transform.position;
			seCont.GetComponent<SeControl>().LevelUpSePlay();
		}
	}

	/***
	* 経験値加算
	*/
	public void PlusExp(float exp) {
		this.exp += exp;
	}

	/***
	* 攻撃アニメーションを切り替え
	*/
	protected void AttackAnimSwitch(bool attackFlg) {
		GetComponent<Animator>().SetBool(ATTACK_FLG, attackFlg);
	}

	/***
	* レベルを取得
	*/
	public float GetLevel() {
		return level;
	}

	/***
	* 攻撃力を取得
	*/
	public float GetPower() {
		return power;
	}

	/***
	* 攻撃力をセット
	*/
	public void SetPower(float power) {
		this.power = power;
	}

	/***
	* 取得経験値を取得
	*/
	public float GetExp() {
		return exp;
	}

	/***
	* 必要経験値を取得
	*/
	public float GetLevelUpExp() {
		return levelUpExp;
	}
}
