/*
 * Drives a bat that circles by spinning the batRotationObj object about its y axis, with hp, spin
 * speed and reward scaled from the enemy status object's level and multipliers. Start computes the
 * stats and sets the facing. Update waits until IsFindObj succeeds and runs Init once. After that
 * it spins while hp is above zero, or plays the death sound and death action otherwise, and
 * refreshes the hp slider every frame. BatManagement forwards the spin direction through
 * SetRightRotationFlg.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// こうもりクラスのコントロール
/// </summary>
public class BatControl : EnemyCharaControl {
    
    /// <summary>
    /// 回転用のオブジェクト
    /// </summary>
    [SerializeField]private GameObject batRotationObj;

    /// <summary>
    /// 右回転、左回転のフラグ
    /// </summary>
    public bool rightRotationFlg = true;

	void Start ()
    {
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        enemyCharaLevel = enemyStatusCSCont.GetEnemyCharaLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = enemyCharaLevel * EnemyLevel.BAT_HP;
        speed = speedMagnification * EnemyLevel.BAT_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.BAT_MONEY;

        // Facing is set only here, from the flag's value at Start, while Update rereads the flag
        // every frame, so SetRightRotationFlg must run before Start for facing and spin direction
        // to match.
        SetAngle();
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
            // Right rotation spins by +speed about y and left by -speed; e.g. speed 30 turns
            // batRotationObj 30 degrees each second.
            if (rightRotationFlg)
            {
                RotationMove(speed);
            }
            else
            {
                RotationMove(-speed);
            }
        }
        else
        {
            //　死亡時　外す
            transform.parent = null;
            //　死亡時　付ける
            transform.parent = mainObjGroup.transform;

            // While dead, the bat is placed directly under mainObjGroup every frame, so it stops
            // inheriting movement from its previous parent.
            DiedSePlay();
            DiedAction();
        }

        //ヒットポイントゲージの長さをhpに代入
        hpSlider.GetComponent<Slider>().value = hp;
        //ヘルスゲージのキャンバスをカメラの回転に依存させる
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }
    protected override void Init()
    {
        initedFlg = true;

        // The slider maximum is the hp computed in Start, so a full bar means untouched health;
        // Init runs from Update, which Unity calls only after Start.
        hpSlider.GetComponent<Slider>().maxValue = hp;
        //ヘルスゲージのキャンバスをカメラの回転に依存させる
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }

    private void RotationMove(float speed)
    {
        // Scaling by Time.deltaTime makes speed degrees per second regardless of frame rate.
        batRotationObj.transform.Rotate(new Vector3(0f, speed, 0f) * Time.deltaTime);
    }

    /// <summary>
    /// 回転の方向へ向かせる
    /// </summary>
    private void SetAngle()
    {
        // Only y of the local Euler angles changes, to -90 for right rotation and 90 for left; x
        // and z are kept.
        Vector3 localAngles = transform.localEulerAngles;
        if (rightRotationFlg)
        {
            localAngles.y = -90f;
        }
        else
        {
            localAngles.y = 90f;
        }

        transform.localEulerAngles = localAngles;
    }

    /// <summary>
    /// Sets the right rotation flg.
    /// </summary>
    /// <param name="rightRotationFlg">Right rotation flg.</param>
    public void SetRightRotationFlg(bool rightRotationFlg)
    {
        this.rightRotationFlg = rightRotationFlg;
    }
}
