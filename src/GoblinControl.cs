using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ゴブリンのコントロール
/// </summary>
public class GoblinControl : EnemyCharaControl {
	/// <summary>
	/// ボスのゴブリン存在フラグ
	/// </summary>
	private bool bossGoblinExistFlg = false;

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
		// Regular enemies use the enemy level for HP; speed and reward use the shared
		// magnifications.
		enemyCharaLevel = enemyStatusControl.GetEnemyCharaLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = enemyCharaLevel * EnemyLevel.GOBLIN_HP;
		speed = speedMagnification * EnemyLevel.GOBLIN_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.GOBLIN_MONEY;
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

		// ボスのゴブリンが存在するか
		if (!bossGoblinExistFlg && IsExistBossGoblin ()) {
			// The flag latches once a boss goblin has been seen, so goblins in stages without a
			// boss are never removed by the check below.
			bossGoblinExistFlg = true;
		}

		// HPが 0以上の場合
		if (0 < hp) {
			// 目的の方向に回転する
			LookTarget ();
			// 回転方向に移動する
			transform.position += transform.forward * speed * Time.deltaTime;
		}

		// HPが 0の場合、もしくは、ボスのゴブリンが存在するようになり、ボスのゴブリンが存在しなくなった場合
		if (hp <= 0 || (bossGoblinExistFlg && !IsExistBossGoblin())) {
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
	/// ボスのゴブリンが存在するか
	/// </summary>
	/// <returns><c>true</c>, ボスのゴブリンが存在する, <c>false</c> ボスのゴブリンが存在しない.</returns>
	bool IsExistBossGoblin() {
		// ボスのゴブリンのオブジェクトを探す
		if (GameObject.Find (Name.BOSS_GOBLIN + Name.CLONE) != null) {
			// Matched by the instantiated name, so a boss placed in the scene without the clone
			// suffix is not found.
			return true;
		}
		// No boss goblin found.
		return false;
	}
}
