/*
 * Makes this bullet pass through the player's collider and destroys it after lifetime seconds.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public float lifetime;
    void Start()
    {
        Physics2D.IgnoreCollision(transform.GetComponent<Collider2D>(), GameObject.Find("Player").GetComponent<Collider2D>());
        Destroy(gameObject, lifetime);
    }
    void Update()
    {
    }
}
