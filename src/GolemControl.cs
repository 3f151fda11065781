/*
 * A plain enemy whose only logic sets its HP, speed and reward in Awake. Each value multiplies a
 * golem constant by the regular enemy level or by a multiplier from the enemy status object.
 */
using UnityEngine;
/// <summary>
/// ゴーレムのコントロール
/// </summary>
public class GolemControl : EnemyCharaControl {
	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 開始時の処理
	/// </summary>
	void Awake () {
		// 敵ステータスコントロールオブジェクトを取得
		enemyStatusCont = GameObject.Find (Name.ENEMY_STATUS_CONT);
		// 各値を取得
		EnemyStatusControl enemyStatusControl = enemyStatusCont.GetComponent<EnemyStatusControl>();
		enemyCharaLevel = enemyStatusControl.GetEnemyCharaLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = enemyCharaLevel * EnemyLevel.GOLEM_HP;
		// Speed depends on the speed multiplier only, not on the enemy level.
		speed = speedMagnification * EnemyLevel.GOLEM_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.GOLEM_MONEY;
	}
}
