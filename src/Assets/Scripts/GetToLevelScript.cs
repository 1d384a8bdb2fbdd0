using UnityEngine;

public class GetToLevelScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Only logs; it loads no scene and changes no menu.
    /// </summary>
    public void GetToLevelMenu()
    {
        Debug.Log("You chose level menu");
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
