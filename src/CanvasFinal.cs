/*
 * Hides the algo object and shows the final image, then waits five seconds of game time and loads
 * the scene at build index 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CanvasFinal : MonoBehaviour
{
    public GameObject algo;
    public Image ImagenFinal;
    public void Terminar()
    {
        algo.SetActive(false);
        ImagenFinal.enabled = true;
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene(3);
    }

}
