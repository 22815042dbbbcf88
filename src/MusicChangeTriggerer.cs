/*
 * Switches the background music to this object's clip when a Player-tagged collider enters its
 * trigger.
 */
using UnityEngine;

public class MusicChangeTriggerer : MonoBehaviour
{
    [SerializeField] private AudioClip music;
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("ENTRA");

        if(other.CompareTag("Player"))
        {
            MusicManager.getInstance().ChangeMusic(music);
        }
    }
}
