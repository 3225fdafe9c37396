/*
 * Loads the Final scene when an object named Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalCollision : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            SceneManager.LoadScene("Final");
        }
    }
}
