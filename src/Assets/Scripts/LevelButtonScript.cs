/*
 * Level button that loads a scene chosen by the task stored in the EventSystem's TaskIDHolder; for
 * every task, only LevelID 0 loads anything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelButtonScript : MonoBehaviour
{
    public int LevelID;
  
    public GameObject EventSystem;
    private TaskIDHolder TaskIDComponent;

    // Start is called before the first frame update
    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        TaskIDComponent = EventSystem.GetComponent<TaskIDHolder>();
    }

    public void OnClick()
    {
        // TaskID is written by TaskButtonScript when a task is picked. Example: task 1 with
        // LevelID 0 loads "CarLevelDemo". Any other LevelID, or a TaskID outside 0 to 2, does
        // nothing.
        switch (TaskIDComponent.TaskID)
        {
            case 0:
                if (LevelID == 0)
                {
                    SceneManager.LoadScene("ClickLevelDemo");
                    Debug.Log("Level 1 selected");
                }
                break;
            
            case 1:
                if (LevelID == 0)
                { 
                    SceneManager.LoadScene("CarLevelDemo");
                    Debug.Log("Level 1 selected");
                }
                break;
                
            case 2:
                if (LevelID == 0)
                {
                    SceneManager.LoadScene("DragLevelDemo");
                    Debug.Log("Level 1 selected");
                }
                break;
                
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
