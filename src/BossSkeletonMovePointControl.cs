using UnityEngine;

/// <summary>
/// ボススケルトン移動コントロール
/// </summary>
public class BossSkeletonMovePointControl : MovePointControl {
	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 開始時の処理
	/// </summary>
	void Start () {
		// This lookup runs only in Start, so the boss skeleton must already exist when this object
		// starts, or enemyChara stays null.
		enemyChara = GameObject.Find (Name.BOSS_SKELETON + Name.CLONE);
	}
}
