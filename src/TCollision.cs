using UnityEngine;
using UnityEngine.SceneManagement;

public class TCollision : MonoBehaviour
{
    /// <summary>
    /// Si colisiona el player con el personaje, lo mata.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // Kills on touch with an object named exactly "Player". That object needs a Controller
        // component.
        if (other.gameObject.name == "Player")
        {
            other.gameObject.GetComponent<Controller>().EjecutarMuerte();
        }
    }
}
