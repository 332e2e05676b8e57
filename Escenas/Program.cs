/*
 * Builds a menu scene and a game scene in code and plays them from standard input. Main calls
 * Iniciar once, then handles each line in turn: Jugar sets the axis, routes fire and steps frames,
 * and Estado prints a one-line snapshot. All three share the engine's static state, so Iniciar
 * must come first.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the menu (0) and game (1) scenes in code and plays them from standard input, one line
/// "seconds horizontal fire" at a time.
/// </summary>
public static class Escenas
{
    public static void Main()
    {
        Iniciar();
        for (string linea; (linea = Console.ReadLine()) != null;)
        {
            // Parsing uses the invariant culture, so "0.5" reads the same under any locale. A
            // non-numeric token throws.
            var n = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            // Lines with fewer than three numbers print nothing, and numbers past the third are
            // ignored.
            if (n.Length < 3) continue;
            // Fire counts only when the third number is exactly 1.
            Jugar(n[0], n[1], n[2] == 1);
            Console.WriteLine(Estado());
        }
    }

    public static void Iniciar()
    {
        // Clearing first lets Iniciar be called again, as the tests do, without stacking builders.
        // The Add order makes index 0 the menu and index 1 the game.
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(Menu);
        SceneManager.scenes.Add(Juego);
        SceneManager.LoadScene(0);
    }

    /// <summary>In the menu, fire is the click on its button.</summary>
    public static void Jugar(float segundos, float horizontal, bool fuego)
    {
        Input.axes["Horizontal"] = horizontal;
        var menu = GameObject.Find("Menu");
        // While the menu is in play, fire goes to the menu's CargarEscena and not to the Fire1
        // button.
        if (fuego && menu != null) menu.GetComponent<IniciarJuego>().CargarEscena(1);
        else if (fuego) Input.buttonsDown.Add("Fire1");
        // Frames run for segundos rounded to whole steps, so with deltaTime 0.02, 1 s is 50
        // frames. Fire1 is cleared after the first frame, but it stays pending for the next call
        // if the time rounds to zero frames.
        for (int i = 0; i < Math.Round(segundos / Time.deltaTime); i++) Engine.Frame();
    }

    public static string Estado()
    {
        // A name with nothing in play prints "-", as both texts do on the menu.
        string Texto(string nombre) => GameObject.Find(nombre)?.GetComponent<Text>().text ?? "-";
        // Only objects with a non-trigger box are listed, in creation order, with positions
        // rounded to whole units.
        var solidos = Engine.InPlay().Where(o => o.GetComponent<Collider2D>() is { isTrigger: false })
            .Select(o => $"{o.name}({o.transform.position.x:0},{o.transform.position.y:0})");
        return string.Create(CultureInfo.InvariantCulture, $"t={Time.time:0.00} puntos={Texto("Puntos")} vidas={Texto("Vidas")} {string.Join(" ", solidos)}");
    }

    public static void Menu() => new GameObject("Menu").AddComponent<IniciarJuego>();

    public static void Juego()
    {
        // Inactive templates are never updated or hit but can be cloned, and their clones start
        // active.
        var explosion = Objeto("Explosion", 0, 0, activo: false);
        var disparo = Objeto("Disparo", 0, 0, 10, 20, activo: false);
        disparo.AddComponent<Rigidbody2D>();
        disparo.AddComponent<Disparo>().vel = 300;
        disparo.AddComponent<DisparoMataEnemigos>();

        var player = Objeto("Player", 164, 60, 40, 40, "Player", false);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<MovePlayer>().velocidad = 300;
        var disparar = player.AddComponent<Disparar>();
        disparar.disparo = disparo;
        disparar.puntita = Objeto("Puntita", 164, 60).transform;

        var enemigo = Objeto("Enemigo", 0, 600, 30, 30, "Enemigo", false);
        enemigo.AddComponent<MovEnemigo>();
        enemigo.AddComponent<Enemigo>().explosion = explosion;

        var tinta = Objeto("Tinta", 0, 350, 20, 20, "Tinta", false);
        tinta.AddComponent<MovEnemigo>();
        tinta.AddComponent<Tinta>();

        var jefe = Objeto("Jefe", 164, 450, 60, 40, "Jefe", false);
        jefe.AddComponent<MovJefe>().velJ = 50;
        jefe.AddComponent<VidaJefe>().explosion = explosion;
        jefe.AddComponent<LanzaTinta>().TintaPrefab = tinta;

        var puntuaje = Objeto("GameController", 0, 0).AddComponent<Puntuaje>();
        puntuaje.Player = player;
        puntuaje.misPuntos = Objeto("Puntos", 0, 0).AddComponent<Text>();
        puntuaje.misPuntos.text = "0";
        puntuaje.misVidas = Objeto("Vidas", 0, 0).AddComponent<Text>();
        puntuaje.AnGameOver = Objeto("GameOver", 0, 0, activo: false);
        puntuaje.AnYouWin = Objeto("YouWin", 0, 0, activo: false);
        puntuaje.apareceJefe = jefe;
        puntuaje.parar = Objeto("Parar", 0, 0);

        Objeto("Spawn", 0, 0).AddComponent<Spawner>().enemigoPrefab = enemigo;
        // These trigger bands at the top and bottom carry no scripts, so they act only through the
        // trigger handlers of objects that touch them.
        Objeto("Spawner", 164, 660, 400, 40, trigger: true);
        Objeto("Defensa", 164, 0, 400, 20, trigger: true);
    }

    /// <summary>An object at (x, y) with a box when it has a width; inactive ones are prefabs.</summary>
    static GameObject Objeto(string nombre, float x, float y, float ancho = 0, float alto = 0, string tag = "Untagged", bool activo = true, bool trigger = false)
    {
        var objeto = new GameObject(nombre) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0);
        // A zero width adds no box, so the object never collides and Estado never lists it.
        if (ancho > 0)
        {
            var caja = objeto.AddComponent<Collider2D>();
            caja.size = new Vector2(ancho, alto);
            caja.isTrigger = trigger;
        }
        objeto.SetActive(activo);
        return objeto;
    }
}
