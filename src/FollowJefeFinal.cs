/*
 * Works like ColisionFollow but for the boss. Entering gives the boss the player's transform and
 * starts the chase. Leaving clears both, which also stops punches, since Update requires Perseguir
 * and a non-null Jugador.
 */
using UnityEngine;

public class FollowJefeFinal : MonoBehaviour
{
    public ComportamientoJefeFinal fantasma;

    private void OnTriggerEnter(Collider colisionador)
    {
        if (colisionador.tag == "player")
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
