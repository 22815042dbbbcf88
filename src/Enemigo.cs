using UnityEngine;

public class Enemigo : MonoBehaviour
{
    /// <summary>
    /// Assigned in the inspector but never used here.
    /// </summary>
    public GameObject proyectilenemigo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
