using UnityEngine;

public class Enemy2Controller : BaseEnemy
{
    // Start is called before the first frame update
    void Start()
    {
       
        // Only bullets that exist when this enemy starts are covered, so bullets spawned later can
        // still collide with it.
        foreach (GameObject eBullet in GameObject.FindGameObjectsWithTag("EnemyBullet"))
        {
            Physics2D.IgnoreCollision(gameObject.GetComponent<Collider2D>(), eBullet.GetComponent<Collider2D>());
        }
    }
    void FixedUpdate()
    {
        // Normalized so Move gets a unit vector toward the Player whatever the distance.
        Vector2 oppPlayerDir = (Vector2)GameObject.Find("Player").transform.position - transform.GetComponent<Rigidbody2D>().position;
        oppPlayerDir.Normalize();
        Move(oppPlayerDir);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
