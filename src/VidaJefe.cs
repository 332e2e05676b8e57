using UnityEngine;

public class VidaJefe : MonoBehaviour
{
    public int vidas = 50;
    public int sumaPuntos = 200;

    public GameObject explosion;

    // Agregamos los scripts
    public GameObject controlador;
    public Puntuaje miGame;

    // Start is called before the first frame update
    void Start()
    {
        // Buscamos el script de la escena llamado GameController
        controlador = GameObject.Find("GameController");
        miGame = controlador.GetComponent<Puntuaje>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The boss dies on the hit that finds vidas already at 0, so it takes 51 hits from the default
    /// 50.
    /// </summary>
    public void RestaVidas()
    {
        if (vidas <= 0)
        {
            Debug.Log("Me morí");
            Instantiate(explosion, transform.position, Quaternion.identity);
            // PuntosJefe also spawns an explosion and destroys the object, so the death leaves two
            // explosions.
            PuntosJefe();
            Destroy(gameObject);
        }
        else
        {
            vidas--;
            Debug.Log("Vidas del Jefe: " + vidas);
        }
    }

    /// <summary>
    /// 200 boss points on top of the 150 at which the boss appears gives 350, past the 200 win
    /// check.
    /// </summary>
    public void PuntosJefe()
    {
        miGame.SumaPuntos(sumaPuntos);

        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
