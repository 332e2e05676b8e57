using UnityEngine;

public class Tinta : MonoBehaviour
{
    public GameObject controlador;
    public Puntuaje miGame;

    // Start is called before the first frame update
    void Start()
    {
        controlador = GameObject.Find("GameController");
        miGame = controlador.GetComponent<Puntuaje>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hitting the player destroys the ink and the player, then costs one life.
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
        }
    }
}
