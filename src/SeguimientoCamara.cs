/*
 * Keeps the camera at a fixed offset from the player, moving it there every frame in Update.
 */
using UnityEngine;

public class SeguimientoCamara : MonoBehaviour
{
    public Transform jugador;
    public Vector3 offset;

    void Update()
    {
        transform.position = jugador.position + offset;
    }
}
