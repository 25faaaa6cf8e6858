/*
 * Keeps the ghost's PlayerCerca true while an object tagged player is inside this trigger.
 * ComportamientoFantasma.Update uses that flag to decide when to hit the player.
 */
using UnityEngine;

public class ColisionFantasma : MonoBehaviour
{
    public ComportamientoFantasma fantasma; 
    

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
