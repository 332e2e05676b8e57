using UnityEngine;

public class MovePlayer : MonoBehaviour
{
    public float velocidad = 10;
    // Crear una variable del tipo RigidBody2D
    // Es una referencia del RigidBody dle Player
    public Rigidbody2D rb;

    // Creamos una variable vacia que despues se le asigna un valor de mi constructor 
    private Vector2 vectorcito = new Vector2(0, 0);

    // Start is called before the first frame update
    void Start()
    {
        // Asignamos un para rb
        // Ira por mi variable rb y le asiganra un get que es igual al Component
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
      
        // Lo que observa es el eje horizontal, el multiplicador es velocidad
        vectorcito = new Vector2(Input.GetAxis("Horizontal") * velocidad, 0);

        // Le decimos ahora que el vector se siga en formausa que lo sume
        rb.AddForce(vectorcito);
   
    }
}
