using UnityEngine;
/// <summary>
/// こうもり親マネージメントクラス
/// </summary>
public class BatManagement : MonoBehaviour {
    
    /// <summary>
    /// バットプレファブ
    /// </summary>
    [SerializeField]private GameObject bat;
    /// <summary>
    /// メインオブジェクトグループ オブジェクト
    /// </summary>
    private GameObject mainObjGroup;
    /// <summary>
    /// 初期化フラグ
    /// </summary>
    private bool initedFlg;

	void Update ()
    {
        if (!IsFindObj())
        {
            return;
        }

        if (!initedFlg)
        {
            initedFlg = true;

            // Registers this manager with the main object group once, on the first frame that the
            // group has been found.
            mainObjGroup.GetComponent<MainObjControl>().SetChild(gameObject);
        }

        // When the bat destroys itself, the now empty parent removes itself too.
        if (bat == null)
        {
            Destroy(gameObject);
        }
	}

    /// <summary>
    /// 親オブジェクトを検索　処理
    /// </summary>
    /// <returns><c>true</c>, if obj was found, <c>false</c> otherwise.</returns>
    protected bool IsFindObj()
    {
        // The first call only searches and returns false, so the caller waits one more frame even
        // when the group exists.
        if (mainObjGroup == null)
        {
            mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);

            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Sets the right rotation flg.
    /// </summary>
    /// <param name="rightRotationFlg">Right rotation flg.</param>
    public void SetRightRotationFlg(bool rightRotationFlg)
    {
        // Must run before the bat's Start, because SetAngle reads this flag only once.
        bat.GetComponent<BatControl>().SetRightRotationFlg(rightRotationFlg);
    }
}
