/*
 * Clickable scene object. Its first click swaps the sprite, plays the right-answer sound for the
 * current count, and increments CurrentClicks on the shared ClickCountScript, which ends the level
 * once the target is reached.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickObjectScript : MonoBehaviour, IPointerClickHandler
{
    public Sprite ClickedSprite;
    public ClickCountScript ClickCountComponent;
    private SpriteRenderer SpriteRendererComponent;

    public bool IsClicked;

    public GameObject EventSystem;
    public LevelAudioScript AudioComponent;
    // Start is called before the first frame update
    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        SpriteRendererComponent = GetComponent<SpriteRenderer>();
        ClickCountComponent = EventSystem.GetComponent<ClickCountScript>();
        AudioComponent = EventSystem.GetComponent<LevelAudioScript>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsClicked)
        {
            Debug.Log("You clicked!");
            SpriteRendererComponent.sprite = ClickedSprite;
            IsClicked = true;
            // The sound is chosen from the count before it is incremented, so the first click
            // plays cue 0. Repeat clicks on the same object are ignored through IsClicked.
            AudioComponent.PlayRightSound(ClickCountComponent.CurrentClicks);
            ClickCountComponent.CurrentClicks = ClickCountComponent.CurrentClicks + 1;
        }
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
