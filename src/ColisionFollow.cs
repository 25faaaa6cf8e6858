/*
 * Starts a ghost's chase when the player enters by handing over the player's transform. On exit it
 * clears both the transform and the chase flag, so Update stops moving the ghost.
 */
using UnityEngine;

public class ColisionFollow : MonoBehaviour
{
    public ComportamientoFantasma fantasma;

    private void OnTriggerEnter(Collider colisionador)
    {
        if(colisionador.tag == "player")
        {
            fantasma.Jugador = colisionador.transform;
            fantasma.Perseguir = true;
        }
    }

    private void OnTriggerExit(Collider colisionador)
    {
        if (colisionador.tag == "player")
        {
            fantasma.Jugador = null;
            fantasma.Perseguir = false;

        }
    }
}
