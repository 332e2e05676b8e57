using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public GameObject explosion;
    public GameObject controlador;
    public Puntuaje miGame;

    public int sumaPuntos = 10;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "GameController" carrying Puntuaje in the scene, or later scoring
        // and life loss have nothing to report to.
        controlador = GameObject.Find("GameController");
        miGame = controlador.GetComponent<Puntuaje>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Touching the player removes both objects, costs one life and leaves an explosion; no points
    /// are awarded.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            // Destruyo a los dos objetos que impactan
            Debug.Log("Auch");
            Destroy(collision.gameObject);
            Destroy(gameObject);

            //Le resto vidas al player
            miGame.restaVidas();

            MuerteEnemigo();



        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Enemies that reach the object named "Defensa" are removed without points or a life lost.
        if (collision.transform.name =="Defensa")
        {
            Destroy(gameObject);
        }
    }

    public void MuerteEnemigo()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Called by the player's shot: adds sumaPuntos (10 by default) to the score before removing
    /// the enemy.
    /// </summary>
    public void PuntosEnemigo()
    {
        miGame.SumaPuntos(sumaPuntos);

        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
