using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// velocidad de movimiento del enemigo.
    /// </summary>
    public float speed;
    /// <summary>
    /// "Dead Zone", para que no se acerque a un objeto(player)
    /// </summary>
    public float stoppingDistance;
    /// <summary>
    /// Si está muy cerca, para que se aleje de un objeto(player).
    /// </summary>
    public float retreatDistance;
    /// <summary>
    /// Player o "project target" para apuntar a la posicion de este.
    /// </summary>
    public Transform player;
    public Animator animator;
    /// <summary>
    /// Contadores para el movimiento del enemigo.
    /// </summary>
    private float timeBtShots;
    public float startTimeBtShots;

    /// <summary>
    /// Objeto proyectil(el que dispara).
    /// </summary>
    public GameObject projectile;
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any player assigned in the inspector with the object tagged Player.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The first shot comes after one full startTimeBtShots.
        timeBtShots = startTimeBtShots;
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player is dead, enemies neither move nor shoot.
        if (!Controller.IsDead)
        {
            /// <summary>
            /// Si el player esta delante de la "Dead Zone" que seguira al player.
            /// </summary>
            if (Vector3.Distance(transform.position, player.position) > stoppingDistance)
            {
                // Beyond stoppingDistance the enemy chases. At exactly stoppingDistance or
                // retreatDistance no branch runs. The hold band exists only if retreatDistance is
                // below stoppingDistance.
                transform.position = Vector3.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            }
            /// <summary>
            /// Si esta dentro de la zona muerta y es mayor de la distancia alejamiento, se queda quieto.
            /// </summary>
            else if (Vector3.Distance(transform.position, player.position) < stoppingDistance && Vector3.Distance(transform.position, player.position) > retreatDistance)
            { 
                // Holds position; this assignment changes nothing.
                transform.position = transform.position;
            }
            /// <summary>
            /// Si esta muy cerca del player, el enemigo se aleja.
            /// </summary>
            else if (Vector3.Distance(transform.position, player.position) < retreatDistance)
            {
                // A negative maxDistanceDelta makes MoveTowards step away from the player.
                transform.position = Vector3.MoveTowards(transform.position, player.position, -speed * Time.deltaTime);
            }
            //--Haciendo que si el perseguidor(este objeto) este quieto, se descativna la animacion de andar
            //  para activar la de disparo.--
            if (timeBtShots <= 0f)
            {
                // The animator sees a value at or below zero on the firing frame. The return skips
                // the decrement, so the countdown restarts at the full startTimeBtShots.
                animator.SetFloat("timebtShoots", timeBtShots);
                Instantiate(projectile, transform.position, Quaternion.identity);
                timeBtShots = startTimeBtShots;
                return;
            }
            // Example: startTimeBtShots 2 at 60 frames per second gives about 120 frames between
            // shots. A value of 0 fires every frame.
            timeBtShots -= Time.deltaTime;
            animator.SetFloat("timebtShoots", timeBtShots);
            }
        
    }
}
