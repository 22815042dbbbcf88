/*
 * Places the camera at an offset from a target in every LateUpdate, and switches offsets when
 * Space starts the game and again when Movimiento reports the end.
 */
using UnityEngine;

public class Camara : MonoBehaviour
{
    public float camara = 1;
    public Transform targetObject;
    public Vector3 cameraoffsetJugador;
    public Vector3 cameraoffset;
    public GameObject playerj;
    public Movimiento player;
    public bool bol;

    // Start is called before the first frame update
    void Start()
    {
        if(camara == 1)
        {
            cameraoffsetJugador = transform.position - targetObject.transform.position;
            // Adds 2 up and moves 5 along negative z from the measured offset.
            cameraoffset = new Vector3(cameraoffsetJugador.x, cameraoffsetJugador.y + 2, cameraoffsetJugador.z - 5);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && !bol && !player.finjuego)
        {
            camara = 2;
            bol = true;
            // The offset is re-measured from the live gap, so the +2 up and 10 back stack on top
            // of the offset already in use.
            cameraoffsetJugador = transform.position - targetObject.transform.position;
            cameraoffset = new Vector3(cameraoffsetJugador.x, cameraoffsetJugador.y + 2, cameraoffsetJugador.z - 10);
        }

        if (player.finjuego)
        {
            cameraoffset = new Vector3(cameraoffsetJugador.x, cameraoffsetJugador.y + 1, cameraoffsetJugador.z + 2);
        }

    }

    private void LateUpdate()
    {
        // This runs in LateUpdate, after the target's own Update movement.
        Vector3 newPosition = targetObject.transform.position + cameraoffset;
        transform.position = newPosition;
    }

    
}
