using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// ボスゴーレムのコントロール
/// </summary>
public class BossGolemControl : EnemyCharaControl {
	/// <summary>
	/// 攻撃の当たり判定
	/// </summary>
	[SerializeField]
	GameObject attackCollider;
	/// <summary>
	/// ≡ジャンプの煙エフェクト
	/// </summary>
	[SerializeField]
	GameObject jumpSmokeEffect;
	/// <summary>
	/// ≡着地のエフェクト
	/// </summary>
	[SerializeField]
	GameObject landingEffect;
	/// <summary>
	/// 上岩グループ配列
	/// </summary>
	[SerializeField]
	GameObject[] stoneGroupTopArray;
	/// <summary>
	/// 下岩グループ配列
	/// </summary>
	[SerializeField]
	GameObject[] stoneGroupButtomArray;
	/// <summary>
	/// 攻撃位置
	/// </summary>
	const float ATTACK_POS = 2;
	/// <summary>
	/// ジャンプフラグ
	/// </summary>
	const string JUMP_FLG = "jumpFlg";
	/// <summary>
	/// 着地フラグ
	/// </summary>
	const string LANDING_FLG = "landingFlg";
	/// <summary>
	/// 待機フラグ
	/// </summary>
	const string IDLE_FLG = "idleFlg";
	/// <summary>
	/// 歩くフラグ
	/// </summary>
	const string WALK_FLG = "walkFlg";
	/// <summary>
	/// 攻撃フラグ
	/// </summary>
	const string ATTACK_FLG = "attackFlg";
	/// <summary>
	/// 上がるスピード
	/// </summary>
	const float UP_SPEED = 20f;
	/// <summary>
	/// 降りるスピード
	/// </summary>
	const float DOWN_SPEED = 25f;
	/// <summary>
	/// 上がりの最大値
	/// </summary>
	const float UP_MAX = 40;
	/// <summary>
	/// 上に行った場合の着陸位置(Z)
	/// </summary>
	const float TOP_LANDING_POS = 15f;
	/// <summary>
	/// 下に行った場合の着陸位置(Z)
	/// </summary>
	const float BOTTOM_LANDING_POS = -15f;
	/// <summary>
	/// 待ち時間
	/// </summary>
	const float WAIT_TIME = 5f;
	/// <summary>
	/// 着地フラグ
	/// </summary>
	bool landingFlg = false;
	/// <summary>
	/// トップとボタン位置入れ替わりフラグ
	/// </summary>
	bool topButtomSwitchedFlg = false;
	/// <summary>
	/// 岩のインスタンス済みフラグ
	/// </summary>
	bool stoneInsedFlg = false;
	/// <summary>
	/// ジャンプ時の煙のインスタンス化フラグ
	/// </summary>
	bool jumpSmokeInsedFlg = false;
	/// <summary>
	/// 待ち時間
	/// </summary>
	float waitTime = WAIT_TIME;
	/// <summary>
	/// ジャンプのフラグ
	/// </summary>
	bool jumpFlg = true;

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
		// Boss stats scale with the boss level.
		bossEnemyLevel = enemyStatusControl.GetBossEnemyLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = bossEnemyLevel * EnemyLevel.BOSS_GOLEM_HP;
		// Speed and reward use the shared magnifications.
		speed = speedMagnification * EnemyLevel.BOSS_GOLEM_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.BOSS_GOLEM_MONEY;

		// ボスをセットする
		SetBoss ();

		// 攻撃の当たり判定をOFFにする
		attackCollider.GetComponent<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {

		// 取得できているか
		if (!IsFindObj ()) {
			// Skip until the control objects are found.
			return;
		}

		// 初期化
		if (!initedFlg) {
			// Initialize once the control objects exist.
			Init ();
		}

		// HPが 0以上の場合
		if (0 < hp) {
			// 近い岩を取得する
			GameObject stone = GetNearStone();

			// 近い岩がない場合
			if (stone == null) {
				// 攻撃アニメーションをOFF
				AttackAnimSwitch (false);
				// 歩くアニメーションをOFF
				WalkAnimSwitch (false);
			}

			// 岩がなく、ジャンプフラグがON かつ、着地フラグがOFF
			if (stone == null && jumpFlg && !landingFlg) {
				// 待機中アニメーションをOFF
				IdleAnimSwitch (false);
				// ジャンプのアニメーションをON
				JumpAnimSwitch (true);
				// ジャンプの時の煙をインスタンス化
				if (!jumpSmokeInsedFlg) {
					// Set before spawning, so the smoke and sound happen once per jump.
					jumpSmokeInsedFlg = true;
					// ジャンプ時の煙をインスタンス化する
					JumpSmokeEffectIns ();
					// ジャンプを飛ぶSEを鳴らす
					seCont.GetComponent<SeControl>().JumpSePlay();
				}
				// 自分の位置を取得
				Vector3 myPos = transform.position;
				// 上がり最大値より位置が小さい場合
				if (myPos.y < UP_MAX) {
					// 上昇させる
					myPos.y += UP_SPEED * Time.deltaTime;
					// 設定
					transform.position = myPos;
				} else {
					// ジャンプフラグをオフ
					jumpFlg = false;
					// 着地フラグをON
					landingFlg = true;
					// トップとボタン位置入れ替わりフラグをOFFにする
					topButtomSwitchedFlg = false;
				}
			}

			// 着地フラグがON
			if (landingFlg) {
				// ダメージを受けるフラグをON
				damageFlg = true;
				// 着地アニメーションをON
				LandingAnimSwitch (true);
				// ジャンプアニメーションをOFF
				JumpAnimSwitch (false);
				// 自分の位置を取得
				Vector3 myPos = transform.position;
				// 初回のみにする
				if (!topButtomSwitchedFlg) {
					// トップとボタン位置入れ替わりフラグをONにする
					topButtomSwitchedFlg = true;
					// トップかボタンか判別し着地位置を設定する
					if (0 <= myPos.z) {
						// X is reset and Z flips to the far side, so each jump lands on the
						// opposite half of the field.
						myPos.x = 0;
						// Landing Z when the golem starts from the top half.
						myPos.z = BOTTOM_LANDING_POS;
					} else {
						// Otherwise it lands in the top half.
						myPos.x = 0;
						// Landing Z when the golem starts from the bottom half.
						myPos.z = TOP_LANDING_POS;
					}
				}
				// 0より大きい場合
				if (0 < myPos.y) {
					// 下降させる
					myPos.y -= DOWN_SPEED * Time.deltaTime;
				} else {
					// 着地フラグをOFF
					landingFlg = false;
					// ジャンプ時の煙のインスタンス化フラグを初期化する
					jumpSmokeInsedFlg = false;
					// 待ち時間を初期化する
					waitTime = WAIT_TIME;
					// Y軸を0にする
					myPos.y = 0;
					// ターゲットの方向に視線を向ける
					LookTarget ();
					// 初回のみ
					if (!stoneInsedFlg) {
						// フラグをON
						stoneInsedFlg = true;

						// 岩をインスタンス化
						StoneIns ();
						// 着地の時のエフェクトをインスタンス化する
						LandingEffectIns ();
						// 着地を飛ぶSEを鳴らす
						seCont.GetComponent<SeControl>().LandingSePlay();

					}
				}
				// 位置を再設定する
				transform.position = myPos;
			}

			// 岩がある場合
			if (stone != null) {
				// ジャンプ処理に入るフラグをON
				jumpFlg = true;
				// 岩のインスタンス化フラグをOFFにする
				stoneInsedFlg = false;

				// 岩のY軸が0以下(地面にある場合)
				if (stone.transform.position.y <= 0) {
					// 待機アニメーションをON
					IdleAnimSwitch (true);
					// 着地アニメーションをOFF
					LandingAnimSwitch (false);

					// 待ち時間がある場合
					if (0 < waitTime) {
						// 待ち時間のカウントをはじめる
						waitTime -= Time.deltaTime;
					} else {
						// 岩の方向に回転
						LookStone (stone);
						// 攻撃していない場合
						if (!IsAttack (stone)) {
							// 前方に移動
							transform.position += transform.forward * speed * Time.deltaTime;

							// 歩くアニメーションをON
							WalkAnimSwitch (true);
							// 攻撃アニメーションをOFF
							AttackAnimSwitch(false);
						} else {
							// 攻撃の当たり判定をON
							attackCollider.GetComponent<BoxCollider> ().enabled = true;
							// 攻撃アニメーションをON
							AttackAnimSwitch(true);
						}
					}
				}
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
	/// 当たり判定を検知した時の処理
	/// </summary>
	/// <param name="coll">Coll.</param>
	override protected void OnTriggerEnter(Collider coll) {
		// The golem also becomes damageable while landing, not only after touching the entrance.
		GameObject trigerObj = coll.gameObject;
		string tag = trigerObj.tag;

		// 入口の杭とぶつかった場合
		if(tag.Equals(Tag.ENTRANCE_TAG)){
			// ダメージを受ける
			damageFlg = true;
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
	/// 最も近い岩を取得する
	/// </summary>
	/// <returns>最も近い岩</returns>
	GameObject GetNearStone() {
		// 目的との距離を入れる変数
		float distance = 0;
		// 最も近い距離の変数
		float nearestDistance = 0;
		// 最も近い岩石の変数
		GameObject nearestStone = null;

		// 岩を取得する
		foreach (GameObject stone in GameObject.FindGameObjectsWithTag(Tag.STONE_TAG)) {
			// 距離を求める
			distance = Vector3.Distance(stone.transform.position, this.transform.position);

			// 今までの距離より近い、もしくは、初期状態の場合
			if (nearestDistance == 0 || nearestDistance > distance) {
				// 岩が移動中ではない場合
				if (!stone.GetComponent<StoneControl>().IsStoneMoveFlg()) {
					// 一時保存
					nearestDistance = distance;
					// A stone that is still moving is never chosen, so the golem waits for stones
					// to settle; a distance of exactly zero is treated as "none yet".
					nearestStone = stone;
				}
			}
		}
		return nearestStone;
	}

	/// <summary>
	/// 岩をインスタンス化
	/// </summary>
	void StoneIns() {
		// 自分の位置を取得
		Vector3 myPos = transform.position;
		// トップかボタンか
		if (0 <= myPos.z) {
			// ランダムに岩グループを1体選択し、インスタンス化する
			// Range with int arguments excludes the upper bound, so the index stays valid; an
			// empty array would throw.
			int randmNum = UnityEngine.Random.Range (0, stoneGroupTopArray.Length);
			Instantiate (stoneGroupTopArray[randmNum]);
		} else {
			// ランダムに岩グループを1体選択し、インスタンス化する
			// The same index rule applies to the bottom array.
			int randmNum = UnityEngine.Random.Range (0, stoneGroupButtomArray.Length);
			Instantiate (stoneGroupButtomArray[randmNum]);
		}
	}

	/// <summary>
	/// 上昇後の位置を求める(位置は設定しない)
	/// </summary>
	void PosUp() {
		// 自分の位置を取得
		Vector3 myPos = transform.position;
		// 上がり最大値より位置が小さい場合
		if (myPos.y < UP_MAX) {
			// This changes only a local copy, so the object does not actually move.
			myPos.y += UP_SPEED * Time.deltaTime;
		}
	}

	/// <summary>
	/// ≡ジャンプ時の煙をインスタンス化する
	/// </summary>
	void JumpSmokeEffectIns() {
		// インスタンス化
		GameObject jumpSmokeEffectIns = Instantiate(jumpSmokeEffect);
		// ゴーレムの真下に出すようにする
		Vector3 pos = transform.position;
		// Y is set to zero so the effect appears on the ground beneath the golem.
		pos.y = 0;
		jumpSmokeEffectIns.transform.position = pos;
	}

	/// <summary>
	/// ≡着地の時のエフェクトをインスタンス化する
	/// </summary>
	void LandingEffectIns() {
		// インスタンス化
		GameObject landingEffectIns = Instantiate(landingEffect);
		// ゴーレムの真下に出すようにする
		Vector3 pos = transform.position;
		// The landing effect is placed on the ground in the same way.
		pos.y = 0;
		landingEffectIns.transform.position = pos;
	}

	/// <summary>
	/// 体の位置を設定する
	/// </summary>
	/// <param name="stone">岩.</param>
	protected void LookStone(GameObject stone) {
		// 自分の位置
		Vector3 myPos = transform.position;

		// 岩の位置
		Vector3 targetPos = stone.transform.position;

		// 自分から見て目的方向の 回転 を求める *Slerpにするとなめらかに回転
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation((targetPos - myPos).normalized), 10);
	}

	/// <summary>
	/// 攻撃中か
	/// </summary>
	/// <returns><c>true</c>, 攻撃中, <c>false</c> 攻撃していない.</returns>
	/// <param name="stone">Stone.</param>
	bool IsAttack(GameObject stone){
		// 自分の位置のZ軸を取得
		float myPosZ = transform.position.z;
		// 岩の位置のZ軸を取得
		float stonePosZ = stone.transform.position.z;
		// ゴーレムと岩のZ軸の差
		float differencePosZ = Mathf.Abs(myPosZ - stonePosZ);

		// 自分の位置のX軸を取得
		float myPosX = transform.position.x;
		// 岩の位置のX軸を取得
		float stonePosX = stone.transform.position.x;
		// ゴーレムと岩のX軸の差
		float differencePosX = Mathf.Abs(myPosX - stonePosX);

		// 自分の位置と岩のZ軸、X軸の差が規定値以下の場合
		if (differencePosZ <= ATTACK_POS && differencePosX <= ATTACK_POS) {
			// In range only when the golem is within 2 units of the stone on both X and Z.
			return true;
		}

		// Out of range on at least one axis.
		return false;
	}

	//======================================================
	//	アニメーション処理
	//======================================================
	/// <summary>
	/// ジャンプアニメーションON/OFF
	/// </summary>
	/// <param name="jumpFlg">ジャンプアニメーションON/OFF</param>
	void JumpAnimSwitch(bool jumpFlg) {
		// Must match the Animator's jump parameter.
		GetComponent<Animator>().SetBool(JUMP_FLG, jumpFlg);
	}

	/// <summary>
	/// 着地アニメーションON/OFF
	/// </summary>
	/// <param name="landingFlg">着地アニメーションON/OFF</param>
	void LandingAnimSwitch(bool landingFlg) {
		// Must match the Animator's landing parameter.
		GetComponent<Animator>().SetBool(LANDING_FLG, landingFlg);
	}

	/// <summary>
	/// 待機アニメーションON/OFF
	/// </summary>
	/// <param name="idleFlg">待機アニメーションON/OFF</param>
	void IdleAnimSwitch(bool idleFlg) {
		// Must match the Animator's idle parameter.
		GetComponent<Animator>().SetBool(IDLE_FLG, idleFlg);
	}

	/// <summary>
	/// 歩くアニメーションON/OFF
	/// </summary>
	/// <param name="walkFlg">歩くアニメーションON/OFF</param>
	void WalkAnimSwitch(bool walkFlg) {
		// Must match the Animator's walk parameter.
		GetComponent<Animator>().SetBool(WALK_FLG, walkFlg);
	}

	/// <summary>
	/// 攻撃アニメーションON/OFF
	/// </summary>
	/// <param name="attackFlg">攻撃アニメーションON/OFF</param>
	void AttackAnimSwitch(bool attackFlg) {
		// Must match the Animator's attack parameter.
		GetComponent<Animator>().SetBool(ATTACK_FLG, attackFlg);
	}
}
