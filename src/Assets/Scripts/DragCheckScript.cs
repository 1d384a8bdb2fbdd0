/*
 * Drop target for dragged items, which DragScript calls through CheckOrder with an item ID. In
 * ordered mode only an ID equal to OrderID is accepted, and the target's sprite and box collider
 * advance to that step. With IgnoreOrder, any ID still in OpenID is accepted once and reveals its
 * object. Each accepted item increments OrderID, and reaching AmountofOrder starts a 5 s wait
 * before the win screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragCheckScript : MonoBehaviour
{
    public int OrderID;
    public int AmountofOrder;

    public bool IgnoreOrder;

    /// <summary>
    /// Used only with IgnoreOrder: each dropped ID moves to CloseID, so dropping the same item
    /// again counts as wrong.
    /// </summary>
    public List<int> OpenID;
    public List<int> CloseID;

    public List<Vector3> BoxColliderCoords;
    public List<Vector3> BoxColliderSize;

    public List<GameObject> ObjectsToAppear;
    public List<Sprite> Sprites;
    
    public SpriteRenderer SpriteComponent;
    public BoxCollider ColliderComponent;

    public GameObject WinScreen;

    public GameObject EventSystem;
    public LevelAudioScript AudioComponent;

        // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < ObjectsToAppear.Count; i++) 
        {
            // Objects are hidden up front and revealed by ID in CheckOrder, so ObjectsToAppear
            // needs an entry for every ID in OpenID.
            ObjectsToAppear[i].SetActive(false);
        }

        EventSystem = GameObject.Find("EventSystem");
        AudioComponent = EventSystem.GetComponent<LevelAudioScript>();

        SpriteComponent = GetComponent<SpriteRenderer>();
        ColliderComponent = GetComponent<BoxCollider>();

        WinScreen.SetActive(false);
    }

    public void CheckOrder(int ItemID)
    {

        if (IgnoreOrder)
        {
            if(OpenID.Contains(ItemID))
            {
                OpenID.Remove(ItemID);
                CloseID.Add(ItemID);
                ObjectsToAppear[ItemID].SetActive(true);
                AudioComponent.PlayRightSound(OrderID);
                
                Debug.Log("That's right");
                OrderID = OrderID + 1;

                if (OrderID == AmountofOrder)
                {
                    Debug.Log("Game is finished");
                    StartCoroutine(FinishCoroutine());
                }
            }
            else
            {
                AudioComponent.PlayWrong();
            }

            return;
        }
        
        if (ItemID == OrderID)
        {

            // Sprites, BoxColliderCoords and BoxColliderSize are indexed by the matched step, so
            // each needs an entry per step. Example: dropping item 0 while OrderID is 0 shows
            // Sprites[0] and moves OrderID to 1.
            SpriteComponent.sprite = Sprites[OrderID];

            ColliderComponent.center = BoxColliderCoords[OrderID];
            ColliderComponent.size = BoxColliderSize[OrderID];
            
            AudioComponent.PlayRightSound(OrderID);

            Debug.Log("That's right");
            OrderID = OrderID + 1;

            if (OrderID == AmountofOrder)
            {
                Debug.Log("Game is finished");
                StartCoroutine(FinishCoroutine());
            }
        }
        else
        {
            AudioComponent.PlayWrong();
        }

    }


    IEnumerator FinishCoroutine()
    {
    
        yield return new WaitForSeconds(5f);
        
        WinScreen.SetActive(true);
        this.gameObject.SetActive(false);
        AudioComponent.PlayFinish();
    
    }


    // Update is called once per frame
    void Update()
    {
    
    }
}
