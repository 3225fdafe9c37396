using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enemy shot. Start needs an object tagged Player, else the tag lookup is null and .transform
/// throws.
/// </summary>
public class bulletMov : MonoBehaviour
{
    /// <summary>
    /// Velocidad de movimiento del proyectil
    /// </summary>
    public float speed;
    /// <summary>
    /// Objeto transform del player para saber si estamos tocando el collider.
    /// </summary>
    private Transform player;
    /// <summary>
    /// Objetivo que utilizamos para mover el proyectil.
    /// </summary>
    private Vector3 target;
    /// <summary>
    /// RigidBody del proyectil(no del enemy), no lo utilizo pero no lo he quitado.
    /// </summary>
    private Rigidbody rb;
    private Vector3 screenBounds;

    // Start is called before the first frame update
    void Start()
    {
        //Se apunta(agarra) al Player y se traza donde va a ir el proyectil.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Aimed once at spawn, so the shot flies to where the player stood then, at z 0.
        // MoveTowards lands exactly on that point, which lets the exact equality check in Update
        // end the flight.
        target = new Vector3(player.position.x, player.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        //Movimiento del proyectil hacia el punto(donde esta el player) asignado anteriormente.
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        //Comprobamos si hemos llegado al punto del player.
        if (transform.position.x == target.x && transform.position.y == target.y)
        {
            //Destruimos el proyectil al llegar.
            DestroyProjectile();
        }
    }

    /// <summary>
    /// Kills only an object named exactly "Player" that has a Controller. The shot is not destroyed
    /// on a hit.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //Comprobamos si hemos colisionado con el player.
        if (other.gameObject.name == "Player")
        {
            //Activamos el metodo de la MUERTE.
            other.gameObject.GetComponent<Controller>().EjecutarMuerte();
        }
    }
    //Metodo para destruir el proyectil del Enemigo.
    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
