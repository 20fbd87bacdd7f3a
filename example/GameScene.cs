// The game's scene and prefabs, built in code: the part that the scene file and the inspector play in Unity.
// Art and sounds are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every object of the Game scene in code. Objects made with inScene false are prefabs: they
/// stay out of the scene and only serve as templates for Instantiate or Resources.Load.
/// </summary>
public static class GameScene
{
    public const string Name = "Game";
    /// <summary>
    /// Program's Screen lists those of these names that GameObject.Find finds active, so a panel
    /// that is missing from here is never reported.
    /// </summary>
    public static readonly string[] Panels = { "MenuPanel", "InGamePanel", "StorePanel", "EndOfWavePanel", "GameOverPanel" };

    // Gives the scene to SceneManager under its name, so that Start Over loads it afresh, and loads it.
    public static void Load(bool devMode)
    {
        // The lambda captures devMode, so each later LoadScene of this name rebuilds the scene
        // with the same setting.
        SceneManager.builders[Name] = () => Build(devMode);
        SceneManager.LoadScene(Name);
    }

    static void Build(bool devMode)
    {
        // Prefab bodies are made with inScene false. Program counts the tag hurtEnemy as the
        // player's bullets, and the size 0.3 gives a 0.3 by 0.3 collision box.
        GameObject bullet = Body("Bullet", "hurtEnemy", 0.3f, false);
        bullet.AddComponent<BulletController>().lifetime = 2;
        GameObject enemyBullet = Body("EnemyBullet", "EnemyBullet", 0.3f, false);
        enemyBullet.AddComponent<EnemyBulletController>();
        // Both enemy prefabs share the stats set in Enemy; only the shooter is given a bullet
        // prefab and a shoot sound.
        EnemyController shooter = Enemy<EnemyController>("Enemy");
        shooter.bulletPrefab = enemyBullet;
        shooter.shootAudio = new AudioClip();
        Enemy2Controller chaser = Enemy<Enemy2Controller>("Enemy2");
        // The barrier has no Rigidbody2D, so Physics2D still counts its collider, but it only
        // reports overlaps with a simulated body. It acts as a fixed wall.
        GameObject barrier = new GameObject("Barrier", false) { tag = "Barrier" };
        barrier.AddComponent<BoxCollider2D>();
        barrier.AddComponent<SpriteRenderer>();
        GameObject coin = new GameObject("Coin", false) { tag = "Coin" };
        coin.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        coin.AddComponent<BoxCollider2D>().isTrigger = true;
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<AudioSource>();
        CoinController coinController = coin.AddComponent<CoinController>();
        Resources.prefabs["Prefabs/Coin"] = coin;

        // The player is the only Body made straight into the scene. Drag 5 scales velocity by 1/(1
        // + 5/60) ≈ 0.923 each physics step at timeScale 1.
        GameObject playerObject = Body("Player", "Player", 1, true);
        playerObject.GetComponent<Rigidbody2D>().drag = 5;
        PlayerController player = playerObject.AddComponent<PlayerController>();
        player.moveSpeed = 10;
        player.health = 3;
        player.ammo = 20;
        player.iFrames = 60;
        player.devMode = devMode;
        player.bulletPrefab = bullet;
        player.shootAudio = new AudioClip();
        player.hitAudio = new AudioClip();
        player.killAudio = new AudioClip();

        // The MainCamera tag is what Camera.main searches for.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().player = playerObject.transform;

        // The arena is scaled 30 by 20, and spawnBoundries is given the barrier prefab to place.
        GameObject arena = new GameObject("Arena");
        arena.transform.localScale = new Vector3(30, 20, 1);
        arena.AddComponent<spawnBoundries>().barrierPrefab = barrier;
        GameObject spawnerObject = new GameObject("EnemySpawner");
        spawnerObject.AddComponent<AudioSource>();
        EnemySpawner spawner = spawnerObject.AddComponent<EnemySpawner>();
        spawner.enemyPrefab = shooter.gameObject;
        spawner.enemy2Prefab = chaser.gameObject;
        spawner.spawnChance = 100;
        new GameObject("WaveManager").AddComponent<WaveManager>();
        new GameObject("Paused").AddComponent<Paused>();

        GameObject uiObject = new GameObject("UIManager");
        UIManager ui = uiObject.AddComponent<UIManager>();
        ui.loseHeart = uiObject.AddComponent<Animation>();
        ui.MainPanel = new GameObject("MainPanel");
        ui.MainPanel.AddComponent<Image>();
        // WaveText is a root object, not a child of any panel, so hiding a panel never hides it.
        new GameObject("WaveText").AddComponent<Text>();

        ui.MenuPanel = new GameObject("MenuPanel");
        // Button actions are plain delegates. Program's "button NAME" command invokes them
        // directly.
        Button("Play", ui.MenuPanel, () => ui.ActivatePanel("InGamePanel"));

        ui.InGamePanel = new GameObject("InGamePanel");
        Label<AmmoTextController>("AmmoText", ui.InGamePanel);
        Label<CoinTextManager>("CoinText", ui.InGamePanel);
        Label<ShieldTextManager>("ShieldText", ui.InGamePanel);

        ui.StorePanel = new GameObject("StorePanel");
        StoreManager store = ui.StorePanel.AddComponent<StoreManager>();
        store.shieldTextPrice1 = Label<Text>("ShieldPrice1", ui.StorePanel);
        store.shieldTextPrice10 = Label<Text>("ShieldPrice10", ui.StorePanel);
        Label<CoinWorthTextManager>("CoinWorthText", ui.StorePanel);
        Label<CoinWorthPriceTextManager>("CoinWorthPriceText", ui.StorePanel);
        // These closures capture the live in-scene player, so clicks change its state.
        Button("BuyAmmo", ui.StorePanel, () => player.BuyAmmo(10));
        Button("BuyShield1", ui.StorePanel, () => player.BuyHealth(1));
        Button("BuyShield10", ui.StorePanel, () => player.BuyHealth(10));
        // This is bound to the coin prefab's component, not to any coin clone in the scene.
        Button("BuyCoinWorth", ui.StorePanel, coinController.BuyIncreaseWorth);
        Button("Done", ui.StorePanel, () => ui.ActivatePanel("InGamePanel"));

        ui.EndOfWavePanel = new GameObject("EndOfWavePanel");
        ui.EndOfWavePanel.AddComponent<EndOfWavePanelManager>();
        Button("Store", ui.EndOfWavePanel, () => ui.ActivatePanel("StorePanel"));
        Button("NextWave", ui.EndOfWavePanel, () => ui.ActivatePanel("InGamePanel"));

        ui.GameOverPanel = new GameObject("GameOverPanel");
        Button("StartOver", ui.GameOverPanel, ui.StartOver);
    }

    /// <summary>
    /// The scale doubles as the collider's box size in the stub physics. Every body gets a
    /// Rigidbody2D, a BoxCollider2D, a SpriteRenderer and an AudioSource.
    /// </summary>
    static GameObject Body(string name, string tag, float size, bool inScene)
    {
        GameObject body = new GameObject(name, inScene) { tag = tag };
        body.transform.localScale = new Vector3(size, size, 1);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<AudioSource>();
        return body;
    }

    static T Enemy<T>(string name) where T : BaseEnemy
    {
        T enemy = Body(name, "Enemy", 1, false).AddComponent<T>();
        enemy.health = 3;
        enemy.moveSpeed = 4;
        enemy.accSpeed = 0.3f;
        enemy.drag = 0.1f;
        enemy.hitAudio = new AudioClip();
        enemy.killAudio = new AudioClip();
        return enemy;
    }

    /// <summary>
    /// The child is always put in the scene. Because it is parented to the panel, it is only
    /// active, and findable by name, while the panel is active.
    /// </summary>
    static GameObject Child(string name, GameObject panel)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = panel.transform;
        return child;
    }

    /// <summary>
    /// Text is always added; T is added as well unless T is Text, so a plain label gets one Text,
    /// not two. The GameObject is returned, not the T component.
    /// </summary>
    static GameObject Label<T>(string name, GameObject panel) where T : Component
    {
        GameObject label = Child(name, panel);
        label.AddComponent<Text>();
        if (typeof(T) != typeof(Text)) label.AddComponent<T>();
        return label;
    }

    static void Button(string name, GameObject panel, Action click)
    {
        Child(name, panel).AddComponent<Button>().onClick = click;
    }
}
