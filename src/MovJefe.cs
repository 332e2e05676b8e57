using UnityEngine;

public class MovJefe : MonoBehaviour
{
    public float velJ;

    private Transform miTransform;

    // Limite sera mi nuevo vector muliploo de mi vector2.zero
    // Jala, y puede ser positivo y negativo
    public Vector2 limite = Vector2.zero;

    // La haremos publica para cuando sea necesario
    public bool izquierda = true;


    // Start is called before the first frame update
    void Start()
    {
        miTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // When izquierda is true the boss moves right; it turns at x 118 and x 210.
        if (izquierda)
        {
            transform.Translate(Vector3.right * velJ * Time.deltaTime);
        }

        else
        {
            transform.Translate(Vector3.left * velJ * Time.deltaTime);
        }


        // Observamos la posicion actual con el transform.position.x
        if( transform.position.x <=118)
        {
            izquierda = true;
        }

        if (transform.position.x >= 210)
        {
            izquierda = false;
        }
    }
}
