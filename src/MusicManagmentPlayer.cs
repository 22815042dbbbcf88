/*
 * Plays player sound effects on one AudioSource using the keys Movimiento reads. A/D loop a
 * movement sound, S plays a dash sound and W a jump sound, each cutting off what was playing.
 */
using UnityEngine;

public class MusicManagmentPlayer : MonoBehaviour
{
    // Start is called before the first frame update
    private AudioSource _sound;
    [SerializeField] private AudioClip dasClip;
    [SerializeField] private AudioClip moveClip;
    [SerializeField] private AudioClip jumpClip;
    void Start()
    {
        _sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //movimiento
        if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D))
        {
            _sound.Stop();
            _sound.clip = moveClip;
            _sound.loop = true;
            _sound.Play();
        }

        //dash
        if (Input.GetKeyDown(KeyCode.S)) 
        {
            _sound.Stop();
            _sound.clip = dasClip;
            // The dash sound does not loop, so it plays once; these sounds play even when
            // Movimiento ignores the key.
            _sound.loop = false;
            _sound.Play();
        }

        //salto

        if (Input.GetKeyDown(KeyCode.W))
        {
            _sound.Stop();
            _sound.clip = jumpClip;
            _sound.loop = false;
            _sound.Play();
        }

        //Detener sonido 
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
        {
            // Releasing A or D stops any clip, including a dash or jump sound started in the
            // meantime.
            _sound.Stop();
        }
    }
}
