/*
 * Holds a level's audio clips and plays them through one AudioSource; other scripts call it for
 * intro, repeat, right, wrong and finish cues.
 */
using UnityEngine;

public class LevelAudioScript : MonoBehaviour
{
    public AudioSource audioSource;

    public bool HasMusic;
    
    public AudioClip StartAudio;
    public AudioClip RepeatAudio;

    public AudioClip FirstRight;
    public AudioClip SecondRight;

    public AudioClip Wrong;
    public AudioClip Finish;

    public AudioClip MusicClip;
    
    
    
    // Start is called before the first frame update
    void Start()
    {
        if (HasMusic)
        {
            PlayMusic();
        }

        PlayStartAudio();
    }

    public void PlayMusic()
    {
        // PlayOneShot plays MusicClip without assigning it to audioSource.clip, so the cue methods
        // below keep the clip field to themselves.
        audioSource.PlayOneShot(MusicClip);
    }
    
    public void PlayStartAudio()
    {
        // Assigning clip and calling Play restarts the source with the new clip, so each cue cuts
        // off the previous cue.
        audioSource.clip = StartAudio;
        audioSource.Play();
    }

    public void StartRepeatAudio()
    {
        audioSource.clip = RepeatAudio;
        audioSource.Play();
    }

    public void PlayRightSound(int ID)
    {
        // IDs 0 and 2 both play FirstRight and ID 1 plays SecondRight. Any other ID plays nothing,
        // so the fourth and later right answers are silent.
        switch (ID)
        {
            case 0:
                audioSource.clip = FirstRight;
                audioSource.Play();
                break;
            case 1:
                audioSource.clip = SecondRight;
                audioSource.Play();
                break;
            case 2:
                audioSource.clip = FirstRight;
                audioSource.Play();
                break;
        } 
        
    }

    public void PlayWrong()
    {
        audioSource.clip = Wrong;
        audioSource.Play();
    }

    public void PlayFinish()
    {
        audioSource.clip = Finish;
        audioSource.Play();
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
