/*
 * Plays the smoke sound once at start; the inherited Update destroys it when its particles stop.
 */
using UnityEngine;
/// <summary>
/// 煙エフェクトのコントロール
/// </summary>
public class SmokeEffectControl : EffectControl {

	//======================================================
	//	関数
	//======================================================
	/// <summary>
	/// 始まり時の処理
	/// </summary>
	void Start () {
		GameObject seCont = GameObject.Find (Name.SE_CONT);
		seCont.GetComponent<SeControl>().SmokeSePlay();
	}
}
