/*
 * Patrols an enemy back and forth along x at 5 units per second. It reverses every travelTime
 * seconds and slerps its yaw toward a target 180 degrees away.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    [SerializeField] private float travelTime = 5.0f;
    [SerializeField] private float rotationSpeed = 0.5f;

    private float lastChangeTime = 0;
    /// <summary>
    /// false means moving right (+x) and true means moving left.
    /// </summary>
    private bool change = false;

    [SerializeField] private float changeInY = 0;

    private Quaternion targetRotation = Quaternion.identity;

    // Start is called before the first frame update
    void Start()
    {
        change = true;
        setTargetRotation(change);
        


    }

    void Update()
    {
        changeManagment();
        rotateObject();


        if (change == false)
        {
            rightMovement();
        }
        if (change == true)
        {
            leftMovement();           
            
        }

    }

   private void rightMovement()
    {
        Vector3 pos = transform.position;
        pos.x += 5 * Time.deltaTime;
        transform.position = pos;
    }

    public void leftMovement()
    {

        Vector3 pos = transform.position;
        pos.x -= 5 * Time.deltaTime;
        transform.position = pos;
    }

    private void changeManagment()
    {
        if (Time.time >= lastChangeTime + travelTime) {
            // This is called with the old value of change, so after Start's +180 the first swap
            // adds another 180. Later swaps then alternate, giving targets of 180, 360, 180, 360
            // and so on.
            setTargetRotation(change);
            change = !change;
           
            lastChangeTime = Time.time;
        }
    }

    // Rotar el objeto lentamente hasta alcanzar la rotación objetivo
    private void rotateObject()
    {     
        // The step is rotationSpeed * deltaTime of the remaining gap, so the turn eases in and
        // never quite arrives. At 0.5 and 60 fps each frame closes under 1% of the gap.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);       
    }

    // Método para establecer la rotación objetivo
    private void setTargetRotation(bool b)
    {

        if (b == true)
        {
            changeInY = changeInY + 180;
        }
        else
        {
            changeInY = changeInY - 180;
        }
        targetRotation = Quaternion.Euler(0f, changeInY, 0f);
       
    }
}
