/*
 * An enemy that circles the player. Each physics step it moves along the tangent to the player,
 * adding playerDrift times the unit vector toward the player. It reverses its orbit every 120 to
 * 239 frames. While the game is not paused it has a 1-in-100 chance each frame to fire at the
 * player, if it is within shootDistance on both axes and still simulated.
 */
using UnityEngine;

public class EnemyController : BaseEnemy
{
    public GameObject bulletPrefab;
    public float bulletSpeed = 6f;

    public int shootDistance = 10;

    public float playerDrift = .25f;

    private bool directionInverse = false;
    private int framesFromTurn = 0;
    /// <summary>
    /// Starts at 0, so the first Update flips directionInverse and picks a real interval.
    /// </summary>
    private int turnOnFrame = 0;

    public AudioClip shootAudio;
    // Start is called before the first frame update
    void Start()
    {
        // Ignores enemy bullets already in the scene; Shoot repeats this for bullets spawned
        // later.
        foreach (GameObject eBullet in GameObject.FindGameObjectsWithTag("EnemyBullet"))
        {
            Physics2D.IgnoreCollision(gameObject.GetComponent<Collider2D>(), eBullet.GetComponent<Collider2D>());
        }
    }
    void FixedUpdate()
    {
        Vector2 playerPos = GameObject.Find("Player").transform.position;
        Vector2 rbPos = transform.GetComponent<Rigidbody2D>().position;
        


        // Rotates the offset from the player by 90 degrees to get a tangent: an enemy at (3,0)
        // from the player gets (0,3), moving counterclockwise. oppPlayerDir points toward the
        // player.
        Vector2 playerDir = new Vector2(-(rbPos.y - playerPos.y), rbPos.x - playerPos.x);
        Vector2 oppPlayerDir = (playerPos - rbPos).normalized;
        playerDir.Normalize();
        if (directionInverse)
        {
            Move((-playerDir + oppPlayerDir * playerDrift).normalized);
        }
        else
        {
            Move((playerDir + oppPlayerDir * playerDrift).normalized);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!Paused.paused)
        {
            if (framesFromTurn >= turnOnFrame)
            {
                directionInverse = !directionInverse;
                framesFromTurn = 0;
                // Counted in Update frames, so the real time depends on frame rate; Random.Range
                // with ints excludes the upper bound, giving 120 to 239.
                turnOnFrame = Random.Range(60 * 2, 60 * 4);
            }
            else
            {
                framesFromTurn++;
            }

            GameObject player = GameObject.Find("Player");

            int rand = Random.Range(0, 100);
            // Range is checked per axis, so the area is a square, not a circle. simulated is false
            // once BaseEnemy has killed this enemy, so a dying enemy cannot fire.
            if (rand == 0 && 
                transform.position.x - player.transform.position.x < shootDistance && transform.position.x - player.transform.position.x > -shootDistance && 
                transform.position.y - player.transform.position.y < shootDistance && transform.position.y - player.transform.position.y > -shootDistance &&
                gameObject.GetComponent<Rigidbody2D>().simulated)
            {

                Shoot(player.transform.position);

            }
        }

    }

    private void Shoot(Vector2 playerPos)
    {

        Vector2 bulletDir = playerPos - transform.GetComponent<Rigidbody2D>().position;
        bulletDir.Normalize();

        GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);

        bullet.GetComponent<Rigidbody2D>().velocity = bulletDir * bulletSpeed;
        bullet.GetComponent<Rigidbody2D>().rotation = Mathf.Atan2(bulletDir.y, bulletDir.x) * Mathf.Rad2Deg;

        // The new bullet ignores every current Enemy, so enemy fire cannot hit enemies.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Physics2D.IgnoreCollision(bullet.GetComponent<Collider2D>(), enemy.GetComponent<Collider2D>());
        }

        // Also makes this enemy ignore all enemy bullets, including the one just fired.
        foreach (GameObject eBullet in GameObject.FindGameObjectsWithTag("EnemyBullet"))
        {
            Physics2D.IgnoreCollision(gameObject.GetComponent<Collider2D>(), eBullet.GetComponent<Collider2D>());
        }


        AudioSource enemyAudio = gameObject.GetComponent<AudioSource>();
        enemyAudio.clip = shootAudio;
        enemyAudio.volume = .5f;
        enemyAudio.Play();

    }
}
