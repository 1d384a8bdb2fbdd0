using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PlayerModeScript : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public Sprite Boy;
    public Sprite Girl;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        
        SetMode();
    }

    public void SetMode()
    {
        // Reads the choice ChooseBoyGirlScript saves. A missing key reads as 0, so Boy is the
        // default; other values keep the current sprite.
        if (PlayerPrefs.GetInt("PlayerMode") == 0)
        {
            spriteRenderer.sprite = Boy;
            return;
        }

        if (PlayerPrefs.GetInt("PlayerMode") == 1)
        {
            spriteRenderer.sprite = Girl;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
