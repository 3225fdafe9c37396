using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deployAsteroids : MonoBehaviour
{
    //Spawn del asteroide
    public GameObject asteroidPrefab;
    //Ratio de spawn del asteroide
    public float respawnTime = 1.5f;
    //Margenes del asteroide para mantenerlo en el nivel
    private Vector3 screenBounds;
    // Start is called before the first frame update
    void Start()
    {
        // Bounds are read once, so a later resolution change does not move the spawn line.
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(asteroidWave());
    }
    //Instancia y "creacion" del objeto asteroide
    private void spawn() {
        GameObject a = Instantiate(asteroidPrefab);
        // Spawns on the mirrored edge at screenBounds.x * -2, with y anywhere between the vertical
        // bounds and z at 0.
        a.transform.position = new Vector3(screenBounds.x * -2, Random.Range(-screenBounds.y, screenBounds.y), 0);
    } 
    IEnumerator asteroidWave() {
        // Endless; it stops when this object is deactivated or destroyed. The first asteroid comes
        // after one full respawnTime.
        while (true) {
            yield return new WaitForSeconds(respawnTime);
            spawn();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    
}
