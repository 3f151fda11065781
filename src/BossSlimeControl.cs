/*
 * Gives the split behaviour in SlimeControl boss values. A first boss slime has four splits left,
 * and each death passes one fewer to its two children, so the generations are 1, 2, 4, 8 and 16
 * slimes. Every child is 0.7 smaller per axis than its parent's scale at Start. A slime with none
 * left gives money instead of splitting.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敵キャラの制御
/// </summary>
public class BossSlimeControl : SlimeControl
{
    /// <summary>
    /// 子スライム 生成最大数
    /// </summary>
    private const int CHILD_INS_NUM = 4;
    /// <summary>
    /// ボススライム 子の縮小比率
    /// </summary>
    private const float MINUS_SCALE = 0.7f;

	void Start () 
	{
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        bossEnemyLevel = enemyStatusCSCont.GetBossEnemyLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = bossEnemyLevel * EnemyLevel.BOSS_SLIME_HP;
        speed = speedMagnification * EnemyLevel.BOSS_SLIME_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.BOSS_SLIME_MONEY;

        //　エネミーキャラ 管理
        enemyCharaMana = GameObject.Find(Name.ENEMY_CHARA_MANA);

        // childFlg is set by the parent right after Instantiate, before this Start runs, so
        // children skip the split count and copy the parent's scales.
        if (!childFlg)
        {
            childInsNum = CHILD_INS_NUM;

            initMoneyScale = getMoneyCanvas.transform.lossyScale;
            initSmokeScale = smoke.transform.lossyScale;
        }
        else 
        {
            // Children replace the level-scaled boss hp with the child hp.
            hp = bossEnemyLevel * EnemyLevel.BOSS_CHILD_SLIME_HP;

            getMoneyCanvas.transform.localScale = initMoneyScale;
            smoke.transform.localScale = initSmokeScale;

            DivisionAnimPlay();
        }

        if (IsChildIns())
        {
            childSlimeName = Name.BOSS_SLIME;

            diedWaitTime = 1f;
            minusScale = MINUS_SCALE;
        }
        
        // Captured last, so the next split shrinks from this slime's own size, e.g. 3 becomes 2.3.
        initScale = transform.localScale;
	}
}
