/*
 * A plain enemy that fills in its HP, speed and reward once in Awake. Each value is a skeleton
 * constant scaled by the regular enemy level or by a multiplier read from the enemy status object.
 */
using UnityEngine;
/// <summary>
/// スケルトンのコントロール
/// </summary>
public class SkeletonControl : EnemyCharaControl {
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
		enemyCharaLevel = enemyStatusControl.GetEnemyCharaLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = enemyCharaLevel * EnemyLevel.SKELETON_HP;
		speed = speedMagnification * EnemyLevel.SKELETON_SPEED;
		// The reward scales with the money multiplier, not the level.
		enemyMoney = moneyMagnification * EnemyLevel.SKELETON_MONEY;
	}
}
