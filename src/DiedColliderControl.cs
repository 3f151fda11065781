/*
 * Detects a fatal hit on the knight's collider and plays out the death. A trigger from an enemy,
 * enemy weapon or stone sets the died flag and plays the death sound once. From then on, Update
 * disables the box collider, holds the Animator's death bool on for about two seconds, then
 * destroys the knight object. Other scripts poll IsDiedFlg.
 */
using UnityEngine;

public class DiedColliderControl : MonoBehaviour {

	private GameObject seCont;
	private const string DIED_FLG = "diedFlg";
	private bool diedFlg;
	private bool diedSeFlg;
	private float diedWaitTime = 2.0f;
	[SerializeField]
	private GameObject knight;

	void Update() {
		if (!IsFindObj()) {
			return;
		}
		if (diedFlg) {
			DiedAction();
		}
	}

	/***
	* 衝突判定
	*/
	private void OnTriggerEnter(Collider coll) {
		string collTag = coll.gameObject.tag;
		if (collTag.Equals(Tag.ENEMY_TAG) || collTag.Equals(Tag.ENEMY_WAPON_TAG) || collTag.Equals(Tag.STONE_TAG)) {
			diedFlg = true;
			DiedSePlay();
		}
	}

	/***
	* オブジェクトの取得フラグ check
	*/
	private bool IsFindObj() {
		// Looked up again every frame rather than cached; Update does nothing while the sound
		// controller is absent.
		seCont = GameObject.Find(Name.SE_CONT);
		if (seCont == null) {
			return false;
		}
		return true;
	}

	/***
	* 死亡時の動作
	*/
	private void DiedAction() {
		GetComponent<BoxCollider>().enabled = false;
		if (0.0f < diedWaitTime) {
			diedWaitTime -= Time.deltaTime;
			DiedAnimSwitch(true);
		} else {
			Destroy(knight);
		}
	}

	/***
	* プリンセス死亡時の効果音
	*/
	private void DiedSePlay() {
		if (!diedSeFlg) {
			diedSeFlg = true;
			seCont.GetComponent<SeControl>().DiedSePlay();
		}
	}

	/***
	* プリンセスの死亡アニメーションを切り替え
	*/
	private void DiedAnimSwitch(bool diedFlg) {
		knight.GetComponent<Animator>().SetBool(DIED_FLG, diedFlg);
	}

	/***
	* プリンセスの死亡フラグを取得
	*/
	public bool IsDiedFlg() {
		return diedFlg;
	}
}
