/*
 * Checks player movement, shooting, damage with its immune flashing, and coin pickup by holding
 * keys, clicking, and placing enemies, bullets and coins near the player at the origin.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void KeysMoveThePlayerWhomTheCameraFollowsButNotWhileHaltedOrPaused()
    {
        // Before Play, time is halted, so ten frames with D held leave the player at x 0.
        Frames(10, KeyCode.D);
        Assert.Equal(0, player.transform.position.x);
        Begin();
        Frames(30, KeyCode.D, KeyCode.W);
        Vector3 moved = player.transform.position;
        Assert.True(moved.x > 1 && moved.y > 1);
        // The camera is compared on x and y only, so its z may differ from the player's.
        Assert.Equal(moved.x, Camera.main.transform.position.x);
        Assert.Equal(moved.y, Camera.main.transform.position.y);

        Press(KeyCode.P);
        Vector3 paused = player.transform.position;
        Frames(30, KeyCode.D);
        Assert.Equal(paused, player.transform.position);
    }

    [Fact]
    public void AClickFiresABulletTowardTheMouseThatExpiresAndNeedsAmmo()
    {
        Begin();
        // The camera sits at the origin, so the bullet flies toward (3,4); a velocity of (6,8)
        // means speed 10 along that unit direction (0.6, 0.8).
        Click(3, 4);
        GameObject bullet = Assert.Single(Tagged("hurtEnemy"));
        Assert.Equal(6, bullet.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(8, bullet.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(19, player.ammo);
        // By 122 frames after firing, the bullet has expired.
        Frames(122);
        Assert.Empty(Tagged("hurtEnemy"));

        player.ammo = 0;
        Click(3, 4);
        Assert.Empty(Tagged("hurtEnemy"));
    }

    [Fact]
    public void TouchesHurtThenTheFlashingPlayerIsImmuneAndAtZeroTheGameIsOver()
    {
        Begin();
        Spawn(Spawner.enemy2Prefab, 0.5f, 0);
        Frames(1);
        Assert.Equal(2, player.health);
        // An alpha of 0.2 marks the immune flashing after a hit; after the 60 frames below it is
        // back to 1 and the second touch has taken nothing.
        Assert.Equal(0.2f, player.GetComponent<SpriteRenderer>().color.a);

        Spawn(Spawner.enemy2Prefab, -0.5f, 0);
        Frames(60);
        Assert.Equal(2, player.health);
        Assert.Equal(1, player.GetComponent<SpriteRenderer>().color.a);

        Spawn(Spawner.enemyPrefab.GetComponent<EnemyController>().bulletPrefab, 0, 0.5f);
        // After the immunity ends, the enemy bullet and the last enemy bring health from 2 to 0.
        Frames(61);
        Spawn(Spawner.enemy2Prefab, 0, -0.5f);
        Frames(1);
        Assert.Equal(0, player.health);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void ACoinGivesTheWorthThatHeldWhenItDroppedAndGoes()
    {
        Begin();
        CoinController.currentWorth = 2;
        // The worth is set to 2 before the coin exists and to 7 after, so the money gained shows
        // which value the coin keeps.
        Object.Instantiate(Resources.Load("Prefabs/Coin"), new Vector3(3, 0, 1), Quaternion.identity);
        CoinController.currentWorth = 7;
        Frames(40, KeyCode.D);
        Assert.Equal(2, player.money);
        Frames(31);
        Assert.Empty(Tagged("Coin"));
    }
}
