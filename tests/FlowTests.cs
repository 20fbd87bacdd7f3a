/*
 * Checks the game's flow between panels: the opening menu, pausing, quitting, and starting over
 * after death. A separate class rebuilds the scene in dev mode to check its rich start and key
 * shortcuts.
 */
using UnityEngine;
using Xunit;

public class FlowTests : Play
{
    [Fact]
    public void MenuHaltsTheGameAndIgnoresPUntilPlay()
    {
        Frames(1);
        Assert.True(Shown("MenuPanel"));
        Assert.False(Shown("InGamePanel"));
        // The menu already holds pause and a time scale of 0, and P leaves both unchanged.
        Press(KeyCode.P);
        Assert.True(Paused.paused);
        Assert.Equal(0, Time.timeScale);

        Button("Play");
        Assert.True(Shown("InGamePanel"));
        Assert.False(Shown("MenuPanel"));
        Assert.False(Paused.paused);
        Assert.Equal(1, Time.timeScale);
        // Play also makes the main panel fully transparent.
        Assert.Equal(0, Find<UnityEngine.UI.Image>("MainPanel").color.a);
    }

    [Fact]
    public void PPausesAndResumesARunningGame()
    {
        Begin();
        Press(KeyCode.P);
        Assert.True(Paused.paused);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.P);
        Assert.False(Paused.paused);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeQuits()
    {
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Begin();
        Assert.False(quit);
        Press(KeyCode.Escape);
        // The handler is removed before the assertion so that a failing assert cannot leave it on
        // the static event for later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void StartOverAfterDeathLoadsTheSceneAfreshAndResetsCoinValue()
    {
        Begin();
        CoinController.currentWorth = 3;
        CoinController.increaseWorthPrice = 15;
        player.health = 1;
        // An enemy half a unit away touches the player in the first frame, taking the last health.
        Spawn(Spawner.enemy2Prefab, 0.5f, 0);
        Frames(1);
        Assert.True(Shown("GameOverPanel"));

        Button("StartOver");
        PlayerController fresh = Find<PlayerController>("Player");
        Assert.NotSame(player, fresh);
        Assert.Equal(3, fresh.health);
        Assert.True(Shown("MenuPanel"));
        Assert.False(Shown("GameOverPanel"));
        // LoadScene keeps static fields, so these zeros come from the StartOver handling rather
        // than from the reload itself.
        Assert.Equal(0, CoinController.currentWorth);
        Assert.Equal(0, CoinController.increaseWorthPrice);
    }

    [Fact]
    public void ShortcutKeysDoNothingWithoutDevMode()
    {
        Begin();
        Press(KeyCode.R);
        Press(KeyCode.I);
        Press(KeyCode.O);
        // Ammo stays at the starting 20, and neither panel opens.
        Assert.Equal(20, player.ammo);
        Assert.False(Shown("StorePanel") || Shown("EndOfWavePanel"));
    }
}

public class DevModeTests : Play
{
    /// <summary>
    /// The flag reaches GameScene.Load through the base constructor before each test.
    /// </summary>
    public DevModeTests() : base(devMode: true)
    {
    }

    [Fact]
    public void DevModeStartsRichAndOpensPanelsFromKeys()
    {
        Begin();
        Assert.Equal((999, 999, 999999999), (player.ammo, player.health, player.money));
        Press(KeyCode.R);
        // R adds 100 ammo: 999 becomes 1099.
        Assert.Equal(1099, player.ammo);
        Press(KeyCode.I);
        Assert.True(Shown("StorePanel"));
        // Done closes the store before O is pressed.
        Button("Done");
        Press(KeyCode.O);
        Assert.True(Shown("EndOfWavePanel"));
    }
}
