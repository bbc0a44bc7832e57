/*
 * Buys robot 1 from the store with 500 coins and checks the deduction, saved ownership, coin label
 * and success dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    [Fact]
    public void BuyingRobotOneDeductsItsCostAndOwnsIt()
    {
        Menu();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 500);
        Get<MainMenuHandler>("MainMenu").StoreClicked();
        var store = Get<RobotSelectionHandler>("Store");

        store.ArrowClicked(false);
        store.BuyClicked();
        store.YesClicked();

        // Robot 1 costs 300, as the exact-cost menu test also shows, so 500 leaves 200.
        Assert.Equal(200, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.robot1));
        Assert.Equal("200", Get<Text>("TotalCoins").text);
        Assert.True(Shown("PurchaseSuccessfulDialogue"));
    }
}
