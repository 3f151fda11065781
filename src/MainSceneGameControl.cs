/*
 * Tracks the outcome of a battle in the main scene and shows the matching canvases. Other scripts
 * set the clear, game-over and return-prompt flags, and Update reacts to them each frame. On clear
 * it banks pending money and shows the clear canvas. A return prompt is shown after a delay. The
 * game-over canvas appears after its own delay, only when neither clear nor a pending prompt
 * applies. While outside the main scene, Init resets all of this every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSceneGameControl : MonoBehaviour {

	private GameObject gameCont;
	private GameObject statusCont;
	private GameObject enemyGroupInsCont;
	private GameObject homeGroup;
	private GameObject mainGroup;
	private GameObject pauseCanvas;
	private GameObject gameClearCanvas;
	private GameObject gameOverCanvas;
	private GameObject getMoneyReturnToHomeCanvas;
	private GameObject gameClearMoneyText;
	private GameObject gameOverMoneyText;
	private bool gameClearFlg;
	private bool gameOverFlg;
	private bool pauseFlg;
	private bool reHomeCanvasShowFlg;
	private bool roundTableInsedFlg;
	private bool bossExistFlg;
	private float gameOverWaitTime = Value.GAME_OVER_WAIT_TIME;
	private float reHomeCanvasWaitTime = Value.RE_HOME_CANVAS_WAIT_TIME;
	[SerializeField]
	private GameObject roundTable;

	void Update() {
		if (!IsFindObj()) {
			return;
		}
		// Runs on every frame spent outside the main scene, so a new battle starts with flags,
		// timers and canvases reset.
		if (IsNotMainScene()) {
			Init();
		}
		// Mirrors the spawner's boss flag so other scripts can read it through IsBossExistFlg.
		bossExistFlg = enemyGroupInsCont.GetComponent<EnemyGroupInsControl>().IsBossExistFlg();
		if (gameClearFlg) {
			// Repeats every frame while cleared, but PlusMoney zeroes the pending money, so later
			// calls add only money gained since the last one.
			PlusMoney();
			gameClearCanvas.GetComponent<Canvas>().enabled = true;
		}
		if (reHomeCanvasShowFlg) {
			if (0.0f < reHomeCanvasWaitTime) {
				reHomeCanvasWaitTime -= Time.deltaTime;
			} else {
				reHomeCanvasShowFlg = false;
				SwitchReturnToHomeEnabled(true);
			}
		}
		// A clear or a pending return prompt holds back the game-over countdown.
		if (!gameClearFlg && !reHomeCanvasShowFlg && gameOverFlg) {
			if (0.0f < gameOverWaitTime) {
				gameOverWaitTime -= Time.deltaTime;
			} else {
				gameOverCanvas.GetComponent<Canvas>().enabled = true;
			}
		}
	}

	/***
	* オブジェクトの取得フラグ check
	*/
	private bool IsFindObj() {
		// Looks up every reference whenever any one is missing and returns false for that frame,
		// so Update acts only once every object exists.
		if (gameCont == null || statusCont == null || enemyGroupInsCont == null
			|| homeGroup == null || mainGroup == null || pauseCanvas == null
			|| gameClearCanvas == null || gameOverCanvas == null || getMoneyReturnToHomeCanvas == null
			|| gameClearMoneyText == null || gameOverMoneyText == null) {
			gameCont = GameObject.Find(Name.GAME_CONT);
			statusCont = GameObject.Find(Name.STATUS_CONT);
			enemyGroupInsCont = GameObject.Find(Name.ENEMY_GROUP_INS_CONT);
			homeGroup = GameObject.Find(Name.HOME_GROUP);
			mainGroup = GameObject.Find(Name.MAIN_GROUP);
			pauseCanvas = GameObject.Find(Name.PAUSE_CANVAS);
			gameClearCanvas = GameObject.Find(Name.GAME_CLEAR_CANVAS);
			gameOverCanvas = GameObject.Find(Name.GAME_OVER_CANVAS);
			getMoneyReturnToHomeCanvas = GameObject.Find(Name.GET_MONEY_RETURN_TO_HOME_CANVAS);
			gameClearMoneyText = GameObject.Find(Name.GAME_CLEAR_MONEY_TEXT);
			gameOverMoneyText = GameObject.Find(Name.GAME_OVER_MONEY_TEXT);
			return false;
		}
		return true;
	}

	/***
	* 戦闘シーン遷移時の初期化
	*/
	private void Init() {
		gameClearFlg = false;
		gameOverFlg = false;
		reHomeCanvasShowFlg = false;
		gameOverWaitTime = Value.GAME_OVER_WAIT_TIME;
		reHomeCanvasWaitTime = Value.RE_HOME_CANVAS_WAIT_TIME;
		roundTableInsedFlg = false;
		pauseCanvas.GetComponent<Canvas>().enabled = false;
		SwitchReturnToHomeEnabled(false);
		gameClearCanvas.GetComponent<Canvas>().enabled = false;
		gameOverCanvas.GetComponent<Canvas>().enabled = false;
	}

	/***
	* ゲームクリア時のお金加算
	*/
	public void PlusMoney() {
		string moneyStr = statusCont.GetComponent<StatusControl>().GetMoney();
		// Both amounts are decimal strings; ulong.Parse throws on text that is not a non-negative
		// integer in range.
		ulong money = ulong.Parse(moneyStr);
		string mainSceneMoneyStr = statusCont.GetComponent<StatusControl>().GetMainSceneMoney();
		ulong mainSceneMoney = ulong.Parse(mainSceneMoneyStr);
		money = money + mainSceneMoney;
		// Caps the total: stored 100 plus pending 50 gives 150, unless MAX_MONEY is lower, in
		// which case MAX_MONEY is stored.
		if (Value.MAX_MONEY <= money) {
			money = Value.MAX_MONEY;
		}
		statusCont.GetComponent<StatusControl>().SetMoney(money.ToString());
		statusCont.GetComponent<StatusControl>().UpdateMoney();
		DestroyMoney();
	}

	/***
	* 獲得予定金額初期化
	*/
	public void DestroyMoney() {
		statusCont.GetComponent<StatusControl>().SetMainSceneMoney("0");
	}

	/***
	* 円卓を初回だけ生成
	*/
	public void RoundTableIns() {
		// Init clears this flag, so at most one round table is spawned per battle.
		if (!roundTableInsedFlg) {
			roundTableInsedFlg = true;
			Instantiate(roundTable);
		}
	}

	/***
	* 帰宅確認キャンバスの有効を切り替え
	*/
	public void SwitchReturnToHomeEnabled(bool enabledFlg) {
		getMoneyReturnToHomeCanvas.GetComponent<Canvas>().enabled = enabledFlg;
	}

	/***
	* 帰宅確認キャンバス表示遅延終了時に次の表示まで間隔を開けるために初期化
	*/
	public void InitReHomeCanvasWaitTime() {
		// Called when the prompt is declined, so the next prompt waits the full
		// RE_HOME_CANVAS_WAIT_TIME again.
		reHomeCanvasWaitTime = Value.RE_HOME_CANVAS_WAIT_TIME;
	}

	/***
	* メインシーンではない場合 check
	*/
	public bool IsNotMainScene() {
		// Missing references count as being outside the main scene.
		if (gameCont == null || homeGroup == null || mainGroup == null) {
			return true;
		}
		// Otherwise this is true only when the game controller reports another scene, the home
		// group is active and the main group is inactive. Any other mix counts as the main scene.
		if (!gameCont.GetComponent<GameControl>().IsScene(Value.MAIN_SCENE) && homeGroup.activeSelf && !mainGroup.activeSelf) {
			return true;
		}
		return false;
	}

	/***
	* ゲームクリアフラグ get
	*/
	public bool IsGameClearFlg() {
		return gameClearFlg;
	}

	/***
	* ゲームクリアフラグ set
	*/
	public void SetGameClearFlg(bool gameClearFlg) {
		this.gameClearFlg = gameClearFlg;
	}

	/***
	* ゲームオーバーフラグ get
	*/
	public bool IsGameOverFlg() {
		return gameOverFlg;
	}

	/***
	* ゲームオーバーフラグ set
	*/
	public void SetGameOverFlg(bool gameOverFlg) {
		this.gameOverFlg = gameOverFlg;
	}

	/***
	* 帰宅確認キャンバス表示フラグ set
	*/
	public void SetReHomeCanvasShowFlg(bool reHomeCanvasShowFlg) {
		this.reHomeCanvasShowFlg = reHomeCanvasShowFlg;
	}

	/***
	* ボスが存在するかを取得
	*/
	public bool IsBossExistFlg() {
		return bossExistFlg;
	}
}
