/*
 * Fills the level panel with numbered level buttons, tagging each "CreatedLevel" so that
 * MenuSwitchButton can later find and destroy them.
 */
using TMPro;
using UnityEngine;

public class LevelListCreatorScript : MonoBehaviour
{
    public GameObject LevelButtonObject;
    public int LevelsAmount;
    public TextMeshProUGUI TextMeshComponent;
    public LevelButtonScript LevelButtonComponent;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void CreateLevels(int LevelsAmount)
    {
        // Because the loop starts at 1, CreateLevels(n) builds n-1 buttons labelled 2 to n, with
        // LevelID values 1 to n-1. With n = 1, as TaskButtonScript passes, nothing is created.
        for (int i = 1; i < LevelsAmount; i++)
        {
            GameObject newObject = Instantiate(LevelButtonObject, this.gameObject.transform);
            newObject.name = "Level" + (i + 1).ToString();
            newObject.tag = "CreatedLevel";

            GameObject childObject = newObject.transform.GetChild(0).gameObject;
            TextMeshComponent = childObject.GetComponent<TextMeshProUGUI>();
            TextMeshComponent.text = (i+1).ToString();

            LevelButtonComponent = newObject.GetComponent<LevelButtonScript>();
            LevelButtonComponent.LevelID = i;
        }
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
