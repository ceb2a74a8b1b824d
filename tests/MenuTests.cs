/*
 * Checks the main menu against saved progress. The shop unlocks its items once the counters reach
 * their limits, and a picked arrow, background and avatar are saved and then shown in the race
 * scene. The statistics and unlock labels print the saved numbers.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void CountersUnlockTheShopAndPicksShowInTheRace()
    {
        // Every seeded counter is below the value set after loading, so the shop must start with
        // all checked items locked.
        Seed(progress =>
        {
            progress.WinsRowSingle = progress.WinsRowLocal = progress.WinsRowOnline = 2;
            progress.TimesGameStarted = 24;
            progress.WinsSingle = progress.TimesOnline = 24;
            progress.TimesLocal = 9;
        });
        Do("load Main", "wait 0.02");
        Shop shop = Find<Shop>();
        AssertUnlocked(shop, false);
        GameManager.GM.WinsRowSingle = GameManager.GM.WinsRowLocal = GameManager.GM.WinsRowOnline = 3;
        GameManager.GM.TimesGameStarted = 50;
        GameManager.GM.WinsSingle = GameManager.GM.TimesOnline = 25;
        GameManager.GM.TimesLocal = 10;
        // One frame lets the shop read the raised counters from GameManager.GM, and the unlocking
        // is checked only after that frame.
        Do("wait 0.02");
        AssertUnlocked(shop, true);

        Do("Shop.SetArrow3", "Shop.SetBackground4", "wait 0.02");
        GameManager saved = Saved();
        // Only the picked arrow and background are set in the save, and the first ones are not.
        Assert.True(saved.Arrow3 && saved.Background4 && !saved.Arrow1 && !saved.Background1);
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == 3, Field<GameObject>(shop, "Arrow" + i + "Check").activeSelf);
            Assert.Equal(i == 4, Field<GameObject>(shop, "Background" + i + "Check").activeSelf);
        }
        // The shop's images are indexed from 0, so arrow 3 shows DotImage[2] and background 4
        // shows DotImage[3].
        Assert.Same(shop.DotImage[2], shop.CurrentMan.sprite);
        Assert.Same(shop.DotImage[3], shop.CurrentBull.sprite);

        Do("load Single", "wait 0.02");
        PlayerModel model = Find<PlayerModel>();
        PlayerWinModel winModel = Find<PlayerWinModel>();
        // In the race the arrow pick chooses the Man model and the background pick chooses the
        // Bull model, including each Bull's _5 copy, and every other level stays hidden.
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == 3, Field<GameObject>(model, "Man" + i).activeSelf && Field<GameObject>(winModel, "Man" + i).activeSelf);
            Assert.Equal(i == 4, Field<GameObject>(model, "Bull" + i).activeSelf && Field<GameObject>(model, "Bull" + i + "_5").activeSelf);
            Assert.Equal(i == 4, Field<GameObject>(winModel, "Bull" + i).activeSelf);
        }
    }

    [Fact]
    public void ThePickedAvatarIsSavedMarkedAndShownInTheRace()
    {
        Do("load Main", "wait 0.02", "AvatarSelection.SelectAvatar3", "wait 0.02");
        AvatarSelection avatars = Find<AvatarSelection>();
        // The avatar number is saved as picked, counting from 1, while AvatarImage is indexed from
        // 0.
        Assert.Equal(3, Saved().Avatar);
        Assert.Equal(avatars.Avatar3.position, avatars.AvatarSelected.transform.position);
        Assert.Same(avatars.AvatarImage[2], avatars.Current.sprite);

        Do("load Single", "wait 0.02");
        AvatarInGame avatar = Find<AvatarInGame>();
        Assert.Same(avatar.AvatarImage[2], avatar.Current.sprite);
    }

    [Fact]
    public void TheMenuLabelsShowTheSavedProgress()
    {
        Seed(progress =>
        {
            (progress.WinsSingle, progress.LossesSingle, progress.WinsLocal) = (5, 6, 4);
            (progress.LossesLocal, progress.WinsOnline, progress.LossesOnline) = (7, 3, 8);
            (progress.TimesGameStarted, progress.TimesLocal, progress.TimesOnline) = (63, 11, 2);
            progress.BestScore = 125.7f;
        });
        Do("load Main", "wait 0.02");
        StatisticsText statistics = Find<StatisticsText>();
        Assert.Equal(new[] { "5", "6", "4", "7", "3", "8" }, new[] { statistics.WinsSingle.text, statistics.LossesSingle.text,
            statistics.WinsLocal.text, statistics.LossesLocal.text, statistics.WinsOnline.text, statistics.LossesOnline.text });
        // A best score of 125.7 s shows as minutes and seconds, 02:05, with the fraction dropped.
        Assert.Equal("02:05", Label<BestDistance>());
        // Each unlock label prints a count over its target as count/target, and a count past its
        // target, such as 63/50, is shown as it is.
        Assert.Equal(new[] { "12/25", "63/50", "11/10", "2/25" }, new[] { Label<Bull2Unlock>(), Label<Bull3Unlock>(), Label<Bull4Unlock>(), Label<Bull5Unlock>() });
    }

    static string Label<T>() where T : Component
    {
        return Find<T>().GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Items 2 to 5 show their button in place of their condition panel once unlocked.
    /// </summary>
    static void AssertUnlocked(Shop shop, bool unlocked)
    {
        // Item 1 of each kind is left out, since it starts unlocked.
        foreach (string item in new[] { "Arrow2", "Arrow3", "Arrow4", "Arrow5", "Background2", "Background3", "Background4", "Background5" })
        {
            Assert.Equal(unlocked, Field<GameObject>(shop, item + "Button").activeSelf);
            Assert.Equal(!unlocked, Field<GameObject>(shop, item + "Condition").activeSelf);
        }
    }
}
