/*
 * Exits the application when quitGame is called; Unity ignores the call inside the editor.
 */
using UnityEngine;

public class quit : MonoBehaviour
{
    public void quitGame()
    {
        Application.Quit();
    }
}
