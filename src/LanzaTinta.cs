using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LanzaTinta : MonoBehaviour
{
    public GameObject TintaPrefab;

    public bool lanzaChorro = true;
    public float generarRate = 1f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("ataca");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator ataca()
    {
        // The ink rate stays fixed at generarRate, 1 s by default, unlike the enemy spawner.
        while (lanzaChorro)
        {
            GeneracionTinta();

            yield return new WaitForSeconds(generarRate);
        }
    }

    void GeneracionTinta()
    {
        GameObject tintaNew = Instantiate(TintaPrefab);
        // Ink spawns across the same 10 to 319 band as enemies, not from the boss's position.
        float x = Random.Range(10, 320);
        tintaNew.transform.position = new Vector3(x, 350f, 0);

        // Para que no se generen simultaneamente
        tintaNew.GetComponent<MovEnemigo>().velE = Random.Range(150, 200);
    }
}
