using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class HomeButton : MonoBehaviour, IPointerClickHandler
{
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Clicks reach this only through an EventSystem and a raycaster that can hit this object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Getting Back");
        SceneManager.LoadScene("MenuScene");
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
