using UnityEngine;

public class Disparo : MonoBehaviour
{
    public float vel;
    // Start is called before the first frame update
    void Start()
    {
        // The shot removes itself 3 seconds after spawning, even if it never hits anything or
        // leaves the screen.
        Destroy(gameObject, 3f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * vel * Time.deltaTime);
    }
}
