/*
 * Sets the boss's PlayerCerca while the player is inside this trigger.
 * ComportamientoJefeFinal.Update needs that flag before the hands punch.
 */
using UnityEngine;

public class ColisionJefe : MonoBehaviour
{
    public ComportamientoJefeFinal fantasma;


    private void OnTriggerEnter(Collider colisionador)
    {
        if (colisionador.tag == "player")
        {
            fantasma.PlayerCerca = true;
        }
    }

    private void OnTriggerExit(Collider colisionador)
    {
        if (colisionador.tag == "player")
        {
            fantasma.PlayerCerca = false;
        }
    }

}
