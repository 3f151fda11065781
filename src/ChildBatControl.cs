/*
 * Drives a small bat that turns toward its target and flies forward each frame, with hp, speed and
 * reward set in Awake from the regular enemy level. It dies when hp runs out or when the boss bat
 * object it once found is gone.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小さなこうもりクラスのコントロール
/// </summary>
public class ChildBatControl : EnemyCharaControl
{
    /// <summary>
    /// 親ボスコウモリ 生存フラグ
    /// </summary>
    private bool bossBatExistFlg;

    void Awake()
    {
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        enemyCharaLevel = enemyStatusCSCont.GetEnemyCharaLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = enemyCharaLevel * EnemyLevel.CHILD_BAT_HP;
        speed = speedMagnification * EnemyLevel.CHILD_BAT_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.CHILD_BAT_MONEY;
    }

    void Update()
    {
        if (!IsFindObj())
        {
            return;
        }
        if (!initedFlg)
        {
            Init();
        }

        // The flag latches once the boss is found, so a child that never sees the boss can die
        // only from damage.
        if (!bossBatExistFlg)
        {
            if (IsExistBossBat())
            {
                bossBatExistFlg = true;
            }
        }

        if (0 < hp)
        {
            LookTarget();
            transform.position += transform.forward * speed * Time.deltaTime;
        }
        // Death runs on every frame while either condition holds, including after the boss
        // vanishes while hp is still above zero.
        if (
            hp <= 0 || (bossBatExistFlg && !IsExistBossBat())
        )
        {
            DiedSePlay();
            DiedAction();
        }

        hpSlider.GetComponent<Slider>().value = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }
    /// <summary>
    /// 親ボスコウモリの生存確認
    /// </summary>
    /// <returns><c>true</c>, if exist boss bat was ised, <c>false</c> otherwise.</returns>
    bool IsExistBossBat()
    {
        if (GameObject.Find(Name.BOSS_BAT + Name.CLONE) != null)
        {
            return true;
        }
        return false;
    }
}
