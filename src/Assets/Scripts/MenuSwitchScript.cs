/*
 * Switches between the main and task-select panels by ID. Cases 1 and 2 both show the main menu,
 * and no case touches SelectLevelMenu.
 */
using UnityEngine;

public class MenuSwitchScript : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject SelectTaskMenu;
    public GameObject SelectLevelMenu;
    
    public int ButtonID;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void MenuSwitch(int ButtonID)
    {
        // Any ID other than 0, 1 or 2 leaves all panels as they are.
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
                MainMenu.SetActive(true);
                SelectTaskMenu.SetActive(false);
                break;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
