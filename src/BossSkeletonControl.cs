using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
/// <summary>
/// ボススケルトンのコントロール
/// </summary>
public class BossSkeletonControl : EnemyCharaControl {
	/// <summary>
	/// 剣
	/// </summary>
	[SerializeField]
	private GameObject sword;
	/// <summary>
	/// 盾
	/// </summary>
	[SerializeField]
	private GameObject shield;
	/// <summary>
	/// 背中の盾
	/// </summary>
	[SerializeField]
	private GameObject backShield;
	/// <summary>
	/// 子キャラグループ配列
	/// </summary>
	[SerializeField]
	private GameObject[] childGroupArray;
	/// <summary>
	/// 攻撃フラグ
	/// </summary>
	const string ATTACK_FLG = "attackFlg";
	/// <summary>
	/// 盾して走るフラグ
	/// </summary>
    const string SHIELD_RUN_FLG = "shieldRunFlg";
	/// <summary>
	/// ダメージフラグ
	/// </summary>
	const string DAMAGE_FLG = "damageFlg";
	/// <summary>
	/// 戻るスピード
    /// </summary>
	const float BACK_SPEED = 10.0f;
	/// <summary>
	/// ダメージを受けた時に戻る最大値
	/// </summary>
	const float BACK_MOVE_MAX = 31f;
	/// <summary>
	/// 攻撃位置
	/// </summary>
	const float ATTACK_POS = 5;
	/// <summary>
	/// ダメージを受けたHP
	/// </summary>
	float damageHpNum;
	/// <summary>
	/// ダメージを受けた移動地点
	/// </summary>
	float damageMoveNum;
	/// <summary>
	/// 戻るフラグ
	/// </summary>
	bool backMoveFlg = false;
	/// <summary>
	/// 防御フラグ
	/// </summary>
	bool shieldFlg = false;
	/// <summary>
	/// 移動地点リスト
	/// </summary>
	List<GameObject> movePointList = new List<GameObject>();

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {
		// 敵ステータスコントロールオブジェクトを取得
		enemyStatusCont = GameObject.Find (Name.ENEMY_STATUS_CONT);
		// 各値を取得
		EnemyStatusControl enemyStatusControl = enemyStatusCont.GetComponent<EnemyStatusControl>();
		// These values are read in Start rather than Awake, so hp is not set until Start has run.
		bossEnemyLevel = enemyStatusControl.GetBossEnemyLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = bossEnemyLevel * EnemyLevel.BOSS_SKELETON_HP;
		speed = speedMagnification * EnemyLevel.BOSS_SKELETON_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.BOSS_SKELETON_MONEY;

		// 初期化
		damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_SKELETON_DAMAGE;
		// ボスをセットする
		SetBoss ();

		// 移動地点を全て取得
		foreach (GameObject movePointObj in GameObject.FindGameObjectsWithTag(Tag.MOVE_POINT_TAG)) {
			// The list is built once; move points created later are never used for relocation.
			movePointList.Add (movePointObj);
		}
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
			// 防御フラグがONか
			if (shieldFlg) {
				// 盾を表示する
				shield.SetActive (true);
				// 背中の盾を非表示にする
				backShield.SetActive (false);
				// 盾を構えて走るアニメーションをON
				ShieldRunAnimSwitch(true);
			} else {
				// 盾を非表示にする
				shield.SetActive (false);
				// 背中の盾を表示する
				backShield.SetActive (true);
				// 盾を構えて走るアニメーションをOFF
				ShieldRunAnimSwitch(false);
			}

			// 目的の方向に回転する
			LookTarget ();

			// 戻るフラグがFALSEか 攻撃中ではない
			if (!backMoveFlg && !IsAttack()) {
				// 回転方向に移動する
				transform.position += transform.forward * speed * Time.deltaTime;
			}

			// 戻るフラグがTRUEか 攻撃中ではない
			if (backMoveFlg && !IsAttack()) {
				// 後方に移動
				transform.position -= transform.forward * BACK_SPEED * Time.deltaTime;
				// ダメージを受けた時に移動した値を更新
				damageMoveNum += BACK_SPEED * Time.deltaTime;
				// ダメージを受けた時に移動した値が規定値より大きい場合
				if (BACK_MOVE_MAX <= damageMoveNum) {
					// 戻るフラグを初期化
					backMoveFlg = false;
					// ダメージを受けた時に移動した値を初期化
					damageMoveNum = 0;
					// 乱数でランダムに決める
					int randmNum = UnityEngine.Random.Range (0, movePointList.Count);
					// 移動地点に再設定する
					transform.position = movePointList [randmNum].transform.position;
					// 目的方向に設定する
					LookTarget ();
					// 子スケルトンをインスタンス化
					ChildSkeletonIns();
					// 盾が回復される確率
					randmNum = UnityEngine.Random.Range(0, 3);
					// A one-in-three chance, since Range(0, 3) returns 0, 1 or 2, that the shield
					// is raised after each relocation.
					if (randmNum == 0) {
						// Raise the shield.
						shieldFlg = true;
					} else {
						// Lower the shield.
						shieldFlg = false;
					}
					// 虫ゴロゴロのアニメーションをOFF
					DamageAnimSwitch(false);
				}
			}

			// 攻撃距離内に入った場合
			if (IsAttack()) {
				// 攻撃アニメーションをON
				AttackAnimSwitch(true);
			}

			// 規定値分ダメージを受けた場合のフラグ処理
			if (damageHpNum <= 0) {
				// ダメージを受けたHPを初期化する
				damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_SKELETON_DAMAGE;
				// 戻るフラグをONにする
				backMoveFlg = true;
				// 虫ゴロゴロの際のダメージを受けた時のアニメーションをON
				DamageAnimSwitch(true);
				// 倒された時を初期化する
				diedFlg = false;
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
	/// 攻撃アニメーション中に当たり判定をONにする
	/// </summary>
	public void Hit() {
		// 剣の当たり判定をONにする
		sword.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// 当たり判定を検知した時の処理
	/// </summary>
	/// <param name="coll">Coll.</param>
	override protected void OnTriggerEnter(Collider coll) {
		// As with the other bosses, hits count only after the entrance stake has set damageFlg.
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
	/// ダメージを受けた場合の処理
	/// </summary>
	/// <param name="power">Power.</param>
	override protected void DamageAction(float power) {
		// damageHpNum drives knockback; hp drives death.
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
			// Only the Z distance to the target is compared.
			return true;
		}

		// Out of range on Z.
		return false;
	}

	/// <summary>
	/// 子スケルトンをインスタンス化
	/// </summary>
	void ChildSkeletonIns() {
		// 子キャラグループをランダムに1体選択しインスタンス化する
		int randamNum = UnityEngine.Random.Range (0, childGroupArray.Length);
		// The spawned group is not positioned here; its placement comes from the prefab.
		Instantiate (childGroupArray [randamNum]);
	}
	//======================================================
	//	アニメーション処理
	//======================================================
	/// <summary>
	/// 攻撃アニメーションON/OFFフラグ
	/// </summary>
	/// <param name="attackFlg">攻撃アニメーションON/OFFフラグ</param>
    protected void AttackAnimSwitch(bool attackFlg) {
        // Must match the Animator's attack parameter.
        GetComponent<Animator>().SetBool(ATTACK_FLG, attackFlg);
    }

	/// <summary>
	/// ダメージを受けたアニメーションON/OFFフラグ
	/// </summary>
	/// <param name="damageFlg">ダメージを受けたアニメーションON/OFFフラグ</param>
	protected void DamageAnimSwitch(bool damageFlg) {
		// Must match the Animator's damage parameter.
		GetComponent<Animator>().SetBool(DAMAGE_FLG, damageFlg);
	}

	/// <summary>
	/// 盾を構えて走るアニメーションON/OFF
	/// </summary>
	/// <param name="shieldRunFlg">盾を構えて走るアニメーションON/OFF</param>
    protected void ShieldRunAnimSwitch(bool shieldRunFlg) {
        // Must match the Animator's shield-run parameter.
        GetComponent<Animator>().SetBool(SHIELD_RUN_FLG, shieldRunFlg);
    }
}
