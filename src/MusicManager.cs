using UnityEngine;

public class MusicManager : MonoBehaviour
{
    // Start is called before the first frame update
    private AudioSource _sound;

    private static MusicManager manager;

    void Start()
    {
        _sound = GetComponent<AudioSource>();
        _sound.loop = true;

        // A duplicate destroys itself, so the first instance to run Start stays as the single one.
        if (manager != null)
        {
            // Only the GameObject is destroyed; nothing here keeps it alive across scene loads.
            Destroy(gameObject);
        }

        else
        {
            manager=this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static MusicManager getInstance()
    {
        return manager;
    }

    public void ChangeMusic(AudioClip clip)
    {
        // Setting the clip and calling Play restarts the music even when the same clip is already
        // playing.
        _sound.clip = clip;
        _sound.Play();
    }


}
