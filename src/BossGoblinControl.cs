using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// ボスゴブリンのコントロール
/// </summary>
public class BossGoblinControl : EnemyCharaControl {
	/// <summary>
	/// 敵キャラグループ配列
	/// </summary>
	[SerializeField]
	GameObject[] enemyGroupArray;
	/// <summary>
	/// 棍棒
	/// </summary>
	[SerializeField]
	GameObject club;
	/// <summary>
	/// 下がる時のスピード
	/// </summary>
	const float BACK_SPEED = 8.0f;
	/// <summary>
	/// 呼ぶ時間
	/// </summary>
	const float CALL_TIME = 2.0f;
	/// <summary>
	/// 攻撃する位置
	/// </summary>
	const float ATTACK_POS = 5;
	/// <summary>
	/// 呼ぶ待ち時間最小
	/// </summary>
	const float CALL_WAIT_TIME_MIN = 10;
	/// <summary>
	/// 呼ぶ待ち時間最大
	/// </summary>
	const float CALL_WAIT_TIME_MAX = 15;
	/// <summary>
	/// 呼ぶフラグ
	/// </summary>
    const string CALL_FLG = "callFlg";
	/// <summary>
	/// ダメージフラグ
	/// </summary>
	const string DAMAGE_FLG = "damageFlg";
	/// <summary>
	/// 攻撃フラグ
	/// </summary>
	const string ATTACK_FLG = "attackFlg";
	/// <summary>
	/// ダメージを受けたHP
	/// </summary>
	float damageHpNum;
	/// <summary>
	/// 呼ぶ待ち時間
	/// </summary>
	float callWaitTime;
	/// <summary>
	/// 呼んだフラグ
	/// </summary>
	bool calledFlg = false;
	/// <summary>
	/// 下がるフラグ
	/// </summary>
	bool backMoveFlg = false;
	/// <summary>
	/// 呼ぶ時間
	/// </summary>
	float callTime = CALL_TIME;
	/// <summary>
	/// 移動フラグ
	/// </summary>
	bool moveFlg = true;

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 初期化
	/// </summary>
	void Awake () {
		// 敵ステータスコントロールオブジェクトを取得
		enemyStatusCont = GameObject.Find (Name.ENEMY_STATUS_CONT);
		// 各値を取得
		EnemyStatusControl enemyStatusControl = enemyStatusCont.GetComponent<EnemyStatusControl>();
		// Boss stats scale with the boss level, not the regular enemy level; speed and reward use
		// the shared magnifications.
		bossEnemyLevel = enemyStatusControl.GetBossEnemyLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = bossEnemyLevel * EnemyLevel.BOSS_GOBLIN_HP;
		// For example, a speed magnification of 1.5 with a base speed of 4 gives a speed of 6
		// units per second.
		speed = speedMagnification * EnemyLevel.BOSS_GOBLIN_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.BOSS_GOBLIN_MONEY;

		// 初期化
		damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_GOBLIN_DAMAGE;
		// ボスをセットする
		SetBoss ();
		// 呼ぶ待ち時間を取得
		callWaitTime = GetCallWaitTime ();
	}
	
	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {

		// 取得できているか
		if (!IsFindObj ()) {
			// Skipped frames leave the boss and its HP bar untouched.
			return;
		}

		// 初期化
		if (!initedFlg) {
			// Init runs on the first frame that finds the control objects, not in Awake.
			Init ();
		}

		// HPが 0以上の場合
		if (0 < hp) {
			// moveFlg is cleared on entering attack range or after a knockback, and is set again
			// only by hitting the entrance, so summoning pauses meanwhile.
			if (moveFlg) {
				// The cycle walks for 10 to 15 seconds, then stands and calls for CALL_TIME
				// seconds, then spawns one random group and restarts.
				if (0 < callWaitTime) {
					// 呼ぶ待ち時間をカウントする
					callWaitTime -= Time.deltaTime;
					// 前方に移動
					transform.position += transform.forward * speed * Time.deltaTime;
					// 呼ぶアニメーションを切る
					CallAnimSwitch (false);
				}else if(0 < callTime){
					// 呼ぶ時間をカウントする
					callTime -= Time.deltaTime;
					// 呼ぶアニメーションをON
					CallAnimSwitch (true);
					// SEを鳴らす
					if (!calledFlg) {
						// calledFlg keeps the whistle to a single play per call phase rather than
						// one per frame.
						calledFlg = true;
						seCont.GetComponent<SeControl> ().WhistleSePlay ();
					}
				} else {
					// フラグを初期化する
					calledFlg = false;
					// 呼ぶ待ち時間を取得
					callWaitTime = GetCallWaitTime ();
					// 呼ぶ時間を初期化する
					callTime = CALL_TIME;
					// 敵キャラをインスタンス化
					Instantiate (enemyGroupArray [UnityEngine.Random.Range (0, enemyGroupArray.Length)]);
				}
			}

			// 戻るフラグがTRUEか 攻撃中ではない
			if (backMoveFlg && !IsAttack()) {
				// 後方に移動
				transform.position -= transform.forward * BACK_SPEED * Time.deltaTime;
			}

			// Once in range, the club collider is switched on and left on; nothing here switches
			// it off again.
			if (IsAttack()) {
				// 動きを止める
				moveFlg = false;
				// 棍棒の当たり判定をON
				club.GetComponent<BoxCollider> ().enabled = true;
				// 攻撃アニメーションをON
				AttackAnimSwitch (true);
			}

			// 規定値分ダメージを受けた場合のフラグ処理
			if (damageHpNum <= 0) {
				// ダメージを受けたHPを初期化する
				damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_GOBLIN_DAMAGE;
				// 動きを止める
				moveFlg = false;
				// 戻るフラグをONにする
				backMoveFlg = true;
				// 虫ゴロゴロの際のダメージを受けた時のアニメーションをON
				DamageAnimSwitch (true);
				// ダメージを受けた際の戻るSEを設定する
				BackSePlay();
			}
		}
		// HPが 0の場合
		else {
			// 倒された時のSEを鳴らす
			DiedSePlay();
			// 倒された時の処理
			DiedAction();
		}

		// HPの値を変更する
		hpSlider.GetComponent<Slider>().value = hp;
		// カメラの進む方向と、HPSliderの前方向が同じになるように変更
		hpSlider.transform.rotation = Camera.main.transform.rotation;
	}

	/// <summary>
	/// 攻撃アニメーションから呼ばれる処理(処理なし)
	/// </summary>
	public void Hit() {
	}

	/// <summary>
	/// 当たり判定を検知した時の処理
	/// </summary>
	/// <param name="coll">Coll.</param>
	override protected void OnTriggerEnter(Collider coll) {
		// Hits are ignored until the entrance stake sets damageFlg, so the boss cannot be hurt
		// before reaching the entrance.
		GameObject trigerObj = coll.gameObject;
		string tag = trigerObj.tag;

		// 入口の杭とぶつかった場合
		if(tag.Equals(Tag.ENTRANCE_TAG)){
			// Touching the entrance also ends a knockback: the retreat stops and forward walking
			// and summoning resume.
			damageFlg = true;
			moveFlg = true;
			backMoveFlg = false;
			// 虫ゴロゴロのアニメーションをOFF
			DamageAnimSwitch(false);
		}

		// フラグがまだオンでない場合は、下の処理を行わない
		if(!damageFlg){
			// Hits are ignored until damageFlg has been set.
			return;
		}

		// 虫の矢、剣先とぶつかった場合
		if(tag.Equals(Tag.ARROW_TAG) || tag.Equals(Tag.SWORD_TAG)){
			// 虫の矢、剣先の攻撃力を取得
			float power = GetPower(trigerObj);
			// 自分の体力を減らす
			DamageAction (power);
			// ダメージを受けた時のSEを鳴らす
			DamageSePlay ();
			// 虫の矢、剣先の装備者を取得
			knight = trigerObj.GetComponent<WeaponControl>().GetKnight();
		}
	}

	/// <summary>
	/// ダメージを受けた場合の処理
	/// </summary>
	/// <param name="power">Power.</param>
	override protected void DamageAction(float power) {
		// damageHpNum counts down separately from hp; each time it reaches zero the boss is
		// knocked back and the counter refills.
		if(damageFlg){
			// 虫の矢、剣先の攻撃力+装備者の攻撃力を算出しHPから引く
			hp -= power;
			// カウントダウン
			damageHpNum -= power;
		}
	}

	/// <summary>
	/// 攻撃中か
	/// </summary>
	/// <returns><c>true</c>, 攻撃中, <c>false</c> 攻撃していない.</returns>
	bool IsAttack(){
		// 自分の位置のZ軸を取得
		float myPos = transform.position.z;
		// 敵の位置のZ軸を取得
		float differencePos = Mathf.Abs(myPos - targetPos.z);
		// 自分の位置とプレイヤーのZ軸の差が規定値以下の場合
		if (differencePos <= ATTACK_POS) {
			// Only the Z distance is compared, so the boss counts as in range at any X offset.
			return true;
		}

		// Out of range on Z.
		return false;
	}
	
	/// <summary>
	/// 呼ぶ待ち時間を取得
	/// </summary>
	/// <returns>呼ぶ待ち時間.</returns>
	float GetCallWaitTime() {
		// Random.Range with float arguments can return either bound, so the wait lies from 10 to
		// 15 seconds inclusive.
		return UnityEngine.Random.Range (CALL_WAIT_TIME_MIN, CALL_WAIT_TIME_MAX);
	}

	//======================================================
	//	アニメーション処理
	//======================================================
    /// <summary>
    /// 呼ぶアニメーションON/OFFフラグ
    /// </summary>
    /// <param name="callFlg">呼ぶアニメーションON/OFFフラグ</param>
    void CallAnimSwitch(bool callFlg) {
        // These parameter names must match the bool parameters defined in the Animator controller.
        GetComponent<Animator>().SetBool(CALL_FLG, callFlg);
    }

	/// <summary>
	/// ダメージを受けたアニメーションON/OFFフラグ
	/// </summary>
	/// <param name="damageFlg">ダメージを受けたアニメーションON/OFFフラグ</param>
	void DamageAnimSwitch(bool damageFlg) {
		// Must match the Animator's damage parameter.
		GetComponent<Animator>().SetBool(DAMAGE_FLG, damageFlg);
	}

	/// <summary>
	/// 攻撃アニメーションON
	/// </summary>
	/// <param name="attackFlg">攻撃アニメーションON</param>
	void AttackAnimSwitch(bool attackFlg) {
		// Must match the Animator's attack parameter.
		GetComponent<Animator>().SetBool(ATTACK_FLG, attackFlg);
	}
}
