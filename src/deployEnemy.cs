using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns enemyPrefab every respawnTime seconds for as long as this object stays active.
/// </summary>
public class deployEnemy : MonoBehaviour
{
    public GameObject enemyPrefab;
    /// <summary>
    /// Ratio de spawn de enemigos.
    /// </summary>
    public float respawnTime = 5.0f;
    //Margenes
    private Vector3 screenBounds;
    public static bool lastHorde;
    // Start is called before the first frame update
    void Start()
    {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(enemyWave());
    }
    /// <summary>
    /// Instanciamos el objeto que hemos apuntado anteriormente y le aplicamos las posiciones, asi "creamos" el objeto fisicamente.
    /// </summary>
    private void spawn()
    {
        GameObject e = Instantiate(enemyPrefab);
        // Same mirrored edge as the asteroids. The two-argument Vector3 puts z at 0.
        e.transform.position = new Vector3(screenBounds.x * -2, Random.Range(-screenBounds.y, screenBounds.y));
    }
    /// <summary>
    /// Invocamos al objeto con total libertad.
    /// </summary>
    /// <returns></returns>
    IEnumerator enemyWave()
    {
        while (true)
        {
            // respawnTime is read on every pass, so inspector changes apply from the next wait.
            // The first enemy appears only after one full wait.
            yield return new WaitForSeconds(respawnTime);
            spawn();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
