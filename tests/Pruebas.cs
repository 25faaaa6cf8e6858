/*
 * Each xUnit test loads a scene with Escenas.Cargar, feeds input through the static Input, runs
 * frames, and asserts on the fields Escenas keeps. Input and Time are static and Time.time keeps
 * growing, so each wait is measured from when the test starts it. Hasta steps until a condition
 * holds or a time limit passes, Pelear plays a fight, and MorderDesdeAbajo checks the direction of
 * a bite's push.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Un trabajo del juego por prueba, con las escenas de Ejemplo y la entrada de un jugador
/// </summary>
public class Pruebas
{
    static Movimiento Perro => Escenas.Jugador;
    static int Escena => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with all three axes at 0;
    /// otherwise they would persist from the previous test.
    /// </summary>
    public Pruebas()
    {
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Run", 0);
    }

    // Corre cuadros hasta que se cumpla, a lo mas unos segundos
    static void Hasta(Func<bool> listo, float segundos = 30)
    {
        // Checks listo before each 0.02 s frame and gives up silently at the limit, 1500 frames
        // for 30 s, so the caller asserts afterwards.
        for (float t = 0; t < segundos && !listo(); t += 0.02f)
        {
            Escenas.Esperar(0.02f);
        }
    }

    // Como un jugador: muerde si lo tiene en la boca, si no camina hacia el objetivo
    static void Pelear(Func<GameObject> objetivo, Func<bool> listo)
    {
        // At most 600 rounds of 0.1 s. objetivo is read every round, so the target can change
        // between rounds. Vertical is 0 within 0.3 in z; a z gap of -0.5 gives -1.
        for (int i = 0; i < 600 && !listo(); i++)
        {
            if (Perro.FantasmaCerca)
            {
                Input.PressButton("Attack");
            }
            Input.SetAxis("Horizontal", Math.Sign(objetivo().transform.position.x - Perro.transform.position.x));
            var z = objetivo().transform.position.z - Perro.transform.position.z;
            Input.SetAxis("Vertical", Math.Abs(z) > 0.3f ? Math.Sign(z) : 0);
            Escenas.Esperar(0.1f);
        }
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
    }

    // Llega desde abajo y muerde: el empujon aleja al enemigo del jugador, tambien en z
    static void MorderDesdeAbajo(GameObject enemigo)
    {
        // Going down in z for 0.2 s puts the player off the enemy's line before it walks right
        // into bite range.
        Input.SetAxis("Vertical", -1);
        Escenas.Esperar(0.2f);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Hasta(() => Perro.FantasmaCerca);
        Input.SetAxis("Horizontal", 0);
        var antes = enemigo.transform.position - Perro.transform.position;
        var donde = enemigo.transform.position;
        Input.PressButton("Attack");
        Escenas.Esperar(0.3f);
        var empujon = enemigo.transform.position - donde;
        // The push's z/x ratio must match, within 0.05, that of the enemy's offset from the
        // player, so the push points straight away from the player.
        Assert.Equal(antes.z / antes.x, empujon.z / empujon.x, 0.05);
    }

    [Fact]
    public void ElMenuCargaElNivel1QuinceSegundosDespues()
    {
        Escenas.Cargar(0);
        var menu = Escenas.Menu;
        menu.Boton();
        Escenas.Esperar(1);
        Assert.False(menu.Fondo.activeSelf);
        Assert.True(menu.Cargando.activeSelf);
        Assert.False(menu.Reproductor.activeSelf);
        Escenas.Esperar(5);
        Assert.False(menu.Cargando.activeSelf);
        Assert.True(menu.Reproductor.activeSelf);
        // 1 + 5 + 8.9 = 14.9 s after the click the scene is still 0, and by 15.1 s it must be 1.
        Escenas.Esperar(8.9f);
        Assert.Equal(0, Escena);
        Escenas.Esperar(0.2f);
        Assert.Equal(1, Escena);
    }

    [Fact]
    public void CaminarGiraElSpriteYCorrerGastaEstamina()
    {
        Escenas.Cargar(1);
        Input.SetAxis("Horizontal", -1);
        Escenas.Esperar(0.5f);
        Assert.True(Perro.transform.position.x < -0.5f);
        Assert.True(Perro.Animacion.flipX);
        Input.SetAxis("Run", 1);
        Escenas.Esperar(2);
        Assert.Equal("estamina4", Escenas.Hud.StaminaBar.sprite.name);
        Input.SetAxis("Run", 0);
        Escenas.Esperar(1);
        Assert.Equal("estamina5", Escenas.Hud.StaminaBar.sprite.name);
    }

    [Fact]
    public void SaltarDejaElSueloYVuelve()
    {
        Escenas.Cargar(1);
        Escenas.Esperar(0.1f);
        Input.PressButton("Jump");
        Escenas.Esperar(0.2f);
        Assert.True(Perro.transform.position.y > 0.8f);
        Assert.False(Perro.EstaSuelo);
        Escenas.Esperar(1.5f);
        Assert.True(Perro.EstaSuelo);
        // The resting y is the floor top 0 plus half the 1-high box, because physics snaps a
        // falling body onto the floor.
        Assert.Equal(0.5f, Perro.transform.position.y, 3);
        // Al doble de cuadros por segundo salta igual de alto
        Input.PressButton("Jump");
        for (int i = 0; i < 20; i++)
        {
            Engine.Step(0.01f);
        }
        Assert.True(Perro.transform.position.y > 0.8f);
    }

    [Fact]
    public void LaCamaraSigueAlJugador()
    {
        Escenas.Cargar(1);
        Input.SetAxis("Horizontal", 1);
        Escenas.Esperar(0.5f);
        var jugador = Perro.transform.position;
        var camara = Escenas.Camara.transform.position;
        // Tuple equality is exact: the camera must equal the player's position plus the offset (0,
        // 2, -10) set in ArmarJugador.
        Assert.Equal((jugador.x, jugador.y + 2, jugador.z - 10), (camara.x, camara.y, camara.z));
    }

    [Fact]
    public void ElFantasmaPersigueGolpeaYMataAlJugador()
    {
        Escenas.Cargar(1);
        Input.SetAxis("Horizontal", 1);
        Hasta(() => Escenas.Fantasma.Perseguir);
        Input.SetAxis("Horizontal", 0);
        Escenas.Esperar(0.5f);
        Assert.True(Escenas.Fantasma.transform.position.x < 13.5f);
        Hasta(() => Perro.Vida < 6);
        Assert.Equal(5, Perro.Vida);
        Assert.Equal("vida5", Escenas.Hud.LifeBar.sprite.name);
        Hasta(() => Perro.Vida < 1);
        Assert.Equal("vida0", Escenas.Hud.LifeBar.sprite.name);
        Assert.True(Perro.gameObject.activeSelf);
        // After the last hit the HUD shows vida0 while the player is still active; the player must
        // be deactivated within 3 more seconds, with Vida at -1.
        Hasta(() => !Perro.gameObject.activeSelf, 3);
        Assert.False(Perro.gameObject.activeSelf);
        Assert.Equal(-1, Perro.Vida);
    }

    [Fact]
    public void MorderQuitaVidasYElFantasmaSueltaSuDrop()
    {
        Escenas.Cargar(1);
        var fantasma = Escenas.Fantasma;
        MorderDesdeAbajo(fantasma.gameObject);
        Assert.Equal(2, fantasma.vidas);
        Pelear(() => fantasma.gameObject, () => !fantasma.gameObject.activeSelf);
        Assert.Equal(0, fantasma.vidas);
        var donde = fantasma.transform.position;
        // Morder a un fantasma desactivado no hace nada
        Escenas.Esperar(1.1f);
        Input.PressButton("Attack");
        Escenas.Esperar(0.1f);
        Assert.Equal(0, fantasma.vidas);
        Input.SetAxis("Horizontal", -1);
        Escenas.Esperar(1.6f);
        // Counting from deactivation, the drop stays hidden through about 2.8 s of waiting here
        // and shows by about 3.1 s, at the ghost's last x.
        Assert.False(Escenas.Drop.Vida.activeSelf);
        Escenas.Esperar(0.3f);
        Assert.True(Escenas.Drop.Vida.activeSelf);
        Assert.True(Escenas.Drop.Ectoplasma.activeSelf);
        Assert.Equal(donde.x, Escenas.Drop.Vida.transform.position.x);
    }

    [Fact]
    public void LadrarAturdeAlFantasmaCincoSegundos()
    {
        Escenas.Cargar(1);
        Input.SetAxis("Horizontal", 1);
        Hasta(() => Perro.FantasmaMedioCerca);
        Input.SetAxis("Horizontal", 0);
        Input.PressButton("Bark");
        // x is read 0.1 s after the press. The ghost must not move for the next 4.7 s and must
        // move left within 0.5 s after that.
        Escenas.Esperar(0.1f);
        var x = Escenas.Fantasma.transform.position.x;
        Escenas.Esperar(4.7f);
        Assert.Equal(x, Escenas.Fantasma.transform.position.x);
        Escenas.Esperar(0.5f);
        Assert.True(Escenas.Fantasma.transform.position.x < x);
    }

    [Fact]
    public void LaLlaveElEctoplasmaYLaVidaSeRecogen()
    {
        Escenas.Cargar(1);
        var items = Escenas.Items;
        var hud = Escenas.Hud;
        Input.SetAxis("Horizontal", 1);
        // The key at x 3 comes before the first ectoplasm at x 5, so stopping at the first
        // ectoplasm finds the key taken and the one at x 6 still there.
        Hasta(() => items.EctoplasmaValor > 0);
        Assert.True(items.LLaveFlag);
        Assert.True(hud.Key.enabled);
        Assert.False(Escenas.Llave.activeSelf);
        Assert.Equal("x1", hud.EctoplasmText.text);
        Assert.False(Escenas.Ectoplasmas[0].activeSelf);
        Assert.True(Escenas.Ectoplasmas[1].activeSelf);
        // La vida llega con el drop del fantasma, donde esta el jugador
        Pelear(() => Escenas.Fantasma.gameObject, () => !Escenas.Fantasma.gameObject.activeSelf);
        var vida = Perro.Vida;
        Escenas.Esperar(3.2f);
        Assert.False(Escenas.Drop.Vida.activeSelf);
        Assert.Equal(vida + 1, Perro.Vida);
        Assert.Equal("vida" + Perro.Vida, hud.LifeBar.sprite.name);
        // The walk to the ghost at x 14 also passes the ectoplasms at x 6 and 7, so with the
        // drop's ectoplasm the count is 4.
        Assert.Equal("x4", hud.EctoplasmText.text);
    }

    [Fact]
    public void LaMetaPideLaLlaveYCuatroEctoplasmas()
    {
        Escenas.Cargar(1);
        Input.SetAxis("Horizontal", 1);
        // Walking through the goal at x 24 with the key but only 3 ectoplasms must leave the scene
        // at 1.
        Hasta(() => Perro.transform.position.x > 29);
        Assert.True(Escenas.Items.LLaveFlag);
        Assert.Equal(3, Escenas.Items.EctoplasmaValor);
        Assert.Equal(1, Escena);
        // La cuarta, como la que suelta el fantasma
        Escenas.Items.Ectoplasma(1);
        Input.SetAxis("Horizontal", -1);
        Hasta(() => Escena == 2, 5);
        Assert.Equal(2, Escena);
    }

    [Fact]
    public void ElJefeSeEscondeTrasSusManosYAlMorirLlegaElFinal()
    {
        Escenas.Cargar(2);
        var jefe = Escenas.Jefe;
        // The boss while it is shown; otherwise whichever hand is still active, the left one
        // first.
        Func<GameObject> objetivo = () => !jefe.Escondido ? jefe.gameObject : jefe.ManoIzq.activeSelf ? jefe.ManoIzq : jefe.ManoDer;
        MorderDesdeAbajo(jefe.gameObject);
        Pelear(objetivo, () => jefe.Escondido);
        Assert.Equal(6, jefe.vidas);
        Pelear(objetivo, () => !jefe.ManoIzq.activeSelf || !jefe.ManoDer.activeSelf);
        Assert.True(jefe.Escondido);
        Pelear(objetivo, () => !jefe.Escondido);
        // Six lives both when it hides and when it shows again, so no life was lost while it hid.
        Assert.Equal(6, jefe.vidas);
        Pelear(objetivo, () => jefe.vidas <= 0);
        Hasta(() => Escenas.Final.ImagenFinal.enabled);
        Assert.True(Escenas.Final.ImagenFinal.enabled);
        Assert.False(jefe.gameObject.activeSelf);
        Assert.False(Escenas.Hud.gameObject.activeSelf);
        // Scene 3 must come between 4.9 and 5.1 s after the final image appears.
        Escenas.Esperar(4.9f);
        Assert.Equal(2, Escena);
        Escenas.Esperar(0.2f);
        Assert.Equal(3, Escena);
    }

    [Fact]
    public void LosCreditosCierranElJuegoALos30Segundos()
    {
        Escenas.Cargar(3);
        Escenas.Esperar(29.9f);
        Assert.False(Application.quitCalled);
        Escenas.Esperar(0.2f);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void LaBarraDeLadridoSumaEntreCeroYTres()
    {
        Escenas.Cargar(1);
        // Cargar builds the scene at the end of its step, so the new scripts' Start runs only on
        // this frame.
        Escenas.Esperar(0.02f);
        var items = Escenas.Items;
        // The bar stays within 0 to 3: +5 gives BarkValor 3 and -9 gives ladrido0.
        items.Bark(-2);
        Assert.Equal("ladrido1", Escenas.Hud.BarkBar.sprite.name);
        items.Bark(5);
        Assert.Equal(3, items.BarkValor);
        items.Bark(-9);
        Assert.Equal("ladrido0", Escenas.Hud.BarkBar.sprite.name);
    }

    [Fact]
    public void LaVidaYLaEstaminaDelHudSeAcotan()
    {
        Escenas.Cargar(1);
        Escenas.Esperar(0.02f);
        var items = Escenas.Items;
        // Out-of-range values still show a sprite from the set: vida11 and estamina7 at the top,
        // vida0 and estamina0 at the bottom.
        items.Vida(15);
        Assert.Equal("vida11", Escenas.Hud.LifeBar.sprite.name);
        items.Vida(-3);
        Assert.Equal("vida0", Escenas.Hud.LifeBar.sprite.name);
        items.Stamina(9);
        Assert.Equal("estamina7", Escenas.Hud.StaminaBar.sprite.name);
        items.Stamina(-1);
        Assert.Equal("estamina0", Escenas.Hud.StaminaBar.sprite.name);
    }

    [Fact]
    public void MorderYLadrarSinEnemigoCercaNoHacenNada()
    {
        Escenas.Cargar(1);
        Escenas.Esperar(0.1f);
        Input.PressButton("Attack");
        Escenas.Esperar(1.1f);
        Input.PressButton("Bark");
        Escenas.Esperar(0.1f);
        Assert.Equal(3, Escenas.Fantasma.vidas);
        Assert.False(Escenas.Fantasma.Aturdido);
        // With no enemy near, Bark still sets the animation flag, while the ghost keeps 3 lives
        // and is not stunned.
        Assert.True(Perro.controladorAnimacion.GetBool("Bark"));
    }
}
