using UnityEngine;

public class MovEnemigo : MonoBehaviour
{
    /// <summary>
    /// Spawner and LanzaTinta overwrite this with 150 to 200 units per second.
    /// </summary>
    public float velE = 4.0f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down * velE * Time.deltaTime);
    }
}
