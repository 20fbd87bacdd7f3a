/*
 * Checks wave timing and pay, the end-of-wave panel's button lock, store prices and purchases, and
 * the HUD texts. Tests reach panels through UIManager.ActivatePanel or buttons and compare
 * displayed strings with player fields and CoinController's statics.
 */
using UnityEngine;
using Xunit;

public class WaveAndStoreTests : Play
{
    [Fact]
    public void After600FramesOfPlayTheWaveEndsWithPayAndCleanUpAndTheNextIs180Longer()
    {
        Begin();
        Spawn(Spawner.enemyPrefab, 10, 8);
        Spawn(Spawner.enemyPrefab.GetComponent<EnemyController>().bulletPrefab, -10, 8);
        // The Play button's frame in Begin counts too, so 1 + 598 + 1 frames make the 600-frame
        // wave.
        Frames(598);
        Assert.Equal("WAVE 0", Text("WaveText"));
        Frames(1);
        Assert.Equal("WAVE 1", Text("WaveText"));
        Assert.Equal(50, player.money);
        Assert.True(Shown("EndOfWavePanel"));
        Assert.Empty(Tagged("Enemy"));
        Assert.Empty(Tagged("EnemyBullet"));
        // The spawn chance is scaled by 0.85 at a wave's end: 1e9 becomes 8.5e8.
        Assert.Equal(1e9f * 0.85f, Spawner.spawnChance);

        // The 61 frames wait out the 60-frame lock on the end-of-wave buttons.
        Frames(61);
        Button("NextWave");
        // The NextWave frame plus 778 + 1 gives 780 frames, 180 more than the first wave.
        Frames(778);
        Assert.Equal("WAVE 1", Text("WaveText"));
        Frames(1);
        Assert.Equal("WAVE 2", Text("WaveText"));
    }

    [Fact]
    public void EndOfWaveButtonsAreLockedFor60FramesEachTimeThePanelShows()
    {
        Begin();
        UIManager ui = Find<UIManager>("UIManager");
        ui.ActivatePanel("EndOfWavePanel");
        Frames(60);
        Assert.False(Find<UnityEngine.UI.Button>("Store").interactable);
        Frames(1);
        Assert.True(Find<UnityEngine.UI.Button>("NextWave").interactable);
        Button("Store");
        Assert.True(Shown("StorePanel"));
        // Showing the panel again restarts the lock, so one frame later Store is disabled again.
        ui.ActivatePanel("EndOfWavePanel");
        Frames(1);
        Assert.False(Find<UnityEngine.UI.Button>("Store").interactable);
    }

    [Fact]
    public void TheStoreSellsAmmoShieldAndCoinValueOnlyForEnoughCoins()
    {
        Begin();
        player.money = 100;
        Find<UIManager>("UIManager").ActivatePanel("StorePanel");
        Assert.Equal(("27", "315"), (Text("ShieldPrice1"), Text("ShieldPrice10")));
        Button("BuyAmmo");
        // Ten ammo costs 20: 20 ammo becomes 30 and 100 coins become 80.
        Assert.Equal((30, 80), (player.ammo, player.money));
        Button("BuyShield1");
        // One shield costs 27, leaving 53, and both prices then rise, to 28 and 325.
        Assert.Equal((4, 53), (player.health, player.money));
        Assert.Equal(("28", "325"), (Text("ShieldPrice1"), Text("ShieldPrice10")));
        Button("BuyShield10");
        // At 325 the ten-shield buy is refused with 53 coins, leaving health and money as they
        // were.
        Assert.Equal((4, 53), (player.health, player.money));
        Button("BuyCoinWorth");
        Button("BuyCoinWorth");
        // The coin value price starts at 0 after the reset, so the first buy is free and sets it
        // to 5; the second costs 5 and sets 10, so 53 becomes 48.
        Assert.Equal((2, 10, 48), (CoinController.currentWorth, CoinController.increaseWorthPrice, player.money));

        player.money = 9;
        Button("BuyCoinWorth");
        Button("BuyAmmo");
        // With 9 coins, neither coin value (price 10) nor ammo (price 20) can be bought.
        Assert.Equal((2, 30, 9), (CoinController.currentWorth, player.ammo, player.money));
    }

    [Fact]
    public void TheHudFollowsAmmoCoinsShieldAndCoinValue()
    {
        Begin();
        // ShieldText shows one less than health, so a health of 3 shows 2 and, further down, 5
        // shows 4.
        Assert.Equal(("20", "0", "2", "WAVE 0"), (Text("AmmoText"), Text("CoinText"), Text("ShieldText"), Text("WaveText")));
        Click(1, 0);
        player.money = 7;
        player.health = 5;
        Find<UIManager>("UIManager").ActivatePanel("StorePanel");
        Button("BuyCoinWorth");
        Assert.Equal(("19", "7", "4"), (Text("AmmoText"), Text("CoinText"), Text("ShieldText")));
        // The free first buy leaves the coin text at 7 and the next price at 5.
        Assert.Equal(("Coin Value: 1", "5"), (Text("CoinWorthText"), Text("CoinWorthPriceText")));
    }
}
