/*
 * Runs the mage knight's repeating laser attack on a timer, on top of the shared knight setup and
 * levelling. Each cycle waits eight seconds and shows the charge ring and attack animation during
 * the last two. It then keeps the laser, ring and hit collider active for 3.5 seconds before
 * resetting both timers.
 */
using UnityEngine;

public class MageKnightControl : KnightControl {

	[SerializeField]
	private GameObject laser;
	[SerializeField]
	private GameObject laserRing;
	[SerializeField]
	private GameObject laserColl;
	private const float ATTACK_WAIT_TIME = 8.0f;
	private const float ATTACK_TIME = 3.5f;
	private bool sePlayFlg;
	private bool initedFlg;
	private float attackWaitTime = ATTACK_WAIT_TIME;
	private float attackTime = ATTACK_TIME;

	private void Start() {
		// The laser parts start hidden until the first cycle's wait reaches zero.
		LaserActiveSwitch(false);
	}

	void Update() {
		if (!IsFindObj()) {
			return;
		}
		if (!initedFlg) {
			initedFlg = true;
			Init(Value.MAGE_KNIGHT);
		}
		LevelUp();
		CalculationPower();
		if (0.0f < attackWaitTime) {
			attackWaitTime -= Time.deltaTime;
		}
		if (attackWaitTime <= 2.0f) {
			laserRing.SetActive(true);
			AttackAnimSwitch(true);
		}
		if (attackWaitTime <= 0.0f) {
			if (0.0f < attackTime) {
				attackTime -= Time.deltaTime;
				LaserActiveSwitch(true);
				// The sound plays only on the first frame of each firing; the reset branch below
				// clears sePlayFlg so the next cycle plays it again.
				FireLaserSePlay();
			} else {
				sePlayFlg = false;
				LaserActiveSwitch(false);
				AttackAnimSwitch(false);
				attackWaitTime = ATTACK_WAIT_TIME;
				attackTime = ATTACK_TIME;
			}
		}
		levelCanvas.transform.rotation = Camera.main.transform.rotation;
	}

	/***
	* オブジェクトの取得フラグ check
	*/
	protected override bool IsFindObj() {
		if (statusCont == null || seCont == null) {
			seCont = GameObject.Find(Name.SE_CONT);
			statusCont = GameObject.Find(Name.STATUS_CONT);
			return false;
		}
		return true;
	}

	public void Hit() {
	}

	/***
	* レーザー攻撃の表示切り替え
	*/
	private void LaserActiveSwitch(bool activeFlg) {
		laser.SetActive(activeFlg);
		laserRing.SetActive(activeFlg);
		laserColl.SetActive(activeFlg);
	}

	/***
	* レーザー効果音再生
	*/
	private void FireLaserSePlay() {
		if (!sePlayFlg) {
			seCont.GetComponent<SeControl>().FireLaserSePlay();
		}
		sePlayFlg = true;
	}
}
