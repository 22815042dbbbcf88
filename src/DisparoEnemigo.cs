/*
 * Fires an enemy projectile roughly every two seconds while a Player-tagged collider stays inside
 * this object's trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisparoEnemigo : MonoBehaviour
{
    public GameObject proyectilenemigo;
    public Transform spawn;
    public bool detectarenemigo;
    public bool espera;
    public bool inicio;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!espera && inicio)
        {
            // espera is set before starting the coroutine so only one shot cycle runs at a time;
            // DelayTime clears it after firing.
            espera = true;
            StartCoroutine(DelayTime());
        }

        

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            inicio = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Leaving does not cancel a shot that is already waiting, so that shot still fires.
            inicio = false;
        }
    }

    IEnumerator DelayTime()
    {
        

        if (espera)
        {
            yield return new WaitForSeconds(2);
            // z is forced to 0, so shots start at z = 0 whatever the spawn point's depth.
            Instantiate(proyectilenemigo, new Vector3(spawn.transform.position.x, spawn.transform.position.y, 0), Quaternion.identity);
            espera = false;
        }
    }



}
