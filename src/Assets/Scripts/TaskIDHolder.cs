using TMPro;
using UnityEngine;

public class TaskIDHolder : MonoBehaviour
{
    
    /// <summary>
    /// Set by TaskButtonScript; LevelButtonScript maps 0, 1 and 2 to scenes.
    /// </summary>
    public int TaskID;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
