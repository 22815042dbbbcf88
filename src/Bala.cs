using UnityEngine;

public class Bala : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along the local left axis at 25 units per second, so the object's rotation decides
        // the world direction.
        transform.Translate(Vector3.left * bulletspeed * Time.deltaTime);
    }


    float bulletspeed = 25;
    private void OnCollisionEnter(Collision collision)
    {
        // Only a hit on the player removes the bullet; hits on anything else leave it flying.
        if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }




}
