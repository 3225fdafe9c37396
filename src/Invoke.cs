using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Invoke : MonoBehaviour
{
    /// <summary>
    /// Objetos que se invocaran en el nivel final (asteroides y enemigo de proyectiles).
    /// Tambien se iniciara el mensaje del final cuando termine.
    /// </summary>
    public GameObject enemyShoot, asteroid, enemies, final;
    /// <summary>
    /// El tiempo de cuanto tiempo ha de pasar con el invocado del enemigo, el tiempo de cuanto se hara la horda,
    /// asi como una variable booleana para mantener o no los objetos en el juego.
    /// </summary>
    public static float TIME_ENEMY = 30.0f;
    /// <summary>
    /// Static and not readonly, so other scripts can change the timings. Both are read once when
    /// Start begins the waits.
    /// </summary>
    public static float TIME_GAME = 80.0f;
    /// <summary>
    /// Static, so the false set by finish outlives this scene. Start sets it back to true so a
    /// reloaded level plays again.
    /// </summary>
    public static bool lastHorde = true;

    // Start is called before the first frame update
    void Start()
    {
        lastHorde = true;
        StartCoroutine(finish());
        // Both timers run from Start: enemyShoot appears at 30 s and the horde ends at 80 s.
        StartCoroutine(spawnEnemy());
        asteroid.SetActive(true);
        enemies.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Once the horde is over these are reapplied every frame, so enemyShoot stays off even if
        // spawnEnemy fires later.
        if (!lastHorde)
        {
            asteroid.SetActive(false);
            enemies.SetActive(false);
            final.SetActive(true);
            enemyShoot.SetActive(false);
        }
    } 
    /// <summary>
    /// Invoca a la nave enemiga con un Ienumerator, que es un iterador. En este caso lo utilizamos para iterar la invocacion
    /// de esta.
    /// </summary>
    /// <returns></returns>
    IEnumerator spawnEnemy()
    {
        yield return new WaitForSeconds(TIME_ENEMY);
        enemyShoot.SetActive(true);
    }
    /// <summary>
    /// Si acaba el tiempo, cambiar a false la variable estatica como no queriendo que siga la horda. Activa el GO que hemos creado
    /// con la animacion del final. Esto lo mete en la iteracion.
    /// </summary>
    /// <returns></returns>
    IEnumerator finish()
    {
        yield return new WaitForSeconds(TIME_GAME);
        lastHorde = false;
    }
}
