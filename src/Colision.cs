/*
 * Sorts the player's trigger contacts by tag. An enemy is stored on Movimiento so attacks can
 * reach it, and pickups update Items and are deactivated. Leaving an enemy's trigger clears the
 * nearby flag.
 */
using UnityEngine;

public class Colision : MonoBehaviour
{
    public Movimiento movimiento;
    public Items items;

    private void OnCollisionEnter(Collision colisionador)
    {
      
    }
    private void OnTriggerEnter(Collider colisionador)
    {
        if (colisionador.tag == "enemy")
        {
            movimiento.Fantasma = colisionador.gameObject;
            movimiento.FantasmaCerca = true;
        }
        else if(colisionador.tag == "Llave")
        {
            items.Llave(true);
            colisionador.gameObject.SetActive(false);
        }
        else if (colisionador.tag == "Ectoplasma")
        {
            items.Ectoplasma(1);
            colisionador.gameObject.SetActive(false);
        }
        else if (colisionador.tag == "Vida")
        {
            // The player's life on Movimiento is raised first and then passed to Items. Items
            // clamps only its own copy to 11, so Movimiento.Vida can still go above it.
            movimiento.Vida += 1;
            items.Vida(movimiento.Vida);
            colisionador.gameObject.SetActive(false);
        }else if(colisionador.tag == "hand")
        {
            colisionador.gameObject.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider colisionador)
    {
        if (colisionador.tag == "enemy")
        {
            // Fantasma keeps its reference here, but attacks only act on it while FantasmaCerca is
            // true.
            movimiento.FantasmaCerca = false;

        }
    }
}
