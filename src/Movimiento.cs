using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Movimiento : MonoBehaviour
{
    public Collider pies;
    public Rigidbody rb;
    public GameObject Jugador;

    //valores modificables de el jugador 
    public float stamina = 5;
    public int Vida = 6;
    public float Velocidad;
    public float FuerzaSalto;
    //banderas
    public bool EstaSuelo,Atacando,Ladrando;
    //Valores de el Input
    public float x, z;
    //Configuracion de Fantasma
    public GameObject Fantasma;
    public bool FantasmaCerca;
    public bool FantasmaMedioCerca;
    //Controlador de Animaciones
    public Animator controladorAnimacion;
    public SpriteRenderer Animacion;
    public bool Saltando;
    //Conector con la clase items
    public Items item;
    public int BanderaScena;

    void Start()
    {
        // Build index 1 means ghost enemies and 2 means the boss; Attack and Bark choose the
        // component from it.
        BanderaScena = SceneManager.GetActiveScene().buildIndex;
        
        EstaSuelo = true;
    }

    void Update()
    {


        x = Input.GetAxis("Horizontal");
        z = Input.GetAxis("Vertical");

        if (EstaSuelo)
        {
            if (!Saltando)
            {
                controladorAnimacion.SetBool("Jump", false);
            }
            //Check de acciones y workflow de input
            if (Input.GetButtonDown("Jump"))
            {
                Jump();
            }
            else if (Input.GetAxis("Run") > 0 & stamina > 0.5)
            {
                Run();
            }
            else if (Input.GetButtonDown("Attack"))
            {
                Attack();
            }
            else if (Input.GetButtonDown("Bark"))
            {
                Bark();
            }
            else if ((x > 0.1 || x < -0.1) || (z > 0.1 || z < -0.1) && !Input.GetButtonDown("Run"))
            {
                Walk();
            }
            else
            {
                if (x != 0)
                {
                    SpriteFlip(x);
                }
                else
                {
                    SpriteFlip(-z);
                }
            }

        } else { 
            //Movimiento en el aire minimo para evitar que el Player se detenga en el aire
            SpriteFlip(x);
            // Air control uses speed 10, half the walking speed, so a jump keeps some drift.
            Velocidad = 10f;

            // The same input applied as a velocity change is scaled by deltaTime to stay
            // frame-rate independent.
            rb.AddForce(x * Velocidad * Time.deltaTime, 0, z * Velocidad * Time.deltaTime, ForceMode.VelocityChange);
        }


    }

    public void RecibeDaño(int i)
    {
        Vida -= i;

        SpriteFlip(x);
        controladorAnimacion.SetBool("Hurt", true);
        // Death needs Vida below zero, so from the starting 6 it takes seven hits.
        if (Vida < 0)
        {
            Jugador.SetActive(false);
        }
        else
        {
            // Items gets the lowered Vida, which it clamps to the range of its 0–11 sprites.
            item.Vida(Vida);
            StartCoroutine(Wait(1, 2));
        }
    }
    //Caminata, movimiento de animacion metodo de repeticion en caso de que se pierda el estado de walk durante la caminata
    public void Walk()
    {

        controladorAnimacion.SetBool("Running", false);
        if (x != 0)
        {
            SpriteFlip(x);
        }
        else
        {
            SpriteFlip(-z);
        }
        Velocidad = 20f;

        rb.AddForce(x * Velocidad * Time.deltaTime, 0, z * Velocidad * Time.deltaTime, ForceMode.VelocityChange);
    
        // Stamina regenerates 1 per second only while walking, up to 5.
        if (stamina < 5)
        {
            stamina += 1 * Time.deltaTime;
            // Maps stamina from 0–5 onto the 0–7 bar; for example 2.5 × 7 / 5 = 3.5, truncated to
            // 3.
            item.Stamina((int)(stamina * 7 / 5));
        }
    }
    //Salta el player y usa un delay para evitar espamear el salto 
    public void Jump()
    {
        Saltando = true; 
        SpriteFlip(x);
        controladorAnimacion.SetBool("Jump", true);
        rb.AddForce(0, FuerzaSalto, 0, ForceMode.VelocityChange);
        // Saltando holds the Jump animation on for one second even if landing comes sooner.
        StartCoroutine(Wait(1, 4));
    }
    // Corre y usa los valores de Stamina 
    public void Run()
    {
        Velocidad = 50;
        SpriteFlip(x);
        controladorAnimacion.SetBool("Running", true);
        rb.AddForce(x * Velocidad * Time.deltaTime, 0, z * Velocidad * Time.deltaTime, ForceMode.VelocityChange);
        stamina -= 1 * Time.deltaTime;
        item.Stamina((int)(stamina * 7 / 5));
    }

    //Ataca y se revisa en el primer caso si el ataque es exitoso usando un flag conocido sin usar animaciones 
    public void Attack()
    {

        SpriteFlip(x);
        controladorAnimacion.SetBool("Attack", true);
        if (FantasmaCerca && Fantasma.activeSelf == true)
        {
            if (BanderaScena == 1)
            {
                Fantasma.GetComponent<ComportamientoFantasma>().Vida(1);
            }
            else if (BanderaScena == 2)
            {
                Fantasma.GetComponent<ComportamientoJefeFinal>().Vida(1);
            }
        }
        // Disabling this component stops Update, so no input is read for the one-second attack
        // delay; the coroutine still runs.
        enabled = false;
        StartCoroutine(Wait(1, 1));
    }
    //Repeticion del proceso de ataque por motivos de codigo pero aplicado en otro caso 
    public void Bark()
    {

        SpriteFlip(x);
        controladorAnimacion.SetBool("Bark", true);
        if (FantasmaMedioCerca && Fantasma.activeSelf == true)
        {
            
            if (BanderaScena == 1)
            {
                Fantasma.GetComponent<ComportamientoFantasma>().Aturdimiento();
            }
            else if (BanderaScena == 2)
            {
                Fantasma.GetComponent<ComportamientoJefeFinal>().Aturdimiento();
            }
        }
        enabled = false;
        // Bark blocks input for one second too, and the component is re-enabled in Wait.
        StartCoroutine(Wait(1, 5));
    }
    //Flag basada en estados para seguir el orden del delay de las acciones 
    IEnumerator Wait(int seconds, int flag)
    {
        yield return new WaitForSeconds(seconds);
        // Every flag re-enables the component, including the hurt flag from RecibeDaño.
        enabled = true;
        
        switch (flag)
        {
            case 1:
                controladorAnimacion.SetBool("Attack", false);
                break;

            case 2:
                controladorAnimacion.SetBool("Hurt", false);
                break;
            case 3:
                // "Runing" is spelled differently from the "Running" parameter set in Run.
                controladorAnimacion.SetBool("Runing", false);
                break;
            case 4:
                Saltando = false;
                break;
            case 5:
                controladorAnimacion.SetBool("Bark", false);
                break;
        }

    }
    //Metodo de giro de sprite para direccion adecuada
    public void SpriteFlip(float i)
    {
        // The ±0.1 dead zone stops stick drift from flipping the sprite; inside it the Walk
        // animation is switched off.
        if (i <= -0.1)
        {
            controladorAnimacion.SetBool("Walk", true);
            Animacion.flipX = true;
        }
        else if (i >= 0.1)
        {
            controladorAnimacion.SetBool("Walk", true);
            Animacion.flipX = false;
            
        }else
        {
            controladorAnimacion.SetBool("Walk", false);
        }
    }
}
