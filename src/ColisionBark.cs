/*
 * Toggles FantasmaMedioCerca on Movimiento while an enemy is inside this trigger, which gates the
 * bark's stun. Unlike Colision, it does not record which enemy it is.
 */
using UnityEngine;

public class ColisionBark : MonoBehaviour
{
    public Movimiento movimiento;

    private void OnTriggerEnter(Collider colisionador)
    {
        if (colisionador.tag == "enemy")
        {
            movimiento.FantasmaMedioCerca = true;
        }
    }

    private void OnTriggerExit(Collider colisionador)
    {
        if (colisionador.tag == "enemy")
        {
            movimiento.FantasmaMedioCerca = false;
        }
    }
}
