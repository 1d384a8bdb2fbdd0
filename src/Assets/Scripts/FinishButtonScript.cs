using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class FinishButtonScript : MonoBehaviour, IPointerClickHandler
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Test");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Getting Back");
        // The scene has to be in the build under this exact name.
        SceneManager.LoadScene("MenuScene");
    }
    
    // Update is called once per frame
    void Update()
    {
        // Space returns to the menu, just like a click.
        if (Input.GetKeyDown("space"))
        {
            Debug.Log("Test");
            SceneManager.LoadScene("MenuScene");
        }
    }
}
