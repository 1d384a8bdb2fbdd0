using UnityEngine;
using UnityEngine.EventSystems;

public class RepeatButton : MonoBehaviour, IPointerClickHandler
{

    public GameObject EventSystem;
    public LevelAudioScript AudioComponent;
    // Start is called before the first frame update
    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        AudioComponent = EventSystem.GetComponent<LevelAudioScript>();
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        // Replaces whatever clip is playing on the shared source with RepeatAudio.
        AudioComponent.StartRepeatAudio();
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
