using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject enemigoPrefab;

    public bool generar = true;
    public float generarRate = 5f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("spawn");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator spawn()
    {
        // Clearing generar stops the loop only after the current wait ends, so one more enemy can
        // appear first.
        while (generar)
        {
            GeneracionEnemigo();
            // The gap shrinks by 0.1 s per enemy: 5, 4.9, 4.8 and so on, down to 1 s.
            generarRate = Mathf.Max(generarRate - 0.1f, 1f);

            yield return new WaitForSeconds(generarRate);
        }
       
    }

    // Dentro de IEnumerator hara un llamado
    void GeneracionEnemigo()
    {
        GameObject enemigoNew = Instantiate(enemigoPrefab);
        // The x range is 10 to 319, because the integer overload of Random.Range excludes its
        // upper bound.
        float x = Random.Range(10, 320);
        enemigoNew.transform.position = new Vector3(x, 600f, 0);

        // Para que no se generen simultaneamente
        enemigoNew.GetComponent<MovEnemigo>().velE = Random.Range(150, 200);
    }
}
