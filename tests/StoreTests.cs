using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    [Fact]
    public void BuyingRobotOneDeductsItsCostAndOwnsIt()
    {
        PlayerLoop.Unload();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 500);
        RobotSelectionHandler store = null;
        PlayerLoop.Build(() =>
        {
            new GameObject("Sound").AddComponent<SoundManager>();
            var go = new GameObject("Store");
            go.SetActive(false);
            store = go.AddComponent<RobotSelectionHandler>();
            GameObject Ui<T>() where T : Component, new() { var o = new GameObject(); o.AddComponent<T>(); return o; }
            store.locks = new[] { new GameObject(), new GameObject() };
            store.robotSprites = new[] { new GameObject(), new GameObject(), new GameObject() };
            store.stamina = Ui<Image>().GetComponent<Image>();
            store.health = Ui<Image>().GetComponent<Image>();
            store.energy = Ui<Image>().GetComponent<Image>();
            store.power = Ui<Image>().GetComponent<Image>();
            store.cost = Ui<Text>().GetComponent<Text>();
            store.totalCoinsText = Ui<Text>().GetComponent<Text>();
            store.staminaDetails = store.healthDetails = store.energyDetails = store.powerDetails = new[] { 0.3f, 0.6f, 0.9f };
            store.costDetails = new[] { 0, 300, 600 };
            store.selectButton = Ui<Button>();
            store.unloackAllButton = Ui<Button>();
            store.rightArrow = Ui<Button>();
            store.leftArrow = Ui<Button>();
            store.confirmationDialogue = new GameObject();
            store.purchaseSuccessfulDialogue = new GameObject();
            store.notEnoughCoinsDialogue = new GameObject();
            store.selectedImage = new GameObject();
        });
        store.gameObject.SetActive(true);

        store.ArrowClicked(false);
        store.BuyClicked();
        store.YesClicked();

        Assert.Equal(200, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.robot1));
        Assert.Equal("200", store.totalCoinsText.text);
        Assert.True(store.purchaseSuccessfulDialogue.activeSelf);
    }
}
