/*
 * Pickup that runs a 50-second countdown on the TimeText label and pauses the game at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetTime : MonoBehaviour {

    private GameObject timeLeft;
    private int time = 50;
	void Start ()
    {
        timeLeft = GameObject.FindGameObjectWithTag("TimeText");

        // Hosting the coroutine on the label's Text keeps it running after Destroy removes this
        // pickup.
        timeLeft.GetComponent<Text>().StartCoroutine(TimeLeft());
	}
	
	void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            time += 30;
            Destroy(gameObject);
            Debug.Log("Check");
        }
    }


    IEnumerator TimeLeft()
    {
        while (time > 0)
        {
            yield return new WaitForSeconds(1);
            time--;
            timeLeft.GetComponent<Text>().text = time.ToString();
        }
        if(time == 0)
        {
            // A timeScale of 0 freezes scaled time, pausing physics and gameplay.
            Time.timeScale = 0;
        }
    }
}
