/*
 * Runs the menu. The button hides the background and shows the loading screen for five seconds. It
 * then shows the Reproductor object for ten more seconds before loading the scene at build index
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controlador : MonoBehaviour
{
    public GameObject Fondo;
    public GameObject Cargando;
    public GameObject Reproductor;

    public void Boton()
    {
        Fondo.SetActive(false);
        Cargando.SetActive(true);
        StartCoroutine(Wait(5));
    }

    IEnumerator Wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        StartCoroutine(Wait2(10));
    }

    IEnumerator Wait2(int seconds)
    {
        Cargando.SetActive(false);
        Reproductor.SetActive(true);
        yield return new WaitForSeconds(seconds);
        SceneManager.LoadScene(1);
    }
}
