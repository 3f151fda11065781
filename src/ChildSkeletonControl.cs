/*
 * A minor skeleton enemy that takes its stats from the enemy status object in Awake, then each
 * frame moves along its current facing without turning toward a target. It dies when its HP runs
 * out. It also dies if a boss skeleton object was seen in the scene and has since gone. Its Init
 * override also registers this object as a child with the main object group.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 子スケルトンコントロール
/// </summary>
public class ChildSkeletonControl : EnemyCharaControl{
	/// <summary>
	/// ボススケルトン存在フラグ
	/// </summary>
	private bool bossSkeletonExistFlg = false;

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
		// Stats come from the regular enemy level rather than the boss level. For example, HP is
		// the level times the child skeleton HP constant.
		enemyCharaLevel = enemyStatusControl.GetEnemyCharaLevel();
		speedMagnification = enemyStatusControl.GetSpeedMagnification();
		moneyMagnification = enemyStatusControl.GetMoneyMagnification();
		// 各値を設定
		hp = enemyCharaLevel * EnemyLevel.CHILD_SKELETON_HP;
		speed = speedMagnification * EnemyLevel.CHILD_SKELETON_SPEED;
		enemyMoney = moneyMagnification * EnemyLevel.CHILD_SKELETON_MONEY;
	}

	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {

		// 取得できているか
		if (!IsFindObj ()) {
			return;
		}
		
		// 初期化
		if (!initedFlg) {
			Init ();
		}
		
		// ボススケルトンが存在するか
		if (!bossSkeletonExistFlg && IsExistBossSkeleton()) {
			// This flag latches and is never cleared. A boss that is absent when the child spawns
			// does not kill the child, but a boss that is seen and later removed does.
			bossSkeletonExistFlg = true;
		}

		// HPが 0以上の場合
		if (0 < hp) {
			// 前方に前方に移動(目的方向に回転済み)
			transform.position += transform.forward * speed * Time.deltaTime;
		}

		// HPが 0の場合、もしくは、ボススケルトンが存在するようになり、ボススケルトンが存在しなくなった場合
		if (hp <= 0 || (bossSkeletonExistFlg && !IsExistBossSkeleton())) {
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
	/// 主のオブジェクトの要素数に追加する
	/// </summary>
	protected override void Init () {
		// 初期化済みフラグをONにする
		initedFlg = true;
		// HPスライダーの最大値に基本のHPの値を設定する
		hpSlider.GetComponent<Slider>().maxValue = hp;
		// カメラの進む方向と、HPSliderの前方向が同じになるように変更
		hpSlider.transform.rotation = Camera.main.transform.rotation;
		// 子を主のオブジェクトグループの管理に追加する
		mainObjGroup.GetComponent<MainObjControl>().SetChild(this.gameObject);
	}

	/// <summary>
	/// ボススケルトンが存在するか
	/// </summary>
	/// <returns><c>true</c>, ボススケルトンが存在する, <c>false</c> ボススケルトンが存在しない.</returns>
	bool IsExistBossSkeleton() {
		// ボススケルトンのオブジェクトを探す
		if (GameObject.Find (Name.BOSS_SKELETON + Name.CLONE) != null) {
			return true;
		}
		// Because the boss is looked up by its clone name on every call, the check runs each frame
		// in Update.
		return false;
	}
}
