/*
 * Checks enemy behaviour by playing the scene frame by frame: barrier placement, where and when
 * the two enemy kinds spawn, how they move and fire, how speed is capped, and how bullets wear an
 * enemy down to a coin. Each test starts from a freshly built scene, usually calls Begin to reach
 * play, then drives frames, clicks and keys and reads back positions, velocities, tags and
 * components.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void FourBarriersStandAroundTheArena()
    {
        Frames(1);
        var walls = Tagged("Barrier").Select(w => (w.transform.position.x, w.transform.position.y));
        // The sequence is compared in order, so the barriers must come back in this order as well
        // as at these places, each one unit outside the ±15 by ±10 spawn area checked below.
        Assert.Equal(new[] { (16f, 0f), (-16f, 0f), (0f, -11f), (0f, 11f) }, walls);
    }

    [Fact]
    public void BothKindsSpawnInsideTheArenaAwayFromThePlayerButNotWhilePausedOrDead()
    {
        Begin(spawning: true);
        // Begin normally sets 1e9 to stop spawning; a value this low makes both kinds appear
        // within the 120 frames.
        Spawner.spawnChance = 10;
        HashSet<GameObject> seen = new HashSet<GameObject>();
        for (int frame = 0; frame < 120; frame++)
        {
            Frames(1);
            // HashSet.Add is false for an object already seen, so each enemy is checked once, on
            // the first frame it exists.
            foreach (GameObject enemy in Tagged("Enemy").Where(seen.Add))
            {
                Vector2 fromPlayer = (Vector2)enemy.transform.position - player.GetComponent<Rigidbody2D>().position;
                Assert.InRange(enemy.transform.position.x, -15, 15);
                Assert.InRange(enemy.transform.position.y, -10, 10);
                // Fails only when both offsets are under 5, so the forbidden zone is a 10 by 10
                // square centred on the player.
                Assert.False(System.Math.Abs(fromPlayer.x) < 5 && System.Math.Abs(fromPlayer.y) < 5);
            }
        }
        Assert.Contains(seen, e => e.GetComponent<EnemyController>() != null);
        Assert.Contains(seen, e => e.GetComponent<Enemy2Controller>() != null);

        Press(KeyCode.P);
        Frames(100);
        // An equal count means no enemy was added or removed while paused, and the same holds
        // below with the player dead.
        Assert.Equal(seen.Count, Tagged("Enemy").Length);
        Press(KeyCode.P);
        player.health = 0;
        Frames(100);
        Assert.Equal(seen.Count, Tagged("Enemy").Length);
    }

    [Fact]
    public void TheShooterCirclesTurnsAndFiresTheChaserClosesInBothWithinMoveSpeed()
    {
        Begin();
        GameObject shooter = Object.Instantiate(Spawner.enemyPrefab, new Vector3(8, 0, 1), Quaternion.identity);
        GameObject chaser = Object.Instantiate(Spawner.enemy2Prefab, new Vector3(-8, 0, 1), Quaternion.identity);
        HashSet<bool> circling = new HashSet<bool>();
        GameObject shot = null;
        Vector2 aim = new Vector2();
        for (int frame = 0; frame < 300; frame++)
        {
            Frames(1);
            // The player stays at the origin because no key is held, so the negated shooter
            // position is the vector toward the player.
            Vector2 velocity = shooter.GetComponent<Rigidbody2D>().velocity, toPlayer = -(Vector2)shooter.transform.position;
            Assert.InRange(velocity.magnitude, 0, 4.0001f);
            Assert.InRange(chaser.GetComponent<Rigidbody2D>().velocity.magnitude, 0, 4.0001f);
            // The cross product's sign says which side of the motion the player lies on, e.g.
            // velocity (0,1) with toPlayer (-8,0) gives 8 > 0; both signs appearing after frame 30
            // shows the shooter changes its turn.
            if (frame > 30) circling.Add(velocity.x * toPlayer.y - velocity.y * toPlayer.x > 0);
            // The aim is recorded only on the frame the first enemy bullet is found, as the vector
            // from that bullet to the player.
            if (shot == null && (shot = Tagged("EnemyBullet").FirstOrDefault()) != null) aim = -(Vector2)shot.transform.position;
        }
        Assert.Equal(2, circling.Count);
        Assert.True(chaser.transform.position.x > -4);

        Assert.NotNull(shot);
        Vector2 flight = shot.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(6, flight.magnitude, 3);
        // The cosine between aim and flight must exceed 0.99, which keeps the shot within about 8
        // degrees of the player.
        Assert.True((aim.x * flight.x + aim.y * flight.y) / aim.magnitude / 6 > 0.99f);
        Frames(182);
        Assert.DoesNotContain(shot, Tagged("EnemyBullet"));
    }

    [Fact]
    public void AnEnemyOverMoveSpeedSlowsByItsDragDownToMoveSpeed()
    {
        Begin();
        GameObject enemy = Spawn(Spawner.enemy2Prefab, 8, 8);
        // Spawn zeroed accSpeed as well, so only drag changes the speed here.
        enemy.GetComponent<BaseEnemy>().moveSpeed = 19.85f;
        Rigidbody2D body = enemy.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, 20);
        Frames(1);
        // The speed falls from 20 by 0.1 to 19.9; on the next frame the fall stops at 19.85, the
        // moveSpeed, instead of reaching 19.8.
        Assert.Equal(19.9f, body.velocity.magnitude, 3);
        Frames(1);
        Assert.Equal(19.85f, body.velocity.magnitude, 3);
    }

    [Fact]
    public void EachBulletTakesAHealthAndDarkensAndAtZeroACoinDropsAndTheEnemyGoes()
    {
        Begin();
        GameObject enemy = Spawn(Spawner.enemy2Prefab, 4, 0);
        for (int hits = 1; hits <= 3; hits++)
        {
            // The camera follows the player at the origin, so this click lands on the enemy at
            // world (4,0).
            Click(4, 0);
            Frames(30);
            Assert.Equal(3 - hits, enemy.GetComponent<BaseEnemy>().health);
        }
        // After three hits the red channel is 1/3, the enemy stops simulating, and the coin drops
        // at its x.
        Assert.Equal(1 / 3f, enemy.GetComponent<SpriteRenderer>().color.r, 3);
        Assert.False(enemy.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(4, Assert.Single(Tagged("Coin")).transform.position.x);
        Frames(31);
        Assert.Empty(Tagged("Enemy"));
    }
}
