/*
 * Task-select button. A click hides the task menu and shows the level menu, then asks the level
 * panel's LevelListCreatorScript to build buttons. It also records its task number in the
 * EventSystem's TaskIDHolder, which LevelButtonScript reads when a level is chosen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TaskButtonScript : MonoBehaviour
{
    public int TaskButtonID;
    
    public GameObject SelectTaskMenu;
    public GameObject SelectLevelMenu;

    public GameObject LevelPanel;

    public GameObject EventSystem;
    private TaskIDHolder TaskIDComponent;
    
    public int TaskID;
    
    private LevelListCreatorScript LevelListComponent;

    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        TaskIDComponent = EventSystem.GetComponent<TaskIDHolder>();
        LevelListComponent = LevelPanel.GetComponent<LevelListCreatorScript>();
    }

    public void OnClick()
    {
        // The parameter below shadows the TaskID field, so the switch runs on the TaskButtonID
        // value passed here and never on the field.
        SelectTaskFunction(TaskButtonID);
    }
    public void SelectTaskFunction(int TaskID)
    {

        SelectTaskMenu.SetActive(false);
        SelectLevelMenu.SetActive(true);

        // Every case passes 1 to CreateLevels and differs only in the stored ID. An ID outside 0
        // to 2 still swaps the menus but leaves TaskIDHolder unchanged.
        switch (TaskID)
        {
            case 0:
                LevelListComponent.CreateLevels(1);
                
                Debug.Log("First task is selected!");
                TaskIDComponent.TaskID = 0;
                break;
            
            case 1:
                LevelListComponent.CreateLevels(1);

                Debug.Log("Second task is selected!");
                TaskIDComponent.TaskID = 1;
                break;
            
            case 2:
                LevelListComponent.CreateLevels(1);
                
                Debug.Log("Third task is selected!");
                TaskIDComponent.TaskID = 2;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
