/*
 * Stores a respawn position and moves this object back to it on request; Movimiento updates it
 * when healing.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public Vector3 posicionRespawn;

    void start()
    {
        posicionRespawn = transform.position;
    }

    public void respawnPLayer()
    {
        transform.position = posicionRespawn;
    }


    public void setRespawn()
    {
        posicionRespawn = transform.position;

    }

    
}
