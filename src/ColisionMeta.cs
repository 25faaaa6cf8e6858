/*
 * Loads the scene at build index 2 when anything enters, but only once the key is held and at
 * least four ectoplasm are collected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ColisionMeta : MonoBehaviour
{
    public Items item;
    public void OnTriggerEnter(Collider other)
    {
        if(item.LLaveFlag == true && item.EctoplasmaValor >= 4)
        {
            SceneManager.LoadScene(2);
        }
    }
}
