using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene as example/ builds it and plays it through the stand-in's frames and input.
public abstract class Play
{
    protected PlayerController player;

    protected Play(bool devMode = false)
    {
        // A fixed seed makes spawn positions and enemy kinds repeat across runs.
        Random.InitState(1);
        // Held keys are global and would otherwise leak between tests.
        Input.held.Clear();
        // Static coin values outlive scene loads.
        CoinController.ResetStaticValues();
        GameScene.Load(devMode);
        player = Find<PlayerController>("Player");
    }

    protected static EnemySpawner Spawner => Find<EnemySpawner>("EnemySpawner");

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    protected static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        // The keys are held for every frame of the run and released after it.
        Input.held.UnionWith(keys);
        for (int i = 0; i < count; i++) Application.RunFrame();
        Input.held.Clear();
    }

    protected static void Press(KeyCode key)
    {
        Input.down.Add(key);
        Frames(1);
    }

    protected static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        Input.leftButtonDown = true;
        Frames(1);
    }

    protected static void Button(string name)
    {
        Find<Button>(name).onClick();
        Frames(1);
    }

    // The menu's first frame, then Play; no enemy spawns unless the test asks for them.
    protected static void Begin(bool spawning = false)
    {
        // With a chance this large, an enemy practically never spawns.
        if (!spawning) Spawner.spawnChance = 1e9f;
        Frames(1);
        Button("Play");
    }

    // An instance of a prefab at that place; an enemy is made to stand still, as an inspector could.
    protected static GameObject Spawn(GameObject prefab, float x, float y)
    {
        // z = 1, the same depth the tests use for every spawned object.
        GameObject spawned = Object.Instantiate(prefab, new Vector3(x, y, 1), Quaternion.identity);
        BaseEnemy enemy = spawned.GetComponent<BaseEnemy>();
        // With both speeds at zero the enemy stays where it was placed.
        if (enemy != null) enemy.moveSpeed = enemy.accSpeed = 0;
        return spawned;
    }
}
