/*
 * Handles what a projectile hits: an enemy dies with the projectile and awards points through its
 * Enemigo component, the boss loses a life through VidaJefe, ink is destroyed alongside it, and
 * touching the Spawner trigger removes the projectile.
 */
using UnityEngine;

public class DisparoMataEnemigos : MonoBehaviour
{
     public GameObject busca;
     public VidaJefe resta;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag =="Enemigo")
        {
            Debug.Log("Auch");
            // Unity defers Destroy until the end of the frame, so the enemy's component below is
            // still reachable.
            Destroy(collision.gameObject);
            Destroy(gameObject);

            // Destruye al GameObject qu tiene el componente Script Enemigo
            collision.gameObject.GetComponent<Enemigo>().PuntosEnemigo();
        }

        if (collision.transform.tag == "Jefe")
        {
            Destroy(gameObject);
            resta = collision.gameObject.GetComponent<VidaJefe>();
            resta.RestaVidas();
        }

        if (collision.transform.tag == "Tinta")
        {
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.name == "Spawner")
        {
            Debug.Log("Ya no estoy");
            Destroy(gameObject);
        }
       
    }
}
