using UnityEngine;
/// <summary>
/// ボスキャラ数をカウントするコントロール
/// </summary>
public class BossEnemyCountControl : MonoBehaviour {
	/// <summary>
	/// 敵グループ生成コントロールオブジェクト
	/// </summary>
	protected GameObject enemyGroupInsCont;
	/// <summary>
	/// MAINシーンゲームコントロールオブジェクト
	/// </summary>
	protected GameObject mainSceneGameCont;
	/// <summary>
	/// カウントフラグ
	/// </summary>
	private bool countFlg = false;

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {
		// コントロールオブジェクトが存在するか
		if (!IsFindObj ()) {
			// Lookups finish on a later frame than they start, so counting begins at the earliest
			// on the second frame.
			return;
		}

		// 残っている敵の数をカウントする
		GameObject[] countGos = GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG);
		// countFlg latches once any enemy has been seen, so an empty scene before the first spawn
		// does not end the stage.
		if (1 <= countGos.Length) {
			// After the latch, the first frame with zero tagged enemies shows the return-home
			// canvas once, then this counter destroys itself.
			countFlg = true;
		} else if (countFlg) {
			// 残っている数が0になった時に、HOME画面へ戻るキャンバスを表示する
			mainSceneGameCont.GetComponent<MainSceneGameControl> ().SetReHomeCanvasShowFlg (true);
			// 削除する
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// コントロールオブジェクトが存在するか
	/// 存在しない場合は、探して取得する
	/// </summary>
	/// <returns><c>true</c>, ゲームオブジェクトを取得した, <c>false</c> ゲームオブジェクトが見つからない.</returns>
	protected bool IsFindObj() {
		// コントロールオブジェクトがnullの場合は取得する
		if (enemyGroupInsCont == null || mainSceneGameCont == null) {
			// Both lookups are retried together, and this call returns false even when both
			// succeed, so callers skip the frame in which lookup happens.
			enemyGroupInsCont = GameObject.Find (Name.ENEMY_GROUP_INS_CONT);
			mainSceneGameCont = GameObject.Find (Name.MAIN_SCENE_GAME_CONT);
			// 取得できなかった場合、処理をしないようにFALSEを返す
			return false;
		}
		// Only reached once both references were found on an earlier call.
		return true;
	}
}
