/*
 * Checks ScoreControl in a battle with the waves turned off, so only the test's own PlusScore
 * calls change the score.
 */
using UnityEngine;
using Xunit;

public class ScoreTests {

    [Fact]
    public void PlusScoreAddsUpToAtMost9999AndNothingOnceTheRoundIsLost() {
        Host host = Play.QuietBattle();
        ScoreControl score = Play.Get<ScoreControl>("ScoreControl");
        score.PlusScore(20f);
        score.PlusScore(5f);
        Assert.Equal(25f, score.GetScore());
        // 25 plus 9990 would be 10015, so the score stops at the 9999 cap.
        score.PlusScore(9990f);
        Assert.Equal(9999f, score.GetScore());

        Play.Get<MainSceneGameControl>(Name.MAIN_SCENE_GAME_CONT).SetGameOverFlg(true);
        // Once the game over flag is set, PlusScore leaves the score alone, even for a negative
        // amount.
        score.PlusScore(-100f);
        Assert.Equal(9999f, score.GetScore());
        Play.NoErrors();
    }

    [Fact]
    public void DisplayScoreShowsTheScoreForAMomentButNotAfterGameOver() {
        Host host = Play.QuietBattle();
        ScoreControl score = Play.Get<ScoreControl>("ScoreControl");
        score.PlusScore(42f);
        score.DisplayScore();
        Assert.Contains("ScoreCanvas(Clone): ScoreText='42'", host.Screen());
        // The score canvas is still up after 1.2 seconds and gone by 1.4.
        host.Wait(1.2f);
        Assert.Contains("ScoreCanvas(Clone)", host.Screen());
        host.Wait(0.2f);
        Assert.DoesNotContain("ScoreCanvas", host.Screen());

        Play.Get<MainSceneGameControl>(Name.MAIN_SCENE_GAME_CONT).SetGameOverFlg(true);
        // After game over, DisplayScore creates no canvas at all.
        score.DisplayScore();
        Assert.DoesNotContain("ScoreCanvas", host.Screen());
        Play.NoErrors();
    }
}
