/*
 * xUnit tests that play the game through Escenas.Iniciar and Jugar on the stub engine; every test
 * shares the engine's static state and resets it by reloading the scenes. Most start from Juego,
 * which enters the game scene and returns its Puntuaje. They then clone the scene's inactive
 * templates at chosen spots with Poner, set public fields to force a case, step frames, and check
 * the Puntos and Vidas texts and which objects remain in play. Times are counted in 0.02 s frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JuegoTests
{
    static GameObject Find(string nombre) => GameObject.Find(nombre);
    static string Texto(string nombre) => Find(nombre).GetComponent<Text>().text;
    /// <summary>
    /// InPlay excludes inactive and destroyed objects, so this is false both for templates and
    /// after a Destroy takes effect.
    /// </summary>
    static bool EnJuego(GameObject objeto) => Engine.InPlay().Contains(objeto);
    static GameObject Poner(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>Clicks the menu's button and moves the first enemy away from the player's column.</summary>
    static Puntuaje Juego()
    {
        Escenas.Iniciar();
        Escenas.Jugar(0.02f, 0, true);
        // Enemy and player boxes are 30 and 40 wide, so they touch only when their centres are
        // under 35 apart; x 10 is 154 from the player's 164.
        Find("Enemigo(Clone)").transform.position = new Vector3(10, 600, 0);
        return Find("GameController").GetComponent<Puntuaje>();
    }

    static GameObject EnemigoPrefab => Find("Spawn").GetComponent<Spawner>().enemigoPrefab;
    static GameObject TintaPrefab(Puntuaje juego) => juego.apareceJefe.GetComponent<LanzaTinta>().TintaPrefab;

    /// <summary>Runs frames until cuantas new objects named nombre appear; returns when each did.</summary>
    static List<float> Apariciones(string nombre, int cuantas)
    {
        var vistos = new HashSet<GameObject>();
        var horas = new List<float>();
        // Gives up after 1000 steps, which is 20 s of game time, so the list can hold fewer than
        // cuantas times.
        for (int i = 0; i < 1000 && horas.Count < cuantas; i++)
        {
            // HashSet.Add returns false for an object already seen, so each clone is timed once,
            // at the first frame it is in play.
            foreach (var o in Engine.InPlay().Where(o => o.name == nombre && vistos.Add(o))) horas.Add(Time.time);
            Escenas.Jugar(0.02f, 0, false);
        }
        return horas;
    }

    [Fact]
    public void ElBotonDelMenuCargaElJuegoConTresVidas()
    {
        Escenas.Iniciar();
        Assert.Null(Find("Player"));
        Escenas.Jugar(0.1f, 0, true);
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("Player"));
        Assert.Equal("3", Texto("Vidas"));
        Assert.Equal("0", Texto("Puntos"));
    }

    [Fact]
    public void ElEjeHorizontalEmpujaAlJugador()
    {
        Juego();
        var player = Find("Player").transform;
        float inicio = player.position.x;
        Escenas.Jugar(1, 1, false);
        float derecha = player.position.x;
        Assert.True(derecha > inicio);
        Escenas.Jugar(3, -1, false);
        Assert.True(player.position.x < derecha);
    }

    [Fact]
    public void ElDisparoSaleSobreElJugadorSubeYSeQuitaEnSpawnerOALosTresSegundos()
    {
        Juego();
        Escenas.Jugar(0.02f, 0, true);
        var bala = Find("Disparo(Clone)");
        // After the firing frame the shot must sit at the player's y plus 72, which is 132 for y
        // 60, and 25 more frames must lift it above 232, a rise of over 100.
        Assert.Equal(Find("Player").transform.position.y + 72, bala.transform.position.y);
        Escenas.Jugar(0.5f, 0, false);
        Assert.True(bala.transform.position.y > 232);
        Escenas.Jugar(1.5f, 0, false);
        Assert.False(EnJuego(bala));

        var quieta = Poner(Find("Player").GetComponent<Disparar>().disparo, 100, 300);
        quieta.GetComponent<Disparo>().vel = 0;
        // A motionless shot can leave only through the three-second limit, so it must survive 2.9
        // s and be gone 0.2 s later.
        Escenas.Jugar(2.9f, 0, false);
        Assert.True(EnJuego(quieta));
        Escenas.Jugar(0.2f, 0, false);
        Assert.False(EnJuego(quieta));
    }

    [Fact]
    public void LosEnemigosCaenCadaVezMasSeguidoYDefensaLosQuitaSinPuntosNiVidas()
    {
        Escenas.Iniciar();
        Escenas.Jugar(0.02f, 0, true);
        var primero = Find("Enemigo(Clone)");
        Assert.InRange(primero.transform.position.x, 10, 319);
        float velE = primero.GetComponent<MovEnemigo>().velE;
        Assert.InRange(velE, 150, 199);
        // The check expects one frame of fall from y 600, that is velE times 0.02, compared to one
        // decimal.
        Assert.Equal(600 - velE * 0.02f, primero.transform.position.y, 1);

        var horas = Apariciones("Enemigo(Clone)", 2);
        Assert.Equal(4.9, horas[1] - horas[0], 2);

        string vidas = Texto("Vidas");
        // Defensa's box spans y -10 to 10 and the enemy is 30 tall, so they meet below y 25.
        // Falling at 175 per second from 60 takes about 0.2 s, inside the 0.3 s run, and x 10
        // keeps the enemy clear of the player.
        var enemigo = Poner(EnemigoPrefab, 10, 60);
        enemigo.GetComponent<MovEnemigo>().velE = 175;
        Escenas.Jugar(0.3f, 0, false);
        Assert.False(EnJuego(enemigo));
        Assert.Equal(vidas, Texto("Vidas"));
        Assert.Equal("0", Texto("Puntos"));

        // After some 45 enemies the gap stops shrinking at 1 s.
        Find("Spawn").GetComponent<Spawner>().generarRate = 0.5f;
        horas = Apariciones("Enemigo(Clone)", 4);
        Assert.Equal(1, horas[3] - horas[2], 1);
    }

    [Fact]
    public void DispararAUnEnemigoLoExplotaYSuma10()
    {
        Juego();
        var enemigo = Poner(EnemigoPrefab, 164, 300);
        Escenas.Jugar(1, 0, true);
        Assert.False(EnJuego(enemigo));
        Assert.Null(Find("Disparo(Clone)"));
        Assert.NotNull(Find("Explosion(Clone)"));
        Assert.Equal("10", Texto("Puntos"));
    }

    [Fact]
    public void EnemigoOTintaQuitanVidasHastaElGameOverYElMenu()
    {
        var juego = Juego();
        // At (164, 80) the enemy already overlaps the player at (164, 60), since 20 is less than
        // half of 30 plus 40, so contact comes on the first frame.
        Poner(EnemigoPrefab, 164, 80);
        Escenas.Jugar(0.1f, 0, false);
        Assert.Null(Find("Player"));
        Assert.Equal("2", Texto("Vidas"));
        Escenas.Jugar(0.5f, 0, false);
        Assert.Null(Find("Player"));
        Escenas.Jugar(0.5f, 0, false);
        Assert.NotNull(Find("Player"));

        var tinta = Poner(TintaPrefab(juego), 164, 80);
        Escenas.Jugar(0.1f, 0, false);
        Assert.False(EnJuego(tinta));
        Assert.Equal("1", Texto("Vidas"));
        // This 1 s run matches the 1.1 s the player took to return after the first hit, so the
        // next enemy finds it in play.
        Escenas.Jugar(1, 0, false);

        Poner(EnemigoPrefab, 164, 80);
        Escenas.Jugar(0.1f, 0, false);
        Assert.Equal("0", Texto("Vidas"));
        Assert.NotNull(Find("GameOver"));
        Escenas.Jugar(1, 0, false);
        Assert.Null(Find("Player"));
        Assert.Null(Find("Menu"));
        Escenas.Jugar(1, 0, false);
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void A150PuntosParanLosEnemigosYLlegaElJefeQuePatrullaYLanzaTinta()
    {
        var juego = Juego();
        // Starting at 140, one 10-point kill lands exactly on 150.
        juego.puntos = 140;
        Poner(EnemigoPrefab, 164, 300);
        Escenas.Jugar(1, 0, true);
        Assert.Equal("150", Texto("Puntos"));
        Assert.Null(Find("Parar"));
        Assert.False(Find("Spawn").GetComponent<Spawner>().generar);
        Assert.Null(Find("Jefe(Clone)"));
        Escenas.Jugar(1.6f, 0, false);
        var jefe = Find("Jefe(Clone)");
        Assert.NotNull(jefe);

        float minimo = jefe.transform.position.x, maximo = minimo;
        var tintas = new List<GameObject>();
        // 200 frames give 4 s of patrolling and ink throwing.
        for (int i = 0; i < 200; i++)
        {
            Escenas.Jugar(0.02f, 0, false);
            minimo = System.Math.Min(minimo, jefe.transform.position.x);
            maximo = System.Math.Max(maximo, jefe.transform.position.x);
            tintas.AddRange(Engine.InPlay().Where(o => o.name == "Tinta(Clone)" && !tintas.Contains(o)));
        }
        Assert.InRange(minimo, 117, 118);
        Assert.InRange(maximo, 210, 211);
        Assert.InRange(tintas.Count, 4, 5);
        Assert.All(tintas, t => Assert.InRange(t.transform.position.y, -1000, 350));
        Assert.Null(Find("Enemigo(Clone)"));
    }

    [Fact]
    public void ElJefeSoloLlegaSiLosPuntosDanExactamente150()
    {
        var juego = Juego();
        juego.puntos = 140;
        // A 20-point kill jumps from 140 to 160, past 150, so the boss must not appear.
        Poner(EnemigoPrefab, 164, 300).GetComponent<Enemigo>().sumaPuntos = 20;
        Escenas.Jugar(3, 0, true);
        Assert.Equal("160", Texto("Puntos"));
        Assert.NotNull(Find("Parar"));
        Assert.True(Find("Spawn").GetComponent<Spawner>().generar);
        Assert.Null(Find("Jefe(Clone)"));
    }

    [Fact]
    public void DispararALaTintaQuitaAmbos()
    {
        var juego = Juego();
        var tinta = Poner(TintaPrefab(juego), 164, 300);
        Escenas.Jugar(1, 0, true);
        Assert.False(EnJuego(tinta));
        Assert.Null(Find("Disparo(Clone)"));
        Assert.Equal("0", Texto("Puntos"));
    }

    [Fact]
    public void ElJefeMuereAlGolpeQueNoLeEncuentraVidasYSeGana()
    {
        var juego = Juego();
        var jefe = Poner(juego.apareceJefe, 164, 450);
        // Zero speed keeps the boss in the shots' column at x 164, and no ink means nothing can
        // hit the player meanwhile.
        jefe.GetComponent<MovJefe>().velJ = 0;
        jefe.GetComponent<LanzaTinta>().lanzaChorro = false;
        var vida = jefe.GetComponent<VidaJefe>();
        // With one life the first hit only brings it to 0, and the second hit, finding none, kills
        // it.
        vida.vidas = 1;
        Escenas.Jugar(1.5f, 0, true);
        Assert.Equal(0, vida.vidas);
        Assert.True(EnJuego(jefe));
        Escenas.Jugar(1.5f, 0, true);
        Assert.False(EnJuego(jefe));
        Assert.NotNull(Find("Explosion(Clone)"));
        Assert.Equal("200", Texto("Puntos"));
        Assert.NotNull(Find("YouWin"));
        Escenas.Jugar(4, 0, false);
        Assert.Null(Find("Menu"));
        Escenas.Jugar(1, 0, false);
        Assert.NotNull(Find("Menu"));
    }
}
