using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Puntuaje : MonoBehaviour
{
    // Intancias de mi Prefab
    public int puntos;
    public GameObject Player;
    public int vidaPlayer = 3;

    public GameObject AnGameOver;
    public GameObject AnYouWin;

    // Hacemos la referencia al texto
    public Text misPuntos;
    public Text misVidas;

    public GameObject apareceJefe;

    public GameObject buscador;
    public Spawner generarEnemigos;

    public GameObject parar;

    // Start is called before the first frame update
    void Awake()
    {
        // De esta manera se creara un player en la pantalla y le asignara una posicion
        // y se le pondr el nombre que queramos
        CreaPlayer();
        // Runs in Awake so the first player and the lives text exist before other scripts' Start.
        misVidas.text = vidaPlayer.ToString();
    }

    private void Start()
    {
        // Needs an object named "Spawn" carrying Spawner; SumaPuntos stops spawning through it.
        buscador = GameObject.Find("Spawn");
        generarEnemigos = buscador.GetComponent<Spawner>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void restaVidas()
    {
        vidaPlayer -= 1;
        Debug.Log("Has perdido una vida: " + vidaPlayer);
        misVidas.text = vidaPlayer.ToString();

        if (vidaPlayer <= 0)
        {
            Debug.Log("Game Over");
            AnGameOver.SetActive(true);
            // Each further life lost after reaching zero schedules another menu load.
            Invoke("CargarMenu", 2f);
        }

        else
        {
            //Espera 1 segundo para crear un jugador
            Invoke("CreaPlayer", 1f);
        }
    }

    public void SumaPuntos(int Puntuacion)
    {
        puntos += Puntuacion;
        misPuntos.text = puntos.ToString();

        // Exact equality: the boss phase starts only if the score lands on 150 exactly. With
        // 10-point enemies that happens on the 15th kill.
        if (puntos == 150)
        {
            Destroy(parar);
            Invoke("LlamaJefe", 2f);
            generarEnemigos.generar = false;
        }
        else if (puntos >= 200)
        {
            Debug.Log("You Win");
            AnYouWin.SetActive(true);
            Invoke("CargarMenu", 5f);
        }

        return;

    }

    public void CreaPlayer()
    {
        // The rename drops "(Clone)" so the new object is named "Player".
        GameObject copyPlayer = Instantiate(Player);

        copyPlayer.name = "Player";

    }

    // Cargar la escena del Menu
    public void CargarMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void LlamaJefe()
    {
        Instantiate(apareceJefe);
    }

}
