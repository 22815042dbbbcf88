using UnityEngine;

public class Destruir : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
    }
    /// <summary>
    /// Fires when any collider leaves this trigger; the other collider is never checked.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        //Llegado al límite de destruir el cubo vuelve a fuera del escenario
        transform.position = new Vector3(0, 200, 0);
    }
}
