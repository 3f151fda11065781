/*
 * Runs a boss bat through two modes, and each climb may switch between them. In move-point mode it
 * flies to the nearest point numbered nextPointNum and waits 1.5 seconds there while spawning one
 * child bat. After the third point it climbs to y 40 and reappears at the opposite end of the
 * field. In assault mode it charges forward while facing its target until it has taken a set
 * amount of damage. It then backs off until it touches the entrance and climbs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敵キャラの制御
/// </summary>
public class BossBatControl : EnemyCharaControl
{
    /// <summary>
    /// 大量発生チャイルドオブジェクト
    /// </summary>
    [SerializeField] private GameObject childInsPos;
    /// <summary>
    /// ジャンプ時の煙エフェクト
    /// </summary>
    [SerializeField] private GameObject jumpSmokeEffect;
    /// <summary>
    /// 大量発生トリガー
    /// </summary>
    const string CHILD_INS_TRIGGER = "childInsTrigger";
    /// <summary>
    /// XZ回転トリガー
    /// </summary>
    const string ROTATION_TRIGGER = "rotationTrigger";
    /// <summary>
    /// アイドルスピード文字
    /// </summary>
    const string IDLE_SPEED = "idleSpeed";
    /// <summary>
    /// 移動先ポイントオブジェクト
    /// </summary>
    GameObject movePoint;
    /// <summary>
    /// Damage still to take before a charge ends: starts at bossEnemyLevel * BOSS_BAT_DAMAGE, falls
    /// in DamageAction, and is refilled on each mode switch and each time it reaches zero.
    /// </summary>
    float damageHpNum;
    /// <summary>
    /// ポイント移動での待機時間
    /// </summary>
    float moveWaitTime;
    /// <summary>
    /// ポイント移動時間 最大
    /// </summary>
    const float MOVE_WAIT_TIME = 1.5f;
    /// <summary>
    /// 攻撃
    /// </summary>
    bool assaultFlg;
    /// <summary>
    /// 上昇
    /// </summary>
    bool upFlg;
    /// <summary>
    /// 上昇 最大上げ幅
    /// </summary>
    const float UP_MAX = 40f;
    /// <summary>
    /// 上昇 スピード
    /// </summary>
    const float UP_SPEED = 12f;
    /// <summary>
    /// バック スピード
    /// </summary>
    const float BACK_SPEED = 10f;
    /// <summary>
    /// アサルト時の 早い スピード
    /// </summary>
    const float ASSAULT_SPEED = 2.5f;
    /// <summary>
    /// 移動点 スピード
    /// </summary>
    const float MOVE_POINT_SPEED = 1.0f;
    /// <summary>
    /// 上端
    /// </summary>
    Vector3 topPos = new Vector3(0f, -1f, 23f);
    /// <summary>
    /// 下端
    /// </summary>
    Vector3 bottomPos = new Vector3(0f, -1f, -27f);
    /// <summary>
    /// 次の移動点 番号
    /// </summary>
    int nextPointNum = 1;
    /// <summary>
    /// 移動点 番号 MAX
    /// </summary>
    const int MOVE_POINT_NUM_MAX = 3;
    /// <summary>
    /// 煙 エフェクト 一回読み用
    /// </summary>
    bool smokeInsedFlg;
    /// <summary>
    /// バック 移動
    /// </summary>
    bool backMoveFlg;
    /// <summary>
    /// 行動切り替え
    /// </summary>
    bool actionSwitchFlg;
    /// <summary>
    /// 大量発生
    /// </summary>
    bool childInsedFlg;

	void Start ()
    {
        //　エネミーキャラ 管理
        enemyCharaMana = GameObject.Find(Name.ENEMY_CHARA_MANA);
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        bossEnemyLevel = enemyStatusCSCont.GetBossEnemyLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = bossEnemyLevel * EnemyLevel.BOSS_BAT_HP;
        speed = speedMagnification * EnemyLevel.BOSS_BAT_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.BOSS_BAT_MONEY;

        damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_BAT_DAMAGE;

        SetBoss();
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
            if (!upFlg)
            {
                // Both flags are reset on every grounded frame, so each new climb makes exactly
                // one mode roll and plays at most one jump smoke.
                actionSwitchFlg = false;
                smokeInsedFlg = false;

                if (assaultFlg)
                {
                    SetIdleAnimSpeed(ASSAULT_SPEED);

                    LookTarget();

                    // Once the charge has absorbed its damage quota, the quota is refilled and the
                    // bat reverses at the fixed BACK_SPEED of 10 until OnTriggerEnter meets the
                    // entrance.
                    if (damageHpNum <= 0)
                    {
                        damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_BAT_DAMAGE;

                        backMoveFlg = true;
                    }
                    if (!backMoveFlg)
                    {
                        transform.position += transform.forward * speed * Time.deltaTime;
                    }
                    else 
                    {
                        transform.position -= transform.forward * BACK_SPEED * Time.deltaTime;
                    }
                }
                else 
                {
                    SetIdleAnimSpeed(MOVE_POINT_SPEED);

                    MovePointAction();
                }
            }

            if (upFlg)
            {
                // Random.Range(0, 2) gives 0 or 1 and is drawn each climbing frame, but only the
                // first frame, while actionSwitchFlg is false, can toggle the mode, so each climb
                // has a one-in-two chance of switching.
                int randomNum = Random.Range(0, 2);
                if (!actionSwitchFlg && randomNum == 0)
                {
                    assaultFlg = !assaultFlg;

                    moveWaitTime = 0;
                    damageHpNum = bossEnemyLevel * EnemyLevel.BOSS_BAT_DAMAGE;
                }
                actionSwitchFlg = true;

                // The check reads the mode after the roll, so the smoke and jump sound mark climbs
                // that lead into a charge, once per climb.
                if (assaultFlg && !smokeInsedFlg)
                {
                    smokeInsedFlg = true;
                    JumpSmokeEffectIns();
                    seCont.GetComponent<SeControl>().JumpSePlay();
                }

                Vector3 attackPos = transform.position;
                // The climb rate is 12 units per second; from y 0, reaching UP_MAX 40 takes about
                // 3.3 seconds.
                if (attackPos.y < UP_MAX)
                {
                    attackPos.y += UP_SPEED * Time.deltaTime;
                }
                else
                {
                    // At the top, point counting restarts at 1 and the whole position is replaced
                    // by the opposite end, so x becomes 0 and y becomes -1 as well as z changing.
                    upFlg = false;
                    nextPointNum = 1;

                    attackPos = GetTopBottomSwitchPos(attackPos);
                }
                transform.position = attackPos;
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
    protected override void OnTriggerEnter(Collider coll)
    {
        GameObject otherGameObj = coll.gameObject;
        string tag = otherGameObj.tag;

        // Touching the entrance enables damage; if the bat was backing out of a charge, the same
        // contact starts its climb.
        if (tag.Equals(Tag.ENTRANCE_TAG))
        {
            damageFlg = true;
            if (backMoveFlg)
            {
                backMoveFlg = false;
                upFlg = true;

                SetIdleAnimSpeed(MOVE_POINT_SPEED);
            }
        }
        // Until the entrance has been touched, this return comes first, so both weapon hits and
        // move-point contacts are ignored.
        if (!damageFlg)
        {
            return;
        }

        if (tag.Equals(Tag.ARROW_TAG) || tag.Equals(Tag.SWORD_TAG))
        {
            float power = GetPower(otherGameObj);
            DamageAction(power);
            DamageSePlay();
            knight = otherGameObj.GetComponent<WeaponControl>().GetKnight();
        }

        // Reaching a point advances the target number and starts the 1.5-second wait in
        // MovePointAction; after point 3, nextPointNum becomes 4.
        if (tag.Equals(Tag.MOVE_POINT_TAG))
        {
            nextPointNum++;
            moveWaitTime = MOVE_WAIT_TIME;
        }
    }
    /// <summary>
    /// 移動点の行動
    /// </summary>
    void MovePointAction()
    {
        // The target is looked up again every frame and is null if no point carries nextPointNum;
        // the bat then keeps flying along its current heading.
        movePoint = GetNextMovePoint();

        // While waiting, the bat faces its target and spawns a single child bat per stop, guarded
        // by childInsedFlg, so three stops give three children per circuit.
        if (0 < moveWaitTime)
        {
            moveWaitTime -= Time.deltaTime;

            LookTarget();

            if (!childInsedFlg)
            {
                childInsedFlg = true;

                ChildInsAnimPlay();
                ChildBatIns();
            }
        }
        else 
        {
            childInsedFlg = false;

            LookMovePoint();

            transform.position += transform.forward * speed * Time.deltaTime;

            // This check is only in the moving branch, so after the third point the bat finishes
            // its wait before rising.
            if (MOVE_POINT_NUM_MAX < nextPointNum)
            {
                upFlg = true;
            }
        }
    }
    /// <summary>
    /// 次の移動点取得
    /// </summary>
    /// <returns>The next move point.</returns>
    private GameObject GetNextMovePoint()
    {
        float distance = 0;
        float nearDistance = 0;
        GameObject movePoint = null;
        // Keeps the nearest object tagged as a move point whose number equals nextPointNum; a
        // nearDistance of 0 means none has been found yet, and non-matching points never change
        // it.
        foreach (GameObject targetObj in GameObject.FindGameObjectsWithTag(Tag.MOVE_POINT_TAG))
        {
            distance = Vector3.Distance(targetObj.transform.position, transform.position);

            int movePointNum = targetObj.GetComponent<MovePointControl>().GetPointNum();
            if (nearDistance == 0 || nearDistance > distance)
            {
                if (nextPointNum == movePointNum)
                {
                    nearDistance = distance;
                    movePoint = targetObj;
                }
            }
        }
        return movePoint;
    }
    /// <summary>
    /// 移動点へと向かせる
    /// </summary>
    private void LookMovePoint()
    {
        if (movePoint == null)
        {
            return;
        }

        Vector3 thisTransform = transform.position;
        Vector3 targetTransform = movePoint.transform.position;

        // Quaternion.Slerp clamps t to 1, so a t of 10 turns the bat to face the point in a single
        // frame.
        transform.rotation = Quaternion.Slerp(
            transform.rotation,
            Quaternion.LookRotation((targetTransform - thisTransform).normalized),
            10.0f
        );
    }
    /// <summary>
    /// 上端と下端を切り替え
    /// </summary>
    /// <returns>The top bottom switch position.</returns>
    /// <param name="pos">Position.</param>
    Vector3 GetTopBottomSwitchPos(Vector3 pos)
    {
        // Picks the end across z 0: a bat at z 5 goes to bottomPos at z -27, and one at z -3 goes
        // to topPos at z 23; z of exactly 0 counts as the top half.
        if (0 <= pos.z)
        {
            pos = bottomPos;
        }
        else
        {
            pos = topPos;
        }
        return pos;
    }
    /// <summary>
    /// [オーバーライド] ダメージ行動
    /// </summary>
    /// <param name="power">Power.</param>
    protected override void DamageAction(float power)
    {
        // Both totals fall only while damageFlg is set: hp decides death, and damageHpNum decides
        // when a charge ends; e.g. a quota of 10 hit for 4 leaves 6.
        if (damageFlg)
        {
            hp -= power;
            damageHpNum -= power;
        }
    }
    /// <summary>
    /// 小さなこうもりの生成
    /// </summary>
    void ChildBatIns()
    {
        // The child prefab comes from the enemy manager by name; the copy can be damaged at once
        // and starts at childInsPos.
        GameObject childBat = enemyCharaMana.GetComponent<EnemyCharaManagement>().GetEnemyChara(Name.CHILD_BAT);
        GameObject instantiate = Instantiate(childBat);

        instantiate.GetComponent<EnemyCharaControl>().SetDamageFlg(true);
        instantiate.transform.position = childInsPos.transform.position;
    }
    /// <summary>
    /// 上下移動時のジャンプの煙
    /// </summary>
    void JumpSmokeEffectIns()
    {
        GameObject instantiate = Instantiate(jumpSmokeEffect);

        Vector3 transformPos = transform.position;
        transformPos.y = 0f;
        instantiate.transform.position = transformPos;
    }
    /// <summary>
    /// アイドルの速さ設定
    /// </summary>
    /// <param name="speed">Speed.</param>
    protected void SetIdleAnimSpeed(float speed)
    {
        // Sets the animator's idleSpeed float to 2.5 while charging and 1.0 during point movement
        // and after reaching the entrance.
        GetComponent<Animator>().SetFloat(IDLE_SPEED, speed);
    }
    /// <summary>
    /// 子が発生するアニメーション
    /// </summary>
    protected void ChildInsAnimPlay()
    {
        GetComponent<Animator>().SetTrigger(CHILD_INS_TRIGGER);
    }
    /// <summary>
    /// XZ回転 アニメーション
    /// </summary>
    protected void RotationAnimPlay()
    {
        GetComponent<Animator>().SetTrigger(ROTATION_TRIGGER);
    }
}
