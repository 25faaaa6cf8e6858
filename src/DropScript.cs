/*
 * Hides the life and ectoplasm pickups at start and moves this object to the ghost's position
 * every frame. Drop waits three seconds and then activates both pickups.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropScript : MonoBehaviour
{
    public GameObject Fantasma;
    public GameObject Vida;
    public GameObject Ectoplasma;
    void Start()
    {
        Vida.SetActive(false);
        Ectoplasma.SetActive(false);
    }

    void Update()
    {
        transform.position = Fantasma.transform.position;

    }

    public void Drop()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        Vida.SetActive(true);
        Ectoplasma.SetActive(true);
    }

}
