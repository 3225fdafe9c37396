using UnityEngine;

public class Teleporter : MonoBehaviour
{
    //Objeto del tport
    public GameObject teleporter;
    //Respawn del tport
    public float respawnTime;
    //Margenes
    private Vector3 screenBounds;
    //Por si hubiera mas de un teletransportador.
    public Transform teleportTarget;
    //Objetos a los que le aplicara el movimiento.
    public GameObject player;
    public GameObject enemy;
    /// <summary>
    /// distancia entre un teleporte y otro(intento de que no se junten ambos).
    /// </summary>
    public float distance;

    // Start is called before the first frame update
    void Start()
    {
        //Limites
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }
    /// <summary>
    /// Si colisiona teletransporta hacia el transport final.
    /// </summary>
    /// <param name="other"></param>
   void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player") 
        {
            // The player goes to the exit's current spot before spawn moves both.
            player.transform.position = teleportTarget.transform.position;
            // Hidden here, then shown again by spawn in the same call.
            teleporter.SetActive(false);
            spawn();
        }
        if (other.gameObject.name == "EnemyShoot")
        {
            // Moves the assigned enemy, which need not be the object that touched. Any object
            // named "EnemyShoot" triggers it, and the teleporter does not respawn.
            enemy.transform.position = teleportTarget.transform.position;
        }
    }
    /// <summary>
    /// Se crea "fisicamente" en un lugar el teletransportador, entendiendolo que no puede crearse fuera de la pantalla(limites).
    /// De nuevo con las coordenadas del transport(su destino).
    /// Se le activa la visibilidad.
    /// </summary>
    private void spawn()
    {
        // Entry goes between the origin and -screenBounds and exit between the origin and
        // +screenBounds. They land in opposite quadrants and can meet only near the origin.
        teleporter.transform.position = new Vector3(Random.Range(0, -screenBounds.x), Random.Range(0, -screenBounds.y), 0);
        teleportTarget.transform.position = new Vector3(Random.Range(0, screenBounds.x), Random.Range(0, screenBounds.y), 0);
        teleporter.SetActive(true);
    }
}
