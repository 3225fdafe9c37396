using UnityEngine;

public class Teleporter2 : MonoBehaviour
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
            // Hidden before the player moves, the reverse of Teleporter. spawn shows it again in
            // the same call.
            teleporter.SetActive(false);
            player.transform.position = teleportTarget.transform.position;
            spawn();
        }
        if (other.gameObject.name == "EnemyShoot")
        {
            // Moves the assigned enemy whenever any object named "EnemyShoot" touches. The
            // teleporter does not respawn.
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
        // Uses the other diagonal from Teleporter: entry toward the -x/+y bounds and exit toward
        // +x/-y, so its quadrants differ from Teleporter's.
        teleporter.transform.position = new Vector3(Random.Range(0, -screenBounds.x), Random.Range(0, screenBounds.y), 0);
        teleportTarget.transform.position = new Vector3(Random.Range(0, screenBounds.x), Random.Range(0, -screenBounds.y), 0);
        teleporter.SetActive(true);
    }
}
