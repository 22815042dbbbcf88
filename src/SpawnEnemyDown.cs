/*
 * Spawns a copy of a prefab at this object's position every spawnRate seconds.
 */
using UnityEngine;

public class SpawnEnemyDown : MonoBehaviour
{
    [SerializeField] private GameObject objectToSpawn;
    [SerializeField] private float spawnRate;
    private float lastSpawnTime;


    // Update is called once per frame
    void Update()
    {
        // lastSpawnTime starts at 0, so the first spawn waits until Time.time reaches spawnRate.
        if(Time.time >= lastSpawnTime + spawnRate)
        {
            GameObject spawnedObject = Instantiate(objectToSpawn);
            spawnedObject.transform.position = transform.position; 
            lastSpawnTime = Time.time;
        }
    }
}
