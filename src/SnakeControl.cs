/*
 * Moves a snake forward at its level-scaled speed while it weaves sideways. It sidesteps one way
 * for a timed sweep, pauses 2 seconds, then reverses for a 2-second sweep. The first sweep lasts
 * only 1 second, so later sweeps swing equally to either side of its path. Once the game is over
 * it stops turning toward its target.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敵キャラの制御
/// </summary>
public class SnakeControl : EnemyCharaControl
{
    /// <summary>
    /// 横への攻撃時間
    /// </summary>
    private float sideMoveTime = 1f;
    /// <summary>
    /// 横への攻撃待機時間
    /// </summary>
    private float sideMoveWaitTime = 2f;
    /// <summary>
    /// 横へ移動する スピード
    /// </summary>
    private float sideMoveSpeed;
    /// <summary>
    /// 横への攻撃待機 最大時間
    /// </summary>
    private const float SIDE_MOVE_WAIT_TIME = 2f;
    /// <summary>
    /// 横への攻撃 最大時間
    /// </summary>
    private const float SIDE_MOVE_TIME = 2f;

    /// <summary>
    /// フィールド中央より反対のサイドへの移動
    /// </summary>
    private bool rightMoveFlg = true;

    void Awake()
    {
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        enemyCharaLevel = enemyStatusCSCont.GetEnemyCharaLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = enemyCharaLevel * EnemyLevel.SNAKE_HP;
        speed = speedMagnification * EnemyLevel.SNAKE_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.SNAKE_MONEY;

        // The side speed is the forward speed less 0.5; e.g. a forward speed of 3 gives a sidestep
        // of 2.5 units per second.
        sideMoveSpeed = speedMagnification * EnemyLevel.SNAKE_SPEED - 0.5f;
    }

    void Update () 
    {
        if (!IsFindObj())
        {
            return;
        }
        if (!initedFlg)
        {
            Init();
        }

        if (0 < hp)
        {
            // After game over, the snake keeps its last heading and still moves forward.
            if (!mainSceneGameCont.GetComponent<MainSceneGameControl>().IsGameOverFlg())
            {
                LookTarget();
            }
            
            transform.position += transform.forward * speed * Time.deltaTime;

            // With side speed s, the first sweep shifts the snake by s, the next by -2s to end at
            // -s, and the next by +2s back to +s.
            if (0 < sideMoveTime)
            {
                sideMoveTime -= Time.deltaTime;

                if (rightMoveFlg)
                {
                    transform.position += transform.right * sideMoveSpeed * Time.deltaTime;
                }
                else
                {
                    transform.position += transform.right * -sideMoveSpeed * Time.deltaTime;
                }
            }
            else 
            {
                if (0 < sideMoveWaitTime)
                {
                    sideMoveWaitTime -= Time.deltaTime;
                }
                else 
                {
                    // The direction flips only after the pause, so each new sweep runs opposite to
                    // the last one.
                    sideMoveTime = SIDE_MOVE_TIME;
                    sideMoveWaitTime = SIDE_MOVE_WAIT_TIME;
                    rightMoveFlg = !rightMoveFlg;
                }
                
            }
        }
        else
        {
            DiedSePlay();
            DiedAction();
        }

        hpSlider.GetComponent<Slider>().value = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }
}
