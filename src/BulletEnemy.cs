/*
 * Sends a projectile toward the spot where the player stood when it spawned, and destroys it when
 * it gets there or touches a Player-tagged trigger.
 */
using UnityEngine;

public class BulletEnemy : MonoBehaviour
{
    public float speed;
    private Transform player;
    private Vector3 target;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // This is taken only once, so the projectile does not follow the player afterward.
        target = new Vector3(player.position.x, player.position.y, player.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);

        // MoveTowards lands exactly on the target, so exact equality is reached; z is not checked.
        if(transform.position.x == target.x && transform.position.y == target.y)
        {
            DestroyProyectile();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            DestroyProyectile();
        }
    }

    private void DestroyProyectile()
    {
        Destroy(gameObject);
    }
}
