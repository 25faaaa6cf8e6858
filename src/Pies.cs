using UnityEngine;
/// <summary>
/// Revisador de colisiones con los pies en el escenario
/// </summary>
public class Pies : MonoBehaviour
{
    public Movimiento personaje;
    public Collider suelo;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    //Estado que indica al scrip que cuenta con una colision en la zona de los pies
    private void OnTriggerStay(Collider suelo)
    {
        if (suelo.tag == "suelo")
        {
            personaje.EstaSuelo = true;
        } 
    }
    //Estado que indica al scrip que ya no cuenta con una colision en la zona de los pies
    private void OnTriggerExit(Collider suelo)
    {
        if (suelo.tag == "suelo")
        {
            personaje.EstaSuelo = false;
        }
    }
}
