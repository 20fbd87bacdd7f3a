/*
 * Player state and controls. WASD adds to the rigidbody velocity each physics step, and a left
 * click fires toward the mouse while ammo lasts. Contact with an enemy or enemy bullet costs
 * health and starts iFrames frames of blinking invulnerability. At zero health the player is
 * hidden, its physics stop and UIManager shows the game-over panel. The class also holds money and
 * ammo, with the buy methods that coins and the store call; movement and shooting input is ignored
 * while Paused.paused is set.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed = 10f;  // speed of player
    public int health = 3;         // health of player
    public int ammo;               // current ammo player has
    public int money;              // money of player (used in store screen, will be given with killing enemies)
    public bool devMode;           // if this is active, enables developer cheats and shortcut keys
    public bool isAlive;           // whether or not the player is currently alive
    public int iFrames;            // how many frames the player will get after taking an extra damage after a hit
    private int iFrameTimer;   // tracks the number of remaining iFrames
    public GameObject bulletPrefab;//prefab for the player bullet

    public AudioClip shootAudio;
    public AudioClip hitAudio;
    public AudioClip killAudio;

    private void Start()
    {
        // Dev mode overrides the inspector values at startup.
        if (devMode)
        {
            ammo = 999;
            health = 999;
            money = 999999999;
        }
    }

    void FixedUpdate()
    {
        if (!Paused.paused)
        {

            Rigidbody2D rb = transform.GetComponent<Rigidbody2D>();

            // Each axis is -1, 0 or 1; opposite keys cancel, and diagonals are not normalized.
            Vector2 movement = new Vector2((Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0), (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0));

            // Input is added to velocity, not assigned, so any limit on speed has to come from the
            // Rigidbody2D's own settings.
            rb.velocity = rb.velocity + movement;
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Paused.PlayerTogglePause();
        }

        if (!Paused.paused && health > 0)
        {
            if (Input.GetMouseButtonDown(0) && ammo > 0)
            {
                Shoot();
            }
            if (iFrameTimer > 0)
            {
                // Toggles alpha between 1 and 0.2 every third frame while the timer counts down,
                // which makes the sprite blink.
                if(iFrameTimer % 3 == 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, gameObject.GetComponent<SpriteRenderer>().color.a > 0.2f ? 0.2f : 1);
                }
                iFrameTimer--;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }


            if (Input.GetKeyDown(KeyCode.R) && devMode)
            {
                GiveAmmo(100);
            }

            if (Input.GetKeyDown(KeyCode.I) && devMode)
            {
                GameObject.Find("UIManager").GetComponent<UIManager>().ActivatePanel("StorePanel");
            }

            if (Input.GetKeyDown(KeyCode.O) && devMode)
            {
                GameObject.Find("UIManager").GetComponent<UIManager>().ActivatePanel("EndOfWavePanel");
            }

        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        foreach (ContactPoint2D contact in collision.contacts)
        {
            // Checked per contact point. Once a hit leaves health above zero and iFrames is
            // positive, the timer is set and the remaining contacts of this collision do nothing.
            if (iFrameTimer <= 0)
            {
                if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "EnemyBullet")
                {
                    health--;
                    if (health > 0)
                    {
                        iFrameTimer = iFrames;
                        AudioSource playerAudio = gameObject.GetComponent<AudioSource>();
                        playerAudio.clip = hitAudio;
                        playerAudio.volume = 1;
                        playerAudio.Play();
                    }
                    else
                    {
                        AudioSource playerAudio = gameObject.GetComponent<AudioSource>();
                        playerAudio.clip = killAudio;
                        playerAudio.volume = 1;
                        playerAudio.Play();

                        // The player is hidden and its physics stopped, but the object stays in
                        // the scene, so other scripts' GameObject.Find("Player") still finds it
                        // and can read health.
                        gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        gameObject.GetComponent<Rigidbody2D>().simulated = false;
                        GameObject.Find("UIManager").GetComponent<UIManager>().ActivatePanel("GameOverPanel");
                    }
                }
            }
        }
    }

    private void Shoot()
    {
        ammo--;
        // Converts the mouse's screen position to world space through the main camera; the Vector2
        // cast drops z.
        Vector2 bulletDir = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.GetComponent<Rigidbody2D>().position;
        bulletDir.Normalize();

        GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);

        // Bullet speed reuses moveSpeed.
        bullet.GetComponent<Rigidbody2D>().velocity = bulletDir * moveSpeed;
        bullet.GetComponent<Rigidbody2D>().rotation = Mathf.Atan2(bulletDir.y, bulletDir.x)*Mathf.Rad2Deg;

        AudioSource playerAudio = gameObject.GetComponent<AudioSource>();
        playerAudio.clip = shootAudio;
        playerAudio.volume = .3f;
        playerAudio.Play();
    }

    public void GiveAmmo(int amnt)
    {
        ammo += amnt;
    }

    public void GiveHealth(int amnt)
    {
        health += amnt;
    }

    public void GiveMoney(int amnt)
    {
        money += amnt;
    }

    public void TakeMoney(int amnt)
    {
        money -= amnt;
    }

    public bool CanBuy(int price)
    {
        // Money equal to the price is enough.
        if(money < price)
        {
            return false;
        }
        return true;
    }

    public void BuyAmmo(int amount)
    {
        // Each round of ammo costs 2 money, so 10 ammo costs 20.
        if (CanBuy(amount * 2))
        {
            GiveAmmo(amount);
            TakeMoney(amount * 2);
        }
    }

    public int GetHealthPrice(int amnt)
    {
        // Sums amnt units that each cost one more than the last, starting at 24 + health. With
        // health 3, one unit costs 27 and ten cost 27 through 36, which is 315.
        return ((25 + health - 1) * amnt) + ((amnt * (amnt + 1)) / 2) - amnt;
    }

    public void BuyHealth(int amnt)
    {
        int price = GetHealthPrice(amnt);
        if (CanBuy(price))
        {
            GiveHealth(amnt);
            TakeMoney(price);
            // Prices depend on health, so the store labels are refreshed; an active object named
            // StorePanel must exist.
            GameObject.Find("StorePanel").GetComponent<StoreManager>().UpdateShieldPrice();
        }
    }
}
