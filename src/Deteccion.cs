using UnityEngine;

/// <summary>
/// Empty component; only attaching it has any effect.
/// </summary>
public class Deteccion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
