using UnityEngine;
/// <summary>
/// エフェクトのコントロール
/// </summary>
public class EffectControl : MonoBehaviour {

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 更新時の処理
	/// </summary>
	void Update () {
		// パーティクルが停止したら削除する
		if (GetComponent<ParticleSystem>().isStopped) {
			// The object is removed on the first frame the particle system reports stopped, so a
			// looping system is never removed by this check.
			Destroy (this.gameObject);
		}
	}
}
