/*
 * Shared enemy behaviour. Each hit from an object tagged hurtEnemy costs one health, darkens the
 * red tint and plays a hit sound. The last hit instead drops a coin, hides the enemy and destroys
 * it half a second later. Subclasses steer by calling Move, which pushes the rigidbody toward a
 * direction, caps speed at moveSpeed and bleeds off any excess by drag.
 */
using UnityEngine;

public class BaseEnemy : MonoBehaviour
{
    public int health;
    public float moveSpeed;
    public float accSpeed;
    public float drag;

    protected int lastHit;

    public AudioClip hitAudio;
    public AudioClip killAudio;
    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "hurtEnemy")
        {
            // Repeated contacts from the same object, matched by instance ID, count once; touching
            // a different object in between lets it hit again.
            if (collision.gameObject.GetInstanceID() != lastHit)
            {
                health--;
                if (health > 0)
                {
                    // Red follows health: health 2 gives 2/3 red and health 1 gives 1/3.
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(health / 3f, 0, 0);
                    AudioSource enemyAudio = gameObject.GetComponent<AudioSource>();
                    enemyAudio.clip = hitAudio;
                    enemyAudio.volume = 1;
                    enemyAudio.Play();
                }
                else
                {
                    AudioSource enemyAudio = gameObject.GetComponent<AudioSource>();
                    enemyAudio.clip = killAudio;
                    enemyAudio.volume = 1;
                    enemyAudio.Play();

                    Instantiate(Resources.Load("Prefabs/Coin"), new Vector3(transform.position.x, transform.position.y, 1), Quaternion.identity);
                    // Physics and sprite are switched off at once; the object lives 0.5 s longer,
                    // and during that time its AudioSource plays the kill sound.
                    gameObject.GetComponent<Rigidbody2D>().simulated = false;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    Destroy(gameObject, 0.5f);
                }
            }
            lastHit = collision.gameObject.GetInstanceID();
        }
    }

    protected void Move(Vector2 direction)
    {
        // Below moveSpeed, adds accSpeed along the unit direction and clamps the result. For
        // example, with moveSpeed 5 and accSpeed 1, a velocity of 4.5 pushed the same way becomes
        // 5.5 and is clamped to 5.
        direction.Normalize();
        Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D>();
        if (rb.velocity.magnitude < moveSpeed)
        {
            rb.velocity += (direction * accSpeed);
            if (rb.velocity.magnitude > moveSpeed)
            {
                rb.velocity = rb.velocity.normalized * moveSpeed;
            }
        }
        else
        {
            // At or above moveSpeed, a push is applied only if it does not raise the speed, so
            // steering can turn or slow but never speed up.
            if ((rb.velocity + (direction * accSpeed)).magnitude <= rb.velocity.magnitude)
            {
                rb.velocity += (direction * accSpeed);
            }
            // If still at or above the cap, pushes again and sets the speed to previous minus
            // drag, never below moveSpeed: speed 8, drag 1 and moveSpeed 5 give 7.
            if (rb.velocity.magnitude >= moveSpeed)
            {
                float prevSpeed = rb.velocity.magnitude;
                rb.velocity += (direction * accSpeed);
                if (prevSpeed - drag > moveSpeed)
                {
                    rb.velocity = rb.velocity.normalized * (prevSpeed - drag);
                }
                else
                {
                    rb.velocity = rb.velocity.normalized * moveSpeed;
                }
            }
        }
    }
}
