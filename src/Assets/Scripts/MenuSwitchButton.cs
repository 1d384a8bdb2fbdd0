/*
 * Button that changes which menu panel is active according to ButtonID. 0 goes from the main menu
 * to task select, and 1 returns to the main menu. 2 goes from level select back to task select
 * after destroying the generated level buttons.
 */
using UnityEngine;

public class MenuSwitchButton : MonoBehaviour
{
    public GameObject EventSystemObject;
    public MenuSwitchScript MenuSwitchComponent;
    
    public int ButtonID;

    public GameObject MainMenu;
    public GameObject SelectTaskMenu;
    public GameObject SelectLevelMenu;
    
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    public void OnClick()
    {
        EventSystemObject = GameObject.Find("EventSystem");
        MenuSwitchComponent = EventSystemObject.GetComponent<MenuSwitchScript>();
        MenuSwitch(ButtonID);
    }

    public void MenuSwitch(int ButtonID)
    {

        switch (ButtonID)
        {
            case 0:
                MainMenu.SetActive(false);
                SelectTaskMenu.SetActive(true);
                break;
            
            case 1:
                MainMenu.SetActive(true);
                SelectTaskMenu.SetActive(false);
                break;
            
            case 2:
                // Clearing the "CreatedLevel" buttons here stops CreateLevels from stacking
                // duplicates when a task is chosen again. Destroy takes effect at the end of the
                // frame.
                GameObject[] LevelButtons = GameObject.FindGameObjectsWithTag("CreatedLevel");
                foreach (GameObject buttonObject in LevelButtons)
                {
                    Destroy(buttonObject);
                }
                
                MainMenu.SetActive(false);
                SelectTaskMenu.SetActive(true);
                SelectLevelMenu.SetActive(false);
                
                break;
        }
    } 
    
    /// <summary>
    /// Delegates to the given MenuSwitchScript, whose case 2 shows the main menu rather than task
    /// select.
    /// </summary>
    public void GetMenuSwitchScript(int ButtonID, MenuSwitchScript MenuSwitchComponent)
    {
        
        MenuSwitchComponent.MenuSwitch(ButtonID);
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
