/*
 * Links this move point to the boss bat object found by name.
 */
using UnityEngine;

/// <summary>
/// ボスこうもり移動点クラスのコントロール
/// </summary>
public class BossBatMovePointControl : MovePointControl {

	void Start ()
    {
        enemyChara = GameObject.Find(Name.BOSS_BAT + Name.CLONE);
	}
}
