/*
 * Counts clicks toward a target and runs the level ending once CurrentClicks reaches ClicksAmount.
 * With FinishImmediately set, the finish sound and win screen come at once. Otherwise they come
 * after 8 s, and CreateObject also turns the light green, spawns a car that stops at Temp, and
 * starts the boy moving after 3 s. IsCalled also stops looping cars from respawning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClickCountScript : MonoBehaviour
{
    public int ClicksAmount;
    public int CurrentClicks;

    public GameObject FinishScreen;

    public GameObject EventSystem;    public LevelAudioScript AudioComponent;

    public bool FinishImmediately;

    public bool IsCalled;

    public GameObject Object;

    public GameObject TrafficLight;
    public Sprite GreenLight;
    public int Temp;

    public bool CreateObject;

    public GameObject Boy;
    // Start is called before the first frame update
    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        AudioComponent = EventSystem.GetComponent<LevelAudioScript>();

        FinishScreen = GameObject.Find("WinScreen");
        // The screen must still be active when this runs, because GameObject.Find skips inactive
        // objects; it is hidden right after being found.
        FinishScreen.SetActive(false);
    }

    public void FinishGame()
    {
        if (FinishImmediately)
        {
            AudioComponent.PlayFinish();
            FinishScreen.SetActive(true);
            return;
        }

        if (CreateObject)
        {
            TrafficLight.GetComponent<SpriteRenderer>().sprite = GreenLight;
            // These fields are set on Object before Instantiate, so the copy starts out with
            // NoDespawn and its stop point already in place.
            Object.GetComponent<CarScript>().NoDespawn = true;
            Object.GetComponent<CarScript>().LeftMoveDespawnPoint = Temp;
            Instantiate(Object);

            StartCoroutine(BoyMoveCoroutine());
        }

        StartCoroutine(FinishCoroutine());
    }

    IEnumerator BoyMoveCoroutine()
    {
        yield return new WaitForSeconds(3f);

        Boy.GetComponent<BoyMove>().DoMove = true;
    }
    
    IEnumerator FinishCoroutine()
    {
        yield return new WaitForSeconds(8f);
        AudioComponent.PlayFinish();
        FinishScreen.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (CurrentClicks == ClicksAmount && !IsCalled)
        {
            FinishGame();
            Debug.Log("Ok");
            IsCalled = true;

        }
    }
}
