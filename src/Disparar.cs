using UnityEngine;

public class Disparar : MonoBehaviour
{
    public float impulso = 10.0f;
    public float offsetY;
    public GameObject disparo;
    // Apuntador
    public Transform puntita;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            GameObject suBala = Instantiate(disparo);
            // The 72 is added to offsetY so the shot appears above the player's sprite instead of
            // inside it.
            suBala.transform.position = transform.position + new Vector3(0, offsetY+72f, 0);

            // Ahora el puntero sea movera con el mismo player
            puntita.transform.position = transform.position;

            // The prefab needs a Rigidbody2D; the impulse adds to the constant upward motion that
            // Disparo applies.
            suBala.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, impulso), ForceMode2D.Impulse);
        }
    }
}
