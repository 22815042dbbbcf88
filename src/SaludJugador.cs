using UnityEngine;

public class SaludJugador : MonoBehaviour
{
    // Start is called before the first frame update
    public float vidas;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bala")
        {
            vidas -= 1;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The heal also applies at exactly 3, which has no effect.
        if (other.gameObject.tag == "RecuperarVida" && vidas <= 3)
        {
            vidas = 3;
        }
    }
}
