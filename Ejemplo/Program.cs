/*
 * Turns text lines from standard input into engine input and time steps. Axis and button commands
 * change the static Input, "clic" calls the menu's Boton, and only "esperar" runs frames. After
 * those frames, Pantalla prints one line built from the fields Escenas fills for the active scene.
 * The loop ends at end of input or once Application.Quit has been called.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// El arranque: carga la escena 0 y lee lineas escritas hasta que se acaban o se llama a Application.Quit
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The invariant culture makes float.TryParse expect a dot and makes the 0.00 formats print
        // one, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Escenas.Cargar(0);
        string linea;
        while (!Application.quitCalled && (linea = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator, so "esperar  1" still has two parts.
            var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 1 && partes[0] == "clic")
            {
                // En Unity lo hace el boton del menu
                Escenas.Menu.Boton();
            }
            else if (partes.Length == 2 && (partes[0] == "Horizontal" || partes[0] == "Vertical" || partes[0] == "Run")
                && float.TryParse(partes[1], out var valor))
            {
                Input.SetAxis(partes[0], valor);
            }
            else if (partes.Length == 1 && (partes[0] == "Jump" || partes[0] == "Attack" || partes[0] == "Bark"))
            {
                // A pressed button lasts only for the next frame, since Engine.Step clears buttons
                // at its end; an axis keeps its value until it is set again.
                Input.PressButton(partes[0]);
            }
            else if (partes.Length == 2 && partes[0] == "esperar" && float.TryParse(partes[1], out var segundos))
            {
                // For example, "esperar 1" runs 50 frames of 0.02 s before printing.
                Escenas.Esperar(segundos);
                Console.WriteLine(Pantalla());
            }
            else
            {
                Console.WriteLine($"'{linea}' no es un comando");
            }
        }
    }

    // Una linea de lo que se ve
    static string Pantalla()
    {
        // Scenes 0 and 3 get their own short line. Any other index is printed with player and HUD,
        // and any index but 1 is printed as the boss scene.
        var escena = SceneManager.GetActiveScene().buildIndex;
        var linea = $"escena {escena} t={Time.time:0.00}";
        if (escena == 0)
        {
            return linea + $" | Fondo {Si(Escenas.Menu.Fondo.activeSelf)} Cargando {Si(Escenas.Menu.Cargando.activeSelf)} Reproductor {Si(Escenas.Menu.Reproductor.activeSelf)}";
        }
        if (escena == 3)
        {
            return linea + " | creditos";
        }
        var hud = Escenas.Hud;
        linea += $" | jugador {Donde(Escenas.Jugador.transform)} Vida {Escenas.Jugador.Vida} activo {Si(Escenas.Jugador.gameObject.activeSelf)}"
            + $" | HUD {hud.LifeBar.sprite.name} {hud.StaminaBar.sprite.name} {hud.BarkBar.sprite.name} {hud.EctoplasmText.text} llave {Si(hud.Key.enabled)} visible {Si(hud.gameObject.activeSelf)}";
        if (escena == 1)
        {
            var fantasma = Escenas.Fantasma;
            return linea + $" | fantasma {Donde(fantasma.transform)} vidas {fantasma.vidas} activo {Si(fantasma.gameObject.activeSelf)}";
        }
        var jefe = Escenas.Jefe;
        return linea + $" | jefe {Donde(jefe.transform)} vidas {jefe.vidas} activo {Si(jefe.gameObject.activeSelf)} escondido {Si(jefe.Escondido)}"
            + $" manos {Si(jefe.ManoIzq.activeSelf)}/{Si(jefe.ManoDer.activeSelf)} | final {Si(Escenas.Final.ImagenFinal.enabled)}";
    }

    static string Si(bool valor) => valor ? "si" : "no";

    static string Donde(Transform t) => $"({t.position.x:0.00}, {t.position.y:0.00}, {t.position.z:0.00})";
}
