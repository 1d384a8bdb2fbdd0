/*
 * Toggle button that shows a boy or girl sprite and stores the choice in PlayerPrefs under
 * "PlayerMode" (0 boy, 1 girl), where PlayerModeScript reads it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseBoyGirlScript : MonoBehaviour
{
    private Image ImageComponent;

    public bool IsBoy;

    public Sprite Boy;
    public Sprite Girl;
    
    // Start is called before the first frame update
    void Start()
    {
        ImageComponent = GetComponent<Image>();

        GetMode();
    }

    public void GetMode()
    {
        // A missing key reads as 0, so boy is the default. Any stored value other than 0 or 1
        // leaves both the sprite and IsBoy unchanged.
        if (PlayerPrefs.GetInt("PlayerMode") == 0)
        {
            ImageComponent.sprite = Boy;
            IsBoy = true;

            return;
        }

        if (PlayerPrefs.GetInt("PlayerMode") == 1)
        {
            ImageComponent.sprite = Girl;
            IsBoy = false;
        }
    }

    public void OnClick()
    {
        ChangePlayer();
    }

    void ChangePlayer()
    {
        // Flipping first means the branch below shows and saves the new choice, not the old one.
        IsBoy = !IsBoy;

        if (IsBoy)
        {
            ImageComponent.sprite = Boy;
            PlayerPrefs.SetInt("PlayerMode", 0);
        }
        else
        {
            ImageComponent.sprite = Girl;
            PlayerPrefs.SetInt("PlayerMode", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
