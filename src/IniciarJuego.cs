using UnityEngine;
using UnityEngine.SceneManagement;

public class IniciarJuego : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// numEscena is a build index; Puntuaje loads index 0 as the menu.
    /// </summary>
    public void CargarEscena(int numEscena)
    {
        SceneManager.LoadScene(numEscena);
    }
}
