/*
 * Keeps the player's money, per-class levels and attack values in memory and stores them with
 * PlayerPrefs. Awake loads every value, falling back to the Value defaults when a key is missing.
 * The setters and PlusMoney change only the in-memory copy, so the matching Update method must be
 * called to write a value out. Money is held as a decimal string and parsed as ulong when added
 * to. mainSceneMoney is neither loaded nor saved and starts at "0" on each run.
 */
using UnityEngine;

public class StatusControl : MonoBehaviour {

    //所持金
	private string money = "0";
    //メインシーンに持ち込む所持金
	private string mainSceneMoney = "0";
    //剣士レベル
	private float swordKnightLevel = 1;
	//弓兵レベル
	private float archerKnightLevel = 1;
    //魔道士レベル
    private float mageKnightLevel = 1;
    //剣士攻撃力
    private float swordKnightAttack = 1;
    //弓兵攻撃力
    private float archerKnightAttack = 1;
    //魔道士攻撃力
    private float mageKnightAttack = 1;

    void Awake(){
		// Loading in Awake means scripts that read these values in their own Start already see
		// saved data.
		Init();
	}

    //初期化する
	private void Init(){
		//保存された情報をロードする
		money = LoadMoney();
		// Overwrites the field initializers of 1; with no saved data, levels become LEVEL_DEF 1
		// while attacks become 20, 1 and 0.1 for sword, archer and mage.
		swordKnightLevel  = LoadSwordKnightLevel();
		archerKnightLevel  = LoadArcherKnightLevel();
        mageKnightLevel    = LoadMageKnightLevel();
        swordKnightAttack  = LoadSwordKnightAttack();
        archerKnightAttack = LoadArcherKnightAttack();
        mageKnightAttack   = LoadMageKnightAttack();
    }

    /** プレイヤーの所持金を更新する **/
	public void UpdateMoney(){
		//所持金をアップデートする
		PlayerPrefs.SetString(Value.MONEY, money);
	}

    /** 剣士レベルを更新する **/
	public void UpdateSwordKnightLevel(){
		//剣士レベルをアップデートする
		PlayerPrefs.SetFloat(Value.SWORD_KNIGHT_LEVEL, swordKnightLevel);
	}

    /** 弓兵レベルを更新する **/
	public void UpdateArcherKnightLevel(){
		//弓兵レベルをアップデートする
		PlayerPrefs.SetFloat(Value.ARCHER_KNIGHT_LEVEL, archerKnightLevel);
	}

    /** 魔道士レベルを更新する **/
    public void UpdateMageKnightLevel(){
        //魔道士レベルをアップデートする
        PlayerPrefs.SetFloat(Value.MAGE_KNIGHT_LEVEL, mageKnightLevel);
    }

    /** 剣士攻撃力を更新する **/
    public void UpdateSwordKnightAttack(){
        //剣士攻撃力をアップデートする
        PlayerPrefs.SetFloat(Value.SWORD_KNIGHT_ATTACK, swordKnightAttack);
    }

    /** 弓兵攻撃力を更新する **/
    public void UpdateArcherKnightAttack(){
        //弓兵攻撃力をアップデートする
        PlayerPrefs.SetFloat(Value.ARCHER_KNIGHT_ATTACK, archerKnightAttack);    
    }

    /** 魔道士攻撃力を更新する **/
    public void UpdateMageKnightAttack(){
        //魔道士攻撃力をアップデートする
        PlayerPrefs.SetFloat(Value.MAGE_KNIGHT_ATTACK, mageKnightAttack);
    }

    /** プレイヤーの所持金をロードする **/
    public string LoadMoney(){
		// Returns MONEY_DEF "0" when no money key has been saved, which PlusMoney can parse.
		return PlayerPrefs.GetString(Value.MONEY, Value.MONEY_DEF);
	}

    /** 剣士レベルをロードする **/
    public float LoadSwordKnightLevel(){
		return PlayerPrefs.GetFloat(Value.SWORD_KNIGHT_LEVEL, Value.LEVEL_DEF);
	}

    /** 弓兵レベルをロードする **/
    public float LoadArcherKnightLevel(){
		return PlayerPrefs.GetFloat(Value.ARCHER_KNIGHT_LEVEL, Value.LEVEL_DEF);
	}

    /** 魔道士レベルをロードする **/
    public float LoadMageKnightLevel(){
        return PlayerPrefs.GetFloat(Value.MAGE_KNIGHT_LEVEL, Value.LEVEL_DEF);
    }

    /** 剣士攻撃力をロードする **/
    public float LoadSwordKnightAttack()
    {
        return PlayerPrefs.GetFloat(Value.SWORD_KNIGHT_ATTACK, Value.SWORD_ATTACK_DEF);
    }

    /** 弓兵攻撃力をロードする **/
    public float LoadArcherKnightAttack()
    {
        return PlayerPrefs.GetFloat(Value.ARCHER_KNIGHT_ATTACK, Value.ARCHER_ATTACK_DEF);
    }

    /** 魔道士攻撃力をロードする **/
    public float LoadMageKnightAttack()
    {
        return PlayerPrefs.GetFloat(Value.MAGE_KNIGHT_ATTACK, Value.MAGE_ATTACK_DEF);
    }

    /** 所持金の取得 **/
    public string GetMoney(){
		return this.money;
	}

    /** メインシーンに持ち込む所持金を取得する **/
    public string GetMainSceneMoney() {
        return this.mainSceneMoney;
    }

    /** 剣士レベルの取得 **/
    public float GetSwordKnightLevel(){
		return this.swordKnightLevel;
	}

    /** 弓兵レベルの取得 **/
    public float GetArcherKnightLevel(){
		return this.archerKnightLevel;
	}

    /** 魔道士レベルの取得 **/
    public float GetMageKnightLevel(){
        return this.mageKnightLevel;
    }

    /** 剣士攻撃力の取得 **/
    public float GetSwordKnightAttack()
    {
        return this.swordKnightAttack;
    }

    /** 弓兵攻撃力の取得 **/
    public float GetArcherKnightAttack()
    {
        return this.archerKnightAttack;
    }

    /** 魔道士攻撃力の取得 **/
    public float GetMageKnightAttack()
    {
        return this.mageKnightAttack;
    }

    /** 所持金を加算する **/
    public void PlusMoney(ulong money){
		// ulong.Parse throws a FormatException if the stored string is not a plain unsigned
		// number, for example a value passed in through SetMoney.
		ulong target = ulong.Parse(this.money);
		target += money;
		//ゲーム内上限金額を超えていた時
        if(Value.MONEY_MAX <= target) {
            // Clamps at MONEY_MAX; for example, 999999999999999990 plus 20 gives
            // 1000000000000000010, which is at or above the cap, so the result becomes
            // 999999999999999999.
            target = Value.MONEY_MAX;
        }
		// Only the in-memory string changes here; UpdateMoney must follow for the new total to
		// reach PlayerPrefs.
		this.money = target.ToString();
	}

    /** 所持金の設定 **/
	public void SetMoney(string money){
		this.money = money;
	}

    /** メインシーンに持ち込む所持金を設定する **/
    public void SetMainSceneMoney(string mainSceneMoney) {
        this.mainSceneMoney = mainSceneMoney;
    }

    /** 剣士レベルの設定 **/
    public void SetSwordKnightLevel(float swordKnightLevel){
		this.swordKnightLevel = swordKnightLevel;
	}

    /** 弓兵レベルの設定 **/
    public void SetArcherKnightLevel(float archerKnightLevel){
		this.archerKnightLevel = archerKnightLevel;
	}

    /** 魔道士レベルの設定 **/
    public void SetMageKnightLevel(float mageKnightLevel){
        this.mageKnightLevel = mageKnightLevel;
    }

    /** 剣士攻撃力の設定 **/
    public void SetSwordKnightAttack(float swordKnightAttack)
    {
        this.swordKnightAttack = swordKnightAttack;
    }

    /** 弓兵攻撃力の設定 **/
    public void SetArcherKnightAttack(float archerKnightAttack)
    {
        this.archerKnightAttack = archerKnightAttack;
    }

    /** 魔道士攻撃力の設定 **/
    public void SetMageKnightAttack(float mageKnightAttack)
    {
        this.mageKnightAttack = mageKnightAttack;
    }

}
