using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Pizda : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        // Space returns to MenuScene from any scene that holds this object.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("Test");
            SceneManager.LoadScene("MenuScene");
        }
    }
}
