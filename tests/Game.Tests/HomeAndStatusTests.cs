/*
 * Drives the home and status screens through Host clicks and waits, then reads the results from
 * the text dump that Host.Screen returns. Each test starts from Play.Start with its own prefs
 * text, so money and knight levels are set per test, and ends with Play.NoErrors to check that no
 * script threw. The status tests cover how levels are shown, level-up prices and refusals, press
 * feedback on the buttons, and saving progress to the prefs file.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeAndStatusTests {

    [Fact]
    public void StartShowsHomeWithMusicAndTurningTable() {
        Host host = Play.Start();
        host.Wait(1f);
        string screen = host.Screen();
        Assert.Contains("scene home", screen);
        Assert.Contains("music home", screen);
        Assert.Contains("HomeCanvas: [MainSceneMoveButton] [StatusSceneMoveButton] [GuideButton]", screen);
        // After one second of waiting the table's y angle sits near 30, and the range leaves room
        // for frame steps.
        Assert.InRange(Host.Get("HomeRoundTable").transform.localEulerAngles.y, 29.5f, 31.5f);
        Play.NoErrors();
    }

    [Fact]
    public void GuideOpensAndCloses() {
        Host host = Play.Start();
        Assert.True(host.Click(Name.GUIDE_BTN));
        Assert.Contains("[GuideReturnButton] <GuideImage>", host.Screen());
        Assert.DoesNotContain("[GuideButton]", host.Screen());
        // While the guide is open its button is hidden, so a click on it finds nothing and returns
        // false.
        Assert.False(host.Click(Name.GUIDE_BTN));
        Assert.True(host.Click(Name.GUIDE_RETURN_BTN));
        string screen = host.Screen();
        Assert.Contains("[GuideButton]", screen);
        Assert.DoesNotContain("GuideImage", screen);
        Play.NoErrors();
    }

    [Fact]
    public void StatusScreenShowsMoneyLevelsPricesAndGoesHome() {
        // With mage knight level 10 the screen shows LvMAX, a '-' price and no level-up button for
        // that knight, while levels left unset read Lv1.
        Host host = Play.Start("money=120\nmageKnightLevel=10\n");
        Assert.True(host.Click(Name.STATUS_SCENE_MOVE_BTN));
        host.Wait(0.5f);
        string screen = host.Screen();
        Assert.Contains("scene status", screen);
        Assert.Contains("MoneyText='120' SwordKnightLevelText='Lv1' ArcherKnightLevelText='Lv1' MageKnightLevelText='LvMAX'", screen);
        Assert.Contains("SwordKnightLevelUpMoneyText='50'", screen);
        Assert.Contains("MageKnightLevelUpMoneyText='-'", screen);
        Assert.DoesNotContain("[MageKnightLevelUpButton]", screen);

        // Going home takes between 0.2 and 0.4 seconds, since the scene is still status at the
        // first check and home at the second. The last click shows that the home buttons respond
        // again.
        Assert.True(host.Click(Name.RETURN_HOME_STATUS_BTN));
        host.Wait(0.2f);
        Assert.Contains("scene status", host.Screen());
        host.Wait(0.2f);
        Assert.Contains("scene home", host.Screen());
        Assert.True(host.Click(Name.STATUS_SCENE_MOVE_BTN));
        Play.NoErrors();
    }

    [Fact]
    public void LevelUpSpendsMoneyAndIsRefusedWithoutIt() {
        Host host = Play.Start("money=500");
        host.Click(Name.STATUS_SCENE_MOVE_BTN);
        host.Wait(0.5f);
        // From 500 the first level-up costs 50, which leaves 450 at Lv2, and the next price then
        // reads 100.
        Assert.True(host.Click(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON));
        host.Wait(0.1f);
        string screen = host.Screen();
        Assert.Contains("MoneyText='450' SwordKnightLevelText='Lv2'", screen);
        Assert.Contains("SwordKnightLevelUpMoneyText='100'", screen);

        // 100 and 200 more make it Lv4 with 150 left, short of the 300 for Lv5.
        Assert.True(host.Click(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON));
        host.Wait(0.1f);
        Assert.True(host.Click(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON));
        host.Wait(0.1f);
        Assert.Contains("MoneyText='150' SwordKnightLevelText='Lv4'", host.Screen());
        // With 150 against a 300 price the press is refused: the button stops taking raycasts and
        // clicks, its disabled image shows, and the money and level stay the same.
        Assert.False(host.Click(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON));
        Assert.False(Play.Get<Image>(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON).raycastTarget);
        Assert.False(Play.Get<Button>(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON).interactable);
        Assert.True(Play.Get<Image>(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON_DISABLED).enabled);
        Assert.Contains("<SwordKnightLevelUpButtonDisabled>", host.Screen());
        Assert.Contains("MoneyText='150' SwordKnightLevelText='Lv4'", host.Screen());
        Play.NoErrors();
    }

    [Fact]
    public void HeldLevelUpButtonLowersItsGroup() {
        Host host = Play.Start("money=500");
        host.Click(Name.STATUS_SCENE_MOVE_BTN);
        host.Wait(0.5f);
        Transform group = Host.Get(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON_GROUP).transform;
        float top = group.localPosition.y;
        // ButtonDown and ButtonUp are called directly so that the press is held across the wait.
        Play.Get<ButtonControl>(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON).ButtonDown();
        host.Wait(0.1f);
        // Holding the button lowers the whole archer group by 10 units, and releasing it puts the
        // group back at its starting height.
        Assert.Equal(top - 10f, group.localPosition.y);
        Play.Get<ButtonControl>(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON).ButtonUp();
        host.Wait(0.1f);
        Assert.Equal(top, group.localPosition.y);
        Play.NoErrors();
    }

    [Fact]
    public void ProgressIsSavedAndReadAtTheNextStart() {
        Host host = Play.Start("money=500");
        host.Click(Name.STATUS_SCENE_MOVE_BTN);
        host.Wait(0.5f);
        host.Click(Name.MAGE_KNIGHT_LEVEL_UP_BUTTON);
        host.Wait(0.1f);
        Assert.Contains("money=450", Play.Prefs());
        Assert.Contains("mageKnightLevel=2", Play.Prefs());

        // A new Host made without Play.Start keeps the same PLAYERPREFS path, so this start reads
        // what the level-up saved.
        host = new Host();
        host.Click(Name.STATUS_SCENE_MOVE_BTN);
        host.Wait(0.5f);
        Assert.Contains("MoneyText='450' SwordKnightLevelText='Lv1' ArcherKnightLevelText='Lv1' MageKnightLevelText='Lv2'", host.Screen());
        Play.NoErrors();
    }
}
