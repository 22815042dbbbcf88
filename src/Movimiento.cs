/*
 * Drives the player through a CharacterController. Update reads input for running, W jumps, A/D
 * facing and S dashes, adds gravity, and applies movement only after Space starts the game and
 * while lives remain. Lives fall on bullet hits and delayed acid damage and refill at
 * RecuperarVida triggers. They also choose the body material, and at zero they send the player to
 * the Respawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;



public class Movimiento : MonoBehaviour
{
    public float velocidad = 8;
    public float fuerzasalto = 100;
    //gravedad negativa para que caiga hacia abajo
    private float gravedad = -20;
    public GameObject casco;
    public Respawn respawn;

    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    public MeshRenderer characterRenderer;

    public Transform personaje;
    public Transform personaje2;
    public CharacterController Control;
    private Vector3 direction;
    public Transform PisoCheck;
    // capa que detecta si tocas el piso
    public LayerMask PisoCapa;

    public float maxDashTime;
    public float dashSpeed;
    public float dashStoppingSpeed;
    /// <summary>
    /// Start sets this to 3, bullets and acid each subtract 1, and healing restores 3; the material
    /// switch handles only 0 to 3.
    /// </summary>
    public int vidas;
    
    

    /// <summary>
    /// A dash runs while this is below maxDashTime; Start sets it equal, so no dash runs at launch.
    /// </summary>
    private float currentDashTime;
    public Vector3 moveDirection;
    /// <summary>
    /// This is true after A turns the model around, which also leaves dashSpeed negated.
    /// </summary>
    private bool espejo;

    private bool cargandovida;

    private bool dentrodelacido = false;

    public bool espera;
    //para saber si el jugador ya presiono espacio y puede movilizarse
    public bool inicioJuego;

    public bool finjuego;

    public GameObject particulasDash; // variable que contiene el gameobject de las particulas dash


    // Start is called before the first frame update
    void Start()
    {
        vidas = 3;
        currentDashTime = maxDashTime;

        respawn = GetComponent<Respawn>();
        respawn.setRespawn();
    }

    // Update is called once per frame
    void Update()
    {

        switch (vidas)
        {
            case 0:
                // At 0 lives the player is put back at the respawn point every frame, and all
                // movement stops because every Move call needs vidas > 0.
                respawn.respawnPLayer();

                characterRenderer.material = mat1;
                break;
            case 1:
                characterRenderer.material = mat2;
                break;
            case 2:
                characterRenderer.material = mat3;
                break;
            case 3:
                characterRenderer.material = mat4;
                break;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (vidas <= 0)
        {

            transform.position = respawn.posicionRespawn;
        }

        // colisión de tocar el piso
        bool isGrounded = Physics.CheckSphere(PisoCheck.position, .15f, PisoCapa);


        //movimiento horizontal
        //esta linea nos deja saber direccion y correr
        float x = Input.GetAxis("Horizontal");
        //movimiento suave y gravedad
        direction.x = x * velocidad;
        // Gravity keeps adding to the vertical speed while in the air; on the ground the fall speed
        // is reset to a small push that keeps the player on the floor.
        if (isGrounded && direction.y < 0)
        {
            // With gravedad at -20 and 60 fps, the next line brings this to about -2.33 on each
            // grounded frame.
            direction.y = -2;
        }
        direction.y += gravedad * Time.deltaTime;


        //SALTO

        if (Input.GetKeyDown(KeyCode.Space) && !inicioJuego && !finjuego)
        {
            inicioJuego = true;
            // Space only starts the game; jumping is on W.
            personaje2.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 90));
        }

        if (isGrounded)
        {
            if (Input.GetKeyDown(KeyCode.W) && inicioJuego)
            {
                direction.y = fuerzasalto;
            }
            // Restores the run speed that a heal set to 0, once the player is back on the ground.
            velocidad = 8;
        }

        //dashear
        if (Input.GetKeyDown(KeyCode.A) && !espejo && inicioJuego && vidas > 0)
        {
            personaje2.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -90));
            espejo = true;
            // Negating dashSpeed on each facing change keeps the dash pointed the way the model
            // faces; the espejo checks stop a repeated key press from flipping it twice.
            dashSpeed *= -1;
        }
        if (Input.GetKeyDown(KeyCode.D) && espejo && inicioJuego && vidas > 0)
        {
            personaje2.transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 90));
            espejo = false;
            dashSpeed *= -1;
        }

        // Holding S dashes at most once per second, because espera stays set until DelayAction
        // clears it. The two branches differ only in which way the particles face.
        if (Input.GetKey(KeyCode.S) && !espera && !cargandovida && !espejo && inicioJuego && vidas > 0)
        {
            currentDashTime = 0;
            espera = true;

            Instantiate(this.particulasDash, new Vector3(personaje.transform.position.x, personaje.transform.position.y, 0), Quaternion.Euler(0, -90, 0)); // instanciar particulas 

            StartCoroutine(DelayAction());
        }
        if (Input.GetKey(KeyCode.S) && !espera && !cargandovida && espejo && inicioJuego && vidas > 0)
        {
            currentDashTime = 0;
            espera = true;

            Instantiate(this.particulasDash, new Vector3(personaje.transform.position.x, personaje.transform.position.y, 0), Quaternion.Euler(0, 90, 0));

            StartCoroutine(DelayAction());
        }
        // The dash lasts maxDashTime / dashStoppingSpeed seconds, whatever the frame rate.
        if (currentDashTime < maxDashTime)
        {

            moveDirection = new Vector3(dashSpeed, 0, 0);
            // For example, maxDashTime 1 with dashStoppingSpeed 5 gives a 0.2 s dash.
            currentDashTime += dashStoppingSpeed * Time.deltaTime;
        }
        else
        {
            moveDirection = Vector3.zero;
        }
        if (vidas > 0)
        {
            Control.Move(moveDirection * Time.deltaTime);
        }


        if (inicioJuego && vidas > 0)
        {
            Control.Move(direction * Time.deltaTime);
        }



    }

    /// <summary>
    /// Both callers set espera just before starting this, so the wait always runs before it is
    /// cleared.
    /// </summary>
    IEnumerator DelayAction()
    {
        if (espera)
        {
            yield return new WaitForSeconds(1);
            espera = false;

        }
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
        if (other.gameObject.tag == "RecuperarVida" && vidas < 3)
        {
            // Healing throws the player upward by fuerzasalto with running and gravity turned off
            // until Esperacuracion restores them 1.2 s later.
            cargandovida = true;
            direction.y = fuerzasalto;
            velocidad = 0;
            gravedad = 0;
            // This clears the acid flag, so an acid coroutine already waiting takes no life.
            dentrodelacido = false;
            StartCoroutine(Esperacuracion());
            // The player's position at the moment of the heal becomes the new respawn point.
            respawn.setRespawn();
        }

        if (other.gameObject.tag == "meta")
        {
            Destroy(casco);
            transform.rotation= Quaternion.Euler(new Vector3(0, -90, 0));
            // Clearing inicioJuego stops input-driven movement, and finjuego keeps Space from
            // restarting it while Camara switches to its end offset.
            inicioJuego= false;

            finjuego= true;
            
            


            Debug.Log("findeljuego");
            
           

        }

        if (other.gameObject.tag == "AreaAcido")
        {
            // Each entry starts its own 2 s check, which takes at most one life and only if the
            // player is still flagged as inside at that moment.
            StartCoroutine(DañoAcido());
            dentrodelacido = true;
        }

    }

    private void OnTriggerExit(Collider other)
    {
        Debug.Log("dsadsdsdsdsdsds");
        if (other.gameObject.tag == "AreaAcido")
        {
            dentrodelacido = false;
        }
    }

    IEnumerator DañoAcido()
    {
        yield return new WaitForSeconds(2);

        if(dentrodelacido)
        {
            vidas -= 1;
        }
    }

    IEnumerator Esperacuracion()
    {
        yield return new WaitForSeconds(1.2f);

        // Refills lives to 3 and restores the field's default gravity of -20.
        vidas = 3;
        gravedad = -20;
        cargandovida = false;
    }

   

}
