using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敵キャラの制御
/// </summary>
public class SlimeControl : EnemyCharaControl
{
    /// <summary>
    /// 右 文字
    /// </summary>
    private const string RIGHT = "right";
    /// <summary>
    /// 左 文字
    /// </summary>
    private const string LEFT = "left";
    /// <summary>
    /// 生成方向 空白
    /// </summary>
    private const string EMPTY = "";
    /// <summary>
    /// 分裂トリガー
    /// </summary>
    private const string DIVISION_TRIGGER = "divisionTrigger";
    /// <summary>
    /// 大きさ 初期値
    /// </summary>
    protected Vector3 initScale;
    /// <summary>
    /// お金(をだすもの)の大きさ
    /// </summary>
    protected Vector3 initMoneyScale;
    /// <summary>
    /// オナラの初期の大きさ
    /// </summary>
    protected Vector3 initSmokeScale;
    /// <summary>
    /// 子のスライム名
    /// </summary>
    protected string childSlimeName;
    /// <summary>
    /// 子のスライムが生成される方向
    /// </summary>
    private string insMoveDir = string.Empty;
    /// <summary>
    /// 横移動 停止距離
    /// </summary>
    private float sideMoveNum;
    /// <summary>
    /// 横移動 スピード
    /// </summary>
    private const float SIDE_MOVE_SPEED = 7f;
    /// <summary>
    /// 子の縮小比率
    /// </summary>
    private const float MINUS_SCALE = 0.3f;
    /// <summary>
    /// 子の縮小比率
    /// </summary>
    protected float minusScale;
    /// <summary>
    /// 子スライム 生成最大数
    /// </summary>
    private const int CHILD_INS_NUM = 1;
    /// <summary>
    /// 子スライム 残り分裂回数
    /// </summary>
    protected int childInsNum;
    /// <summary>
    /// 子スライム 判別フラグ
    /// </summary>
    protected bool childFlg;

    void Start () 
	{
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatusCSCont = enemyStatusCont.GetComponent<EnemyStatusControl>();

        enemyCharaLevel = enemyStatusCSCont.GetEnemyCharaLevel();
        speedMagnification = enemyStatusCSCont.GetSpeedMagnification();
        moneyMagnification = enemyStatusCSCont.GetMoneyMagnification();

        hp = enemyCharaLevel * EnemyLevel.SLIME_HP;
        speed = speedMagnification * EnemyLevel.SLIME_SPEED;
        enemyMoney = moneyMagnification * EnemyLevel.SLIME_MONEY;

        //　エネミーキャラ 管理
        enemyCharaMana = GameObject.Find(Name.ENEMY_CHARA_MANA);

        // The original slime alone starts with CHILD_INS_NUM splits. A child keeps the count its
        // parent passed in, already reduced by one.
        if (!childFlg)
        {
            childInsNum = CHILD_INS_NUM;

            // lossyScale is the world scale. Storing it and writing it back as localScale keeps
            // the effects at a constant world size on smaller bodies, provided their parent has
            // unit scale.
            initMoneyScale = getMoneyCanvas.transform.lossyScale;
            initSmokeScale = smoke.transform.lossyScale;
        }
        else
        {
            getMoneyCanvas.transform.localScale = initMoneyScale;
            smoke.transform.localScale = initSmokeScale;

            DivisionAnimPlay();
        }

        // childSlimeName, diedWaitTime and minusScale are set only when a split is still due. A
        // slime with no splits left never reads them.
        if (IsChildIns())
        {
            childSlimeName = Name.SLIME;

            diedWaitTime = 1f;
            minusScale = MINUS_SCALE;
        }
        
        initScale = transform.localScale;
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

        if (0 < hp)
        {
            // A freshly split child first slides sideways until sideMoveNum runs out, and only
            // then chases the target.
            if (0 < sideMoveNum)
            {
                SideMove();
            }
            else
            {
                LookTarget();
                transform.position += transform.forward * speed * Time.deltaTime;
            }
        }
        else
        {
            DiedSePlay();
            DiedAction();
        }

        hpSlider.GetComponent<Slider>().value = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;

        // Restored every frame because these effects are children of the scaled body, and the
        // death shrink would otherwise shrink them too.
        if (getMoneyCanvas != null)
        {
            getMoneyCanvas.transform.localScale = initMoneyScale;
        }
        if (smoke != null)
        {
            smoke.transform.localScale = initSmokeScale;
        }
    }

    /// <summary>
    /// [オーバーライド] 死亡行動
    /// </summary>
    protected override void DiedAction()
    {
        GetComponent<BoxCollider>().enabled = false;
        hpSlider.SetActive(false);

        // Shrinks by 0.01 per frame rather than per second, so the death shrink depends on frame
        // rate.
        Vector3 scale = transform.localScale;
        scale.x -= .01f;
        scale.y -= .01f;
        scale.z -= .01f;
        transform.localScale = scale;

        if (0 < diedWaitTime)
        {
            diedWaitTime -= Time.deltaTime;

            DiedAnimSwitch(true);
        }
        else
        {
            // A slime that still has a split left pays out nothing and spawns two children
            // instead. Only the last generation grants experience and money.
            if (IsChildIns())
            {
                // Decremented before spawning so each child inherits one fewer split; at 0 the
                // children no longer split.
                childInsNum--;

                ChildSlimeIns(RIGHT);
                ChildSlimeIns(LEFT);
            }
            else
            {
                if (knight != null)
                {
                    PlusExp();
                }
                if (getMoneyCanvas != null)
                {
                    GetMoneyCanvasIns();
                }
                PlusMainSceneMoney();

                if (smoke != null)
                {
                    SmokeIns();
                }
            }

            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 生成時 横移動
    /// </summary>
    private void SideMove()
    {
        // sideMoveNum is a remaining distance. With a child scale of 0.7 it is 0.7 × 1.5 = 1.05
        // units, covered at 7 units/s in about 0.15 s.
        sideMoveNum -= SIDE_MOVE_SPEED * Time.deltaTime;

        if (sideMoveNum <= 0)
        {
            return;
        }
        // Any direction other than "right" or "left", including the empty default, produces no
        // sideways motion.
        if (insMoveDir.Equals(RIGHT))
        {
            transform.position += transform.right * SIDE_MOVE_SPEED * Time.deltaTime;
        }
        if (insMoveDir.Equals(LEFT))
        {
            transform.position -= transform.right * SIDE_MOVE_SPEED * Time.deltaTime;
        }

    }
    /// <summary>
    /// 子スライムがいるか
    /// </summary>
    /// <returns>The child ins.</returns>
    protected bool IsChildIns()
    {
        if (0 < childInsNum)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 子スライムの生成
    /// </summary>
    /// <param name="insMoveDir">Ins move dir.</param>
    private void ChildSlimeIns(string insMoveDir)
    {
        GameObject childSlime = enemyCharaMana.GetComponent<EnemyCharaManagement>().GetEnemyChara(childSlimeName);
        GameObject instantiate = Instantiate (childSlime);
        instantiate.transform.position = transform.position;

        // Children spawn mid-field, so they are made damageable at once instead of waiting for
        // whatever enables damage on normal spawns.
        instantiate.GetComponent<EnemyCharaControl>().SetDamageFlg(true);

        // Subtracts a fixed amount from each axis rather than scaling: 1.0 becomes 0.7 at the 0.3
        // step. An initial scale of minusScale or less gives zero or negative scale.
        instantiate.transform.localScale = GetChildSlimeSize();

        Vector3 childSlimeCollSize = GetChildSlimeCollSize(instantiate);
        // Adds 1 to the prefab collider's y size; x and z stay as in the prefab.
        instantiate.GetComponent<BoxCollider>().size = childSlimeCollSize;

        instantiate.GetComponent<SlimeControl>().SetChildInsNum(childInsNum);
        instantiate.GetComponent<SlimeControl>().SetChildFlg(true);

        float sideMoveNum = instantiate.transform.localScale.x * 1.5f;
        instantiate.GetComponent<SlimeControl>().SetSideMoveNum(sideMoveNum);
        instantiate.GetComponent<SlimeControl>().SetInsMoveDir(insMoveDir);

        instantiate.GetComponent<SlimeControl>().SetInitMoneyScale(initMoneyScale);
        instantiate.GetComponent<SlimeControl>().SetInitSmokeScale(initSmokeScale);
    }

    /// <summary>
    /// 子スライムの初期サイズ取得
    /// </summary>
    /// <returns>The child slime size.</returns>
    private Vector3 GetChildSlimeSize()
    {
        Vector3 scale = initScale;
        scale.x -= minusScale;
        scale.y -= minusScale;
        scale.z -= minusScale;
        return scale;
    }
    /// <summary>
    /// 子スライムのコライダーサイズ取得
    /// </summary>
    /// <returns>The child slime coll size.</returns>
    /// <param name="childSlime">Child slime.</param>
    private Vector3 GetChildSlimeCollSize(GameObject childSlime)
    {
        Vector3 childCollSize = childSlime.GetComponent<BoxCollider>().size;
        childCollSize.y += 1;
        return childCollSize;
    }

    /// <summary>
    /// 分裂アニメ－ション
    /// </summary>
    public void DivisionAnimPlay()
    {
        GetComponent<Animator>().SetTrigger(DIVISION_TRIGGER);
    }
    /// <summary>
    /// Sets the init money scale.
    /// </summary>
    /// <param name="initMoneyScale">Init money scale.</param>
    public void SetInitMoneyScale(Vector3 initMoneyScale)
    {
        this.initMoneyScale = initMoneyScale;
    }
    /// <summary>
    /// Sets the init smoke scale.
    /// </summary>
    /// <param name="initSmokeScale">Init smoke scale.</param>
    public void SetInitSmokeScale(Vector3 initSmokeScale)
    {
        this.initSmokeScale = initSmokeScale;
    }
    /// <summary>
    /// Sets the ins move dir.
    /// </summary>
    /// <param name="insMoveDir">Ins move dir.</param>
    public void SetInsMoveDir(string insMoveDir)
    {
        this.insMoveDir = insMoveDir;
    }
    /// <summary>
    /// Sets the side move number.
    /// </summary>
    /// <param name="sideMoveNum">Side move number.</param>
    public void SetSideMoveNum(float sideMoveNum)
    {
        this.sideMoveNum = sideMoveNum;
    }
    /// <summary>
    /// Sets the child flg.
    /// </summary>
    /// <param name="childFlg">If set to <c>true</c> child flg.</param>
    public void SetChildFlg(bool childFlg)
    {
        this.childFlg = childFlg;
    }
    /// <summary>
    /// Sets the child ins number.
    /// </summary>
    /// <param name="childInsNum">Child ins number.</param>
    public void SetChildInsNum(int childInsNum)
    {
        this.childInsNum = childInsNum;
    }
}
