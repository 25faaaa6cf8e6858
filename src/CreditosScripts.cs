/*
 * Quits the application thirty seconds after this object starts. Inside the editor,
 * Application.Quit has no effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreditosScripts : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Wait(30));
    }

    IEnumerator Wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        Application.Quit();
    }

}
