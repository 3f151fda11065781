/*
 * Runs the sword knight. At start it hands its attack collider and damage-effect references to the
 * sword. After the shared setup and levelling, it copies the attack collider's state into the
 * sword collider and the attack animation each frame.
 */
using UnityEngine;

public class SwordKnightControl : KnightControl {

	[SerializeField]
	private GameObject diedCollider;
	[SerializeField]
	private GameObject sword;
	[SerializeField]
	private GameObject swordAttackCollider;
	[SerializeField]
	private GameObject damageEffect;
	[SerializeField]
	private GameObject damageEffectInsPos;
	private bool initedFlg;

	private void Start() {
		sword.GetComponent<SwordControl>().SetSwordAttackCollider(swordAttackCollider);
		sword.GetComponent<SwordControl>().SetDamageEffect(damageEffect);
		sword.GetComponent<SwordControl>().SetDamageEffectInsPos(damageEffectInsPos);
	}

	void Update() {
		if (!IsFindObj()) {
			return;
		}
		if (!initedFlg) {
			initedFlg = true;
			Init(Value.SWORD_KNIGHT);
		}
		LevelUp();
		CalculationPower();
		if (IsAttackFlg()) {
			sword.GetComponent<SwordControl>().ColliderEnabledSwitch(true);
			AttackAnimSwitch(true);
		}
		// Checked after the enable step, so a death in the same frame wins and leaves both the
		// sword and the animation off.
		if (!IsAttackFlg() || diedCollider.GetComponent<DiedColliderControl>().IsDiedFlg()) {
			sword.GetComponent<SwordControl>().ColliderEnabledSwitch(false);
			AttackAnimSwitch(false);
		}
		levelCanvas.transform.rotation = Camera.main.transform.rotation;
	}

	/***
	* 攻撃結果反映
	*/
	public void Hit() {
		sword.GetComponent<SwordControl>().SetSwordUnavailableTime(Value.SWORD_UNAVAILABLE_TIME);
	}

	/***
	* 攻撃中(攻撃範囲コライダが有効)か check
	*/
	private bool IsAttackFlg() {
		SwordAttackColliderControl script = swordAttackCollider.GetComponent<SwordAttackColliderControl>();
		return script.IsAttackFlg();
	}
}
