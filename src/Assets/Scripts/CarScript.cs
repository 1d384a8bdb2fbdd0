/*
 * Moves a car sprite left each frame until it passes LeftMoveDespawnPoint. At that point it
 * destroys itself and, while the shared ClickCountScript on the EventSystem has not yet run the
 * level ending, first spawns a copy at the start position so cars keep cycling. A car with
 * NoDespawn set just stops there instead.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {
    public float ObjectSpeed;
    public int LeftMoveDespawnPoint;
    public int StopPoint;

    public bool NoDespawn = false;
   

    public Vector3 OriginalPosition;
    public Sprite[] RandomSprites;
    
    public GameObject EventSystem;
    public ClickCountScript ClickComponent;
    
    public SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        ClickComponent = EventSystem.GetComponent<ClickCountScript>();
        
        GetComponent<SpriteRenderer>();
        SetRandomSprite();
        OriginalPosition = transform.position;
    }
    
    void SetRandomSprite()
    {
        // Random.Range with int arguments excludes the upper bound, so indices run from 0 to
        // Length-1; an empty array would throw here.
        spriteRenderer.sprite = RandomSprites[Random.Range(0, RandomSprites.Length)];
    }

    void MoveObjectLeft()
    {
        if (transform.position.x > LeftMoveDespawnPoint)
        {
            Vector3 MoveVector = new Vector3(ObjectSpeed, 0f, 0f);
            transform.position -= MoveVector * Time.deltaTime;
        }
        else
        {
            if (!NoDespawn)
            {
                if (!ClickComponent.IsCalled)
                {
                    GameObject newObject = Instantiate(this.gameObject);
                    newObject.transform.position = OriginalPosition;
                    newObject.name = "CarObject";
                }
                
                Destroy(this.gameObject);
            }
        }

    }
    
    

    // Update is called once per frame
    void Update()
    {
        MoveObjectLeft();
    }
}
