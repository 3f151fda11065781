/*
 * Plays the game's sound effects from serialized AudioSources and throttles repeats. Each Play
 * method except the laser one plays its clip only when its wait timer is at or below zero. It then
 * resets that timer to between 0.1 and 0.5 seconds whether or not the clip played, and Update
 * counts every timer down by frame time. After the first play, a sound requested every frame stays
 * silent until requests pause for the full wait. Each frame, Update also applies GameControl's
 * mute flag to all sources and stops the laser sound outside the main scene.
 */
using UnityEngine;

/// <summary>
/// Needs an object named Name.GAME_CONT carrying GameControl, since Update reads it every frame.
/// All thirteen AudioSources must be assigned, because Update sets mute on each one without a null
/// check.
/// </summary>
public class SeControl : MonoBehaviour {

    /// <summary>
    /// Each source both plays and holds its clip: the Play methods pass the source's own clip to
    /// PlayOneShot, so the clip assigned in the Inspector is the one heard.
    /// </summary>
    [SerializeField]
    //剣レベルアップSE
    private AudioSource levelUpSe;

    [SerializeField]
    //ダメージSE
    private AudioSource damageSe;
    [SerializeField]
    //死SE
    private AudioSource diedSe;
    [SerializeField]
    //煙SE
    private AudioSource smokeSe;
    /// <summary>
    /// The laser source has no wait timer, so every FireLaserSePlay call plays it. It is also the
    /// only source Update stops when the scene is not the main scene.
    /// </summary>
    [SerializeField]
    //レーザーSE
    private AudioSource fireLaserSe;
    [SerializeField]
    //コインSE
    private AudioSource coinSe;
    [SerializeField]
    //笛SE
    private AudioSource whistleSE;
    [SerializeField]
    //敵矢ヒットSE
    private AudioSource arrowFlipSe;
    [SerializeField]
    //敵の石破壊SE
    private AudioSource stoneDestructionSe;
    [SerializeField]
    //敵の石着地SE
    private AudioSource stoneLandingSE;
    [SerializeField]
    //ジャンプSE
    private AudioSource jumpSE;
    [SerializeField]
    //着地SE
    private AudioSource landingSe;
    [SerializeField]
    //ごりら攻撃SE
    private AudioSource stoneAttackSe;

    /// <summary>
    /// Found once in Awake; Update then calls GetComponent&lt;GameControl&gt;() on it twice per
    /// frame, once for the scene check and once for the mute check.
    /// </summary>
    private GameObject gameCont;

    //剣レベルアップSE再生待ち時間
    private float levelUpSeWaitTime;
    //ダメージSE再生待ち時間
    private float damageSeWaitTime;
    //死SE再生待ち時間
    private float diedSeWaitTime;
    //煙SE再生待ち時間
    private float smokeSeWaitTime;
    //コインSE再生待ち時間
    private float coinSeWaitTime;
    //笛SE再生待ち時間
    private float whistleSeWaitTime;
    //敵矢ヒットSE再生待ち時間
    private float arrowFlipSeWaitTime;
    //敵の石破壊SE再生待ち時間
    private float stoneDestructionSeWaitTime;
    //敵の石着地SE再生待ち時間
    private float stoneLandingSeWaitTime;
    //ジャンプSE再生待ち時間
    private float jumpSeWaitTime;
    //着地SE再生待ち時間
    private float landingSeWaitTime;
    //ごりら攻撃SE再生待ち時間
    private float stoneAttackSeWaitTime;

    /// <summary>
    /// Awake runs before any Update, so gameCont is set by the first frame; GameObject.Find sees
    /// only active objects, so the game control object must be active at that point.
    /// </summary>
    void Awake(){
        gameCont = GameObject.Find(Name.GAME_CONT);
    }
	
	// Update is called once per frame
	void Update () {

        //ゲームのシーンがメインシーンではない時
        if(gameCont.GetComponent<GameControl>().IsScene(Value.MAIN_SCENE) == false){
            //レーザーSEを停止する
            fireLaserSe.Stop();
        }

        //ゲームの状態がミュートではない時
        if(gameCont.GetComponent<GameControl>().IsMuteFlg() == false){
            //ミュートを無効にする
            this.levelUpSe.mute          = false;
            // Mute is written every frame rather than on change, so the sources always follow the
            // flag within one frame, and a mute value set on these sources elsewhere is
            // overwritten on the next Update.
            this.damageSe.mute           = false;
            this.diedSe.mute             = false;
            this.smokeSe.mute            = false;
            this.fireLaserSe.mute        = false;
            this.coinSe.mute             = false;
            this.whistleSE.mute          = false;
            this.arrowFlipSe.mute        = false;
            this.stoneDestructionSe.mute = false;
            this.stoneLandingSE.mute     = false;
            this.jumpSE.mute             = false;
            this.landingSe.mute          = false;
            this.stoneAttackSe.mute      = false;
        }else{
            //ミュートを有効にする
            this.levelUpSe.mute          = true;
            this.damageSe.mute           = true;
            this.diedSe.mute             = true;
            this.smokeSe.mute            = true;
            this.fireLaserSe.mute        = true;
            this.coinSe.mute             = true;
            this.whistleSE.mute          = true;
            this.arrowFlipSe.mute        = true;
            this.stoneDestructionSe.mute = true;
            this.stoneLandingSE.mute     = true;
            this.jumpSE.mute             = true;
            this.landingSe.mute          = true;
            this.stoneAttackSe.mute      = true;
        }

        //剣レベルアップSE再生待ち時間が0より多い時
        if(0 < levelUpSeWaitTime){
            //再生待ち時間を減らす
            levelUpSeWaitTime -= Time.deltaTime;
        }
        //ダメージSE再生待ち時間が0より多い時
        if(0 < damageSeWaitTime){
            //再生待ち時間を減らす
            damageSeWaitTime -= Time.deltaTime;
        }
        //死SE再生待ち時間が0より多い時
        if(0 < diedSeWaitTime){
            //再生待ち時間を減らす
            diedSeWaitTime -= Time.deltaTime;
        }
        //煙SE再生待ち時間が0より多い時
        if(0 < smokeSeWaitTime){
            //再生待ち時間を減らす
            smokeSeWaitTime -= Time.deltaTime;
        }
        //コインSE再生待ち時間が0より多い時
        if(0 < coinSeWaitTime){
            //再生待ち時間を減らす
            coinSeWaitTime -= Time.deltaTime;
        }
        //笛SE再生待ち時間が0より多い時
        if(0 < whistleSeWaitTime){
            //再生待ち時間を減らす
            whistleSeWaitTime -= Time.deltaTime;
        }
        //敵矢ヒットSE再生待ち時間が0より多い時
        if(0 < arrowFlipSeWaitTime){
            //再生待ち時間を減らす
            arrowFlipSeWaitTime -= Time.deltaTime;
        }
        // Timers are decreased only while positive, so each stops at zero or slightly below, never
        // lower than minus one frame's deltaTime, and the Play methods' test of zero or less then
        // passes. Example: a 0.1 s wait at 60 fps (about 0.0167 s a frame) reaches zero after 6
        // frames.
        if(0 < stoneDestructionSeWaitTime){
            //再生待ち時間を減らす
            stoneDestructionSeWaitTime -= Time.deltaTime;
        }
        //敵の石着地SE再生待ち時間が0より多い時
        if(0 < stoneLandingSeWaitTime){
            //再生待ち時間を減らす
            stoneLandingSeWaitTime -= Time.deltaTime;
        }
        //ジャンプSE再生待ち時間が0より多い時
        if(0 < jumpSeWaitTime){
            //再生待ち時間を減らす
            jumpSeWaitTime -= Time.deltaTime;
        }
        //着地SE再生待ち時間が0より多い時
        if(0 < landingSeWaitTime){
            //再生待ち時間を減らす
            landingSeWaitTime -= Time.deltaTime;
        }
        //ごりら攻撃SE再生待ち時間が0より多い時
        if(0 < stoneAttackSeWaitTime){
            //再生待ち時間を減らす
            stoneAttackSeWaitTime -= Time.deltaTime;
        }

    }

    /** 剣レベルアップSE再生 **/
    public void LevelUpSePlay(){
        //剣レベルアップSE再生待ち時間が0以下の時
        if(levelUpSeWaitTime <= 0.0){
            //剣レベルアップSEを鳴らす
            levelUpSe.PlayOneShot(levelUpSe.clip);
        }
        //剣レベルアップSE再生待ち時間を設定する
        this.levelUpSeWaitTime = 0.15f;
    }

    /** ダメージSE再生 **/
    public void DamageSePlay()
    {
        //ダメージSE再生待ち時間が0以下の時
        if (damageSeWaitTime <= 0.0)
        {
            //ダメージSEを鳴らす
            damageSe.PlayOneShot(damageSe.clip);
        }
        //ダメージSE再生待ち時間を設定する
        this.damageSeWaitTime = 0.15f;
    }

    /** 死SE再生 **/
    public void DiedSePlay()
    {
        //死SE再生待ち時間が0以下の時
        if (diedSeWaitTime <= 0.0)
        {
            //死SEを鳴らす
            diedSe.PlayOneShot(diedSe.clip);
        }
        //死SE再生待ち時間を設定する
        this.diedSeWaitTime = 0.1f;
    }

    /** レーザーSE再生 **/
    public void FireLaserSePlay() {
        //レーザーSを鳴らす
        fireLaserSe.PlayOneShot(fireLaserSe.clip);
    }

    /** 煙SE再生 **/
    public void SmokeSePlay() {
        //煙SE再生待ち時間が0以下の時
        if(smokeSeWaitTime <= 0.0) {
            //煙SEを鳴らす
            smokeSe.PlayOneShot(smokeSe.clip);
        }
        //煙SE再生待ち時間を設定する
        this.smokeSeWaitTime = 0.1f;
    }

    /** コインSE再生 **/
    public void CoinSePlay(){
        //コインSE再生待ち時間が0以下の時
        if (coinSeWaitTime <= 0.0)
        {
            //コインSEを鳴らす
            coinSe.PlayOneShot(coinSe.clip);
        }
        //コインSE再生待ち時間を設定する
        this.coinSeWaitTime = 0.1f;
    }

    /** 笛SE再生 **/
    public void WhistleSePlay()
    {
        //笛SE再生待ち時間が0以下の時
        if (whistleSeWaitTime <= 0.0){
            //笛SEを鳴らす
            whistleSE.PlayOneShot(whistleSE.clip);
        }
        //笛SE再生待ち時間を設定する
        this.whistleSeWaitTime = 0.1f;
    }

    /** 敵矢ヒットSE再生 **/
    public void ArrowFlipSePlay(){
        //敵矢ヒットSE再生待ち時間が0以下の時
        if(arrowFlipSeWaitTime <= 0.0){
            //敵矢ヒットSEを鳴らす
            arrowFlipSe.PlayOneShot(arrowFlipSe.clip);
        }
        // Reset even when the sound was skipped, so hits closer together than 0.1 s keep extending
        // the silence instead of letting the sound play every 0.1 s.
        this.arrowFlipSeWaitTime = 0.1f;
    }

    /** 敵の石SE再生 **/
    public void StoneDestructionSePlay() {
        //敵の石破壊SE再生待ち時間が0以下の時
        if (stoneDestructionSeWaitTime <= 0.0)
        {
            //敵の石破壊SEを鳴らす
            stoneDestructionSe.PlayOneShot(stoneDestructionSe.clip);
        }
        //敵の石破壊SE再生待ち時間を設定する
        this.stoneDestructionSeWaitTime = 0.1f;
    }

    /** 敵の石着地SE再生 **/
    public void StoneLandingSePlay()
    {
        //敵の石着地SE再生待ち時間が0以下の時
        if(stoneLandingSeWaitTime <= 0){
            //敵の石着地SEを鳴らす
            stoneLandingSE.PlayOneShot(stoneLandingSE.clip);
        }
        //敵の石着地SE再生待ち時間を設定する
        this.stoneLandingSeWaitTime = 0.5f;

    }

    /** ジャンプSE再生 **/
    public void JumpSePlay()
    {
        //ジャンプSE再生待ち時間が0以下 時
        if (jumpSeWaitTime <= 0)
        {
            //ジャンプSEを鳴らす
            jumpSE.PlayOneShot(jumpSE.clip);
        }
        //ジャンプSE再生待ち時間を設定する
        this.jumpSeWaitTime = 0.1f;

    }

    /** 着地SE再生 **/
    public void LandingSePlay()
    {
        //着地SE再生待ち時間が0以下 時
        if (landingSeWaitTime <= 0)
        {
            //着地SEを鳴らす
            landingSe.PlayOneShot(landingSe.clip);
        }
        //着地SE再生待ち時間を設定する
        this.landingSeWaitTime = 0.1f;
    }

    /** ごりら攻撃SE再生 **/
    public void StoneAttackSePlay()
    {
        //ごりら攻撃SE再生待ち時間が0以下の時
        if (stoneAttackSeWaitTime <= 0)
        {
            //ごりら攻撃SEを鳴らす
            stoneAttackSe.PlayOneShot(stoneAttackSe.clip);
        }
        //ごりら攻撃SE再生待ち時間を設定する
        this.stoneAttackSeWaitTime = 0.1f;
    }

}
