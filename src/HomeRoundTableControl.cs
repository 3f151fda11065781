using UnityEngine;
/// <summary>
/// HOME 回転台のコントロール
/// </summary>
public class HomeRoundTableControl : MonoBehaviour {

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {
		// The rotation is scaled by frame time, so HOME_TABLE_SPEED is in degrees per second
		// around the Y axis and does not depend on frame rate.
		transform.Rotate (new Vector3 (0, Value.HOME_TABLE_SPEED, 0) * Time.deltaTime);
	}
}
