/*
 * Shows a pick message when any collider not tagged Player enters this trigger, then after three
 * seconds hides the message and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pick : MonoBehaviour
{
    public GameObject PickText;
    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if (!other.gameObject.CompareTag("Player"))
        {
            
            PickText.SetActive(true);
            // Each entry starts its own three-second timer.
            StartCoroutine(Delay_For_LevelEnd());
           
        }
    }
    private void OnTriggerExit(Collider other_)
    {

    }
    IEnumerator Delay_For_LevelEnd()
    {
        yield return new WaitForSeconds(3);
        PickText.SetActive(false);
        this.gameObject.SetActive(false);

    }
   
}
