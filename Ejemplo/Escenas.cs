/*
 * Builds the objects of each scene and fills the fields of the game's scripts by hand, as an
 * editor scene would. Registrar maps build indexes 0 to 3 to builder methods. Cargar asks
 * SceneManager for a scene and runs one zero-length Engine.Step; at the end of that step the old
 * objects are dropped and the builder runs. The builders keep the new scripts in static fields,
 * which Program and the tests read. Levels 1 and 2 share ArmarJugador, which needs the level's
 * enemy already made, and Esperar advances time in 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// La parte del anfitrion: arma los objetos de cada escena como los dejaria el inspector de Unity
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Each builder overwrites only its own fields. After a scene change, the fields of other
    /// scenes still point at objects that SceneManager.Load removed from Engine.objects, so those
    /// objects no longer run.
    /// </summary>
    public static Controlador Menu;
    public static Movimiento Jugador;
    public static Items Items;
    public static CanvasScript Hud;
    public static SeguimientoCamara Camara;
    public static GameObject Llave;
    public static GameObject[] Ectoplasmas;
    public static ComportamientoFantasma Fantasma;
    public static DropScript Drop;
    public static ComportamientoJefeFinal Jefe;
    public static CanvasFinal Final;

    public static void Registrar()
    {
        // Register assigns by index, so calling Registrar on every Cargar replaces the same four
        // entries instead of adding more.
        SceneManager.Register(0, ArmarMenu);
        SceneManager.Register(1, ArmarNivel);
        SceneManager.Register(2, ArmarJefe);
        SceneManager.Register(3, () => new GameObject("Creditos").AddComponent<CreditosScripts>());
    }

    public static void Cargar(int escena)
    {
        Registrar();
        SceneManager.LoadScene(escena);
        // LoadScene only marks the scene as pending, and the scene is built at the end of this
        // step. Before that, the old scene's scripts get one more pass with deltaTime 0. The new
        // scripts' Start runs only on the next Step.
        Engine.Step(0);
    }

    // Corre esos segundos en cuadros de 0.02
    public static void Esperar(float segundos)
    {
        // Rounds to a whole number of frames so that float error in the division cannot drop one:
        // 0.3 s gives 15 frames. Anything under 0.01 s gives no frame, and exactly 0.01 rounds
        // half to even, giving 0.
        for (int i = 0; i < System.Math.Round(segundos / 0.02f); i++)
        {
            Engine.Step(0.02f);
        }
    }

    static void ArmarMenu()
    {
        Menu = new GameObject("Menu").AddComponent<Controlador>();
        Menu.Fondo = new GameObject("Fondo");
        Menu.Cargando = new GameObject("Cargando");
        Menu.Reproductor = new GameObject("Reproductor");
        Menu.Cargando.SetActive(false);
        Menu.Reproductor.SetActive(false);
    }

    // Un objeto con su caja de colision, si tiene tamaño
    static GameObject Objeto(string nombre, string tag, Vector3 donde, Transform padre = null, Vector3? caja = null, bool trigger = true)
    {
        // Position is set before the parent, and the parent setter keeps the world position, so
        // donde is in world coordinates for children too.
        var objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = donde;
        objeto.transform.parent = padre;
        if (caja != null)
        {
            var colision = objeto.AddComponent<Collider>();
            colision.size = caja.Value;
            colision.isTrigger = trigger;
        }
        return objeto;
    }

    /// <summary>
    /// Each name is the prefix plus the index: Sprites("vida", 12) gives vida0 to vida11, the names
    /// Program and the tests read off the HUD.
    /// </summary>
    static Sprite[] Sprites(string nombre, int cuantos) => Enumerable.Range(0, cuantos).Select(i => new Sprite { name = nombre + i }).ToArray();

    static Image Imagen(GameObject canvas, string nombre, Sprite sprite)
    {
        var imagen = Objeto(nombre, "Untagged", new Vector3(0, 0, 0), canvas.transform).AddComponent<Image>();
        imagen.sprite = sprite;
        return imagen;
    }

    // Lo que comparten los niveles 1 y 2: suelo, jugador, items, HUD y camara
    static void ArmarJugador(GameObject enemigo)
    {
        // A solid box without a Rigidbody counts as floor in physics. It is centred at y -0.5 and
        // 1 high, so its top is y 0, and the 1-high player box at y 0.5 rests on it.
        var suelo = Objeto("Suelo", "suelo", new Vector3(0, -0.5f, 0), null, new Vector3(200, 1, 20), false).GetComponent<Collider>();
        var canvas = new GameObject("HUD");
        Hud = canvas.AddComponent<CanvasScript>();
        Hud.Heal = Sprites("vida", 12);
        Hud.Bark = Sprites("ladrido", 4);
        Hud.Stamina = Sprites("estamina", 8);
        Hud.LifeBar = Imagen(canvas, "LifeBar", Hud.Heal[6]);
        Hud.BarkBar = Imagen(canvas, "BarkBar", Hud.Bark[3]);
        Hud.StaminaBar = Imagen(canvas, "StaminaBar", Hud.Stamina[7]);
        Hud.Key = Imagen(canvas, "Key", null);
        Hud.Key.enabled = false;
        Hud.EctoplasmText = Objeto("Ectoplasma", "Untagged", new Vector3(0, 0, 0), canvas.transform).AddComponent<Text>();
        Hud.EctoplasmText.text = "x0";
        Items = new GameObject("Items").AddComponent<Items>();
        Items.Canvas = Hud;

        var perro = Objeto("Perro", "player", new Vector3(0, 0.5f, 0), null, new Vector3(1, 1, 1), false);
        Jugador = perro.AddComponent<Movimiento>();
        Jugador.rb = perro.AddComponent<Rigidbody>();
        // Physics scales velocity by 1 - drag*dt per frame, so a drag of 5 gives 0.9 at 0.02 s.
        Jugador.rb.drag = 5;
        Jugador.Jugador = perro;
        Jugador.FuerzaSalto = 6;
        Jugador.controladorAnimacion = perro.AddComponent<Animator>();
        Jugador.Animacion = perro.AddComponent<SpriteRenderer>();
        Jugador.item = Items;
        Jugador.Fantasma = enemigo;
        // Given at world y 0, the feet end up 0.5 below the player's centre, at its bottom. Their
        // 0.2-high trigger then overlaps the floor, whose top is also y 0.
        var pies = Objeto("Pies", "Untagged", new Vector3(0, 0, 0), perro.transform, new Vector3(0.8f, 0.2f, 0.8f)).AddComponent<Pies>();
        pies.personaje = Jugador;
        pies.suelo = suelo;
        Jugador.pies = pies.GetComponent<Collider>();
        // The mouth shares the player's centre and reaches 1.2 to each side; the bark trigger
        // below reaches 3.5.
        var boca = Objeto("Boca", "Untagged", new Vector3(0, 0.5f, 0), perro.transform, new Vector3(2.4f, 1, 1)).AddComponent<Colision>();
        boca.movimiento = Jugador;
        boca.items = Items;
        Objeto("Ladrido", "Untagged", new Vector3(0, 0.5f, 0), perro.transform, new Vector3(7, 2, 3)).AddComponent<ColisionBark>().movimiento = Jugador;

        Camara = new GameObject("Camara").AddComponent<SeguimientoCamara>();
        Camara.jugador = perro.transform;
        Camara.offset = new Vector3(0, 2, -10);
    }

    // El enemigo flota sin gravedad; el golpe del jugador lo empuja un poco
    static GameObject Enemigo(string nombre, Vector3 donde, Vector3 caja)
    {
        // The Rigidbody keeps the enemy out of the floor set. A drag of 25 halves its velocity
        // every 0.02 s frame (1 - 25*0.02), so a push dies out within a few frames.
        var enemigo = Objeto(nombre, "enemy", donde, null, caja, false);
        var rb = enemigo.AddComponent<Rigidbody>();
        rb.useGravity = false;
        rb.drag = 25;
        return enemigo;
    }

    // Nivel 1: llave, tres ectoplasmas, un fantasma con su drop y la meta
    static void ArmarNivel()
    {
        // The enemy is made first because ArmarJugador hands it to Movimiento.Fantasma.
        var fantasma = Enemigo("Fantasma", new Vector3(14, 0.5f, 0), new Vector3(1, 1, 1));
        ArmarJugador(fantasma);
        Llave = Objeto("Llave", "Llave", new Vector3(3, 0.5f, 0), null, new Vector3(0.5f, 0.5f, 0.5f));
        // The key at x 3 and the ectoplasms at x 5, 6 and 7 lie on the player's line z 0, so
        // walking right from x 0 meets them in that order.
        Ectoplasmas = new[] { 5, 6, 7 }.Select(x => Objeto("Ectoplasma", "Ectoplasma", new Vector3(x, 0.5f, 0), null, new Vector3(0.5f, 0.5f, 0.5f))).ToArray();

        Fantasma = fantasma.AddComponent<ComportamientoFantasma>();
        Fantasma.Fantasma = fantasma;
        Fantasma.Velocidad = 3;
        Fantasma.controladorAnimacion = fantasma.AddComponent<Animator>();
        Fantasma.Animacion = fantasma.AddComponent<SpriteRenderer>();
        // The children get the ghost's own world position so that they sit on it; the follow
        // trigger spans x 8 to 20.
        Objeto("Contacto", "Untagged", new Vector3(14, 0.5f, 0), fantasma.transform, new Vector3(1.2f, 1, 1)).AddComponent<ColisionFantasma>().fantasma = Fantasma;
        Objeto("Seguir", "Untagged", new Vector3(14, 0.5f, 0), fantasma.transform, new Vector3(12, 4, 8)).AddComponent<ColisionFollow>().fantasma = Fantasma;

        var drop = new GameObject("Drop");
        Drop = drop.AddComponent<DropScript>();
        Drop.Fantasma = fantasma;
        Drop.Vida = Objeto("Vida", "Vida", new Vector3(0, 0, 0), drop.transform, new Vector3(0.5f, 0.5f, 0.5f));
        Drop.Ectoplasma = Objeto("Ectoplasma", "Ectoplasma", new Vector3(0, 0, 0), drop.transform, new Vector3(0.5f, 0.5f, 0.5f));
        Fantasma.Drop = Drop;

        Objeto("Meta", "Untagged", new Vector3(24, 1, 0), null, new Vector3(1, 2, 2)).AddComponent<ColisionMeta>().item = Items;
    }

    // Nivel 2: el jefe, que se esconde tras sus manos, y el final
    static void ArmarJefe()
    {
        var jefe = Enemigo("Jefe", new Vector3(10, 0.5f, 0), new Vector3(1.5f, 1.5f, 1));
        ArmarJugador(jefe);
        Jefe = jefe.AddComponent<ComportamientoJefeFinal>();
        Jefe.Fantasma = jefe;
        Jefe.VelocidadCerca = 2;
        Jefe.controladorJefe = jefe.AddComponent<Animator>();
        // The hands sit 1.5 to either side of the boss and 2 above its centre, given in world
        // coordinates.
        Jefe.ManoIzq = Mano("ManoIzq", 8.5f, jefe.transform);
        Jefe.ManoDer = Mano("ManoDer", 11.5f, jefe.transform);
        Jefe.controladorManoIzq = Jefe.ManoIzq.GetComponent<Animator>();
        Jefe.controladorManoDer = Jefe.ManoDer.GetComponent<Animator>();
        Objeto("Contacto", "Untagged", new Vector3(10, 0.5f, 0), jefe.transform, new Vector3(1.8f, 1, 1)).AddComponent<ColisionJefe>().fantasma = Jefe;
        Objeto("Seguir", "Untagged", new Vector3(10, 0.5f, 0), jefe.transform, new Vector3(14, 4, 8)).AddComponent<FollowJefeFinal>().fantasma = Jefe;

        Final = new GameObject("Final").AddComponent<CanvasFinal>();
        Final.algo = Hud.gameObject;
        Final.ImagenFinal = Objeto("ImagenFinal", "Untagged", new Vector3(0, 0, 0), Final.transform).AddComponent<Image>();
        Final.ImagenFinal.enabled = false;
        Jefe.canvasfinal = Final;
    }

    // Una mano sobre el jefe, que baja al esconderse
    static GameObject Mano(string nombre, float x, Transform jefe)
    {
        var mano = Objeto(nombre, "hand", new Vector3(x, 2.5f, 0), jefe);
        // A disabled trigger, so the hand takes no part in physics until it is enabled; physics
        // checks it as the default 1x1x1 box.
        var colision = mano.AddComponent<CapsuleCollider>();
        colision.isTrigger = true;
        colision.enabled = false;
        mano.AddComponent<Animator>();
        return mano;
    }
}
