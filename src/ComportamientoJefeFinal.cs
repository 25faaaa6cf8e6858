/*
 * Drives the final boss. It chases the player and, on contact, both hands punch for one damage.
 * Every timed effect goes through Wait, which first waits until no stun is active and then holds
 * Aturdido for its duration. Player hits cost lives unless the boss is hiding. At 6 and 2 lives it
 * hides by lowering the hands and enabling their colliders, and it returns once both hands are
 * inactive. At zero lives it plays the death animation and hands over to CanvasFinal.
 */
using System.Collections;
using UnityEngine;

public class ComportamientoJefeFinal : MonoBehaviour
{
    public bool Aturdido, Perseguir, PlayerCerca;
    public int vidas = 10;
    public Transform Jugador;
    public GameObject Fantasma;
    public float VelocidadCerca = 100f;
    public float VelocidadLejos = 10f;
    public Animator controladorJefe;
    public Animator controladorManoIzq, controladorManoDer;
    public bool Escondido;
    public GameObject ManoDer, ManoIzq; 
    public CanvasFinal canvasfinal;


    void Start()
    {

        
    }

    void Update()
    {
        if(Escondido && !ManoDer.activeSelf && !ManoIzq.activeSelf)
        {
            UnHide();
        }


        if (Perseguir && Jugador != null && !Aturdido)
        {
            Persecucion();
            if (PlayerCerca && Jugador.gameObject.activeSelf && !Aturdido)
            {
                Jugador.GetComponent<Movimiento>().RecibeDaño(1);
                controladorManoIzq.SetBool("Punching", true);
                controladorManoDer.SetBool("Punching", true);
                StartCoroutine(Wait(5, 1));
            }
        }




    }

    public void Persecucion()
    {
        if (!Aturdido)
        {
            Fantasma.transform.position = Vector3.MoveTowards(Fantasma.transform.position, Jugador.position, VelocidadCerca * Time.deltaTime);

        }
    }
    public void Vida(int i)
    {
        // While hiding, hits are ignored completely, with no knockback and no life loss.
        if(!Escondido)
        {
            controladorJefe.SetBool("Attacked", true);
            StartCoroutine(Wait(2, 2));
            // A negative maxDistance makes MoveTowards step away from the player, so this is a
            // push of 100 units away from the player.
            Vector3 dir = Vector3.MoveTowards(Fantasma.transform.position, Jugador.position, -100) - Fantasma.transform.position;
            Fantasma.GetComponent<Rigidbody>().AddForce(dir.x, 0, dir.z, ForceMode.Impulse);

            vidas -= i;
            // With the default 10 lives and one damage per hit, the boss hides after the fourth
            // and eighth hits and dies on the tenth.
            if (vidas <= 0)
            {
                controladorJefe.SetBool("Muerto", true);
                // The delay is zero seconds, but Wait still waits for any active stun to clear
                // before the end canvas appears.
                StartCoroutine(Wait(0, 3));
            }
            else if (vidas == 6 || vidas == 2)
            {
                Hide();
            }

        }
       
    }
    public void Aturdimiento()
    {
        
        controladorJefe.SetBool("Attacked", true);
        StartCoroutine(Wait(6, 2));
    }

    IEnumerator Wait(int seconds, int flag)
    {
        // A new effect starts only once the current stun clears. For example, a hit during a 5 s
        // punch begins its 2 s hold when the punch ends.
        yield return new WaitUntil(() => Aturdido == false);
        Aturdido = true;
        yield return new WaitForSeconds(seconds);
        Aturdido = false; 


        switch (flag)
        {
            case 1:
                controladorManoIzq.SetBool("Punching", false);
                controladorManoDer.SetBool("Punching", false);
                break;

            case 2:
                controladorJefe.SetBool("Attacked", false);
                break;

            case 3:
                canvasfinal.Terminar();
                Fantasma.SetActive(false);
                break;
        }

    }

    public void Hide()
    {
        Escondido = true;
        controladorJefe.SetBool("Hide", true);
        // While hidden, the hands drop 2 units and become collidable. UnHide raises them by the
        // same 2 and disables the colliders, so Hide and UnHide must alternate.
        ManoIzq.GetComponent<CapsuleCollider>().enabled = true;
        ManoDer.GetComponent<CapsuleCollider>().enabled = true;
        ManoIzq.transform.position = new Vector3(ManoIzq.transform.position.x, ManoIzq.transform.position.y - 2, ManoIzq.transform.position.z);
        ManoDer.transform.position = new Vector3(ManoDer.transform.position.x, ManoDer.transform.position.y - 2, ManoDer.transform.position.z);
    }

    public void UnHide()
    {
        // The hands are reactivated first because Update calls UnHide only after both hands have
        // gone inactive.
        ManoIzq.SetActive(true);
        ManoDer.SetActive(true);
        ManoIzq.GetComponent<CapsuleCollider>().enabled = false;
        ManoDer.GetComponent<CapsuleCollider>().enabled = false;
        ManoIzq.transform.position = new Vector3(ManoIzq.transform.position.x, ManoIzq.transform.position.y +2, ManoIzq.transform.position.z);
        ManoDer.transform.position = new Vector3(ManoDer.transform.position.x, ManoDer.transform.position.y + 2, ManoDer.transform.position.z);
        Escondido = false;
        controladorJefe.SetBool("Hide", false);
        
    }
}
