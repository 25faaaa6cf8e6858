/*
 * Drives an ordinary ghost. While chasing and not stunned, it moves toward the player each frame
 * and, on contact, deals one damage and stuns itself for two seconds. Player hits knock it back
 * and cost a life, and barks stun it for five seconds. Every stun ends through Wait, which clears
 * Aturdido and resets the animation flag picked by its second argument. At zero lives it starts
 * its DropScript and deactivates itself.
 */
using System.Collections;
using UnityEngine;

public class ComportamientoFantasma : MonoBehaviour
{

    public bool Aturdido, Perseguir, PlayerCerca;
    public int vidas = 3;
    public Transform Jugador;
    public GameObject Fantasma;
    public float Velocidad = 100f;
    public Animator controladorAnimacion;
    public SpriteRenderer Animacion; 
    public DropScript Drop;


    void Start()
    {
        
    }

    void Update()
    {
        if (Perseguir && Jugador != null && !Aturdido)
        {
            Persecucion();
            if (PlayerCerca && Jugador.gameObject.activeSelf)
            {
                Jugador.GetComponent<Movimiento>().RecibeDaño(1);
                // The value passed is player x minus ghost x. A player to the left gives a
                // negative value, which sets flipX.
                SpriteFlip(-(Fantasma.transform.position.x - Jugador.transform.position.x));
                controladorAnimacion.SetBool("Attack", true);
                // Setting Aturdido right away blocks Update from hitting again next frame. Without
                // it, the player would lose a life every frame of contact.
                Aturdido = true;
                StartCoroutine(Wait(2, 1));
            }
        }
     
        
        
    }

    public void Persecucion()
    {
        if (!Aturdido)
        {
            Fantasma.transform.position = Vector3.MoveTowards(Fantasma.transform.position, Jugador.position, Velocidad * Time.deltaTime);
            SpriteFlip(-(Fantasma.transform.position.x - Jugador.transform.position.x));
        }
    }
    public void Vida(int i)
    {
        
        SpriteFlip(-(Fantasma.transform.position.x - Jugador.transform.position.x));
        controladorAnimacion.SetBool("Attacked", true);
        Aturdido = true;
        StartCoroutine(Wait(1, 2));
        // Empuje de 100 lejos del jugador
        Vector3 dir = Vector3.MoveTowards(Fantasma.transform.position, Jugador.position, -100) - Fantasma.transform.position;
        Fantasma.GetComponent<Rigidbody>().AddForce(dir.x, 0, dir.z, ForceMode.Impulse);
        vidas-=i;
        if (vidas <= 0)
        {
            Drop.Drop();
            Fantasma.SetActive(false);
        }
    }
    public void Aturdimiento()
    {
        Aturdido = true;
        if (Jugador != null)
        { 
            SpriteFlip(-(Fantasma.transform.position.x - Jugador.transform.position.x));

        }
        controladorAnimacion.SetBool("Attacked", true);
        StartCoroutine(Wait(5, 2));
    }

    /// <summary>
    /// Stuns are not tracked one by one, so whichever Wait finishes first clears Aturdido. For
    /// example, a 1 s hit landed during a 5 s bark stun ends the stun after 1 s.
    /// </summary>
    IEnumerator Wait(int seconds, int flag)
    {
        
        yield return new WaitForSeconds(seconds);
        Aturdido = false ;
        
       
        switch (flag)
        {
            case 1:
                controladorAnimacion.SetBool("Attack", false);
                break;

            case 2:
                controladorAnimacion.SetBool("Attacked", false);
                break;
        }

    }

    public void SpriteFlip(float i)
    {
        if (i <= 0)
        {
            Animacion.flipX = true;
        }
        else
        {
            Animacion.flipX = false;
        }
    }
}
