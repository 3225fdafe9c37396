using UnityEngine;

public class Asteroid : MonoBehaviour
{
    public float speed = 10f;
    private Rigidbody rb;
    private Vector3 screenBounds;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Rigidbody here. Velocity is set once, so changes to speed after Start do
        // nothing.
        rb = GetComponent<Rigidbody>();
        //Se le da la velocidad maxima al asteroide para moverse
        rb.velocity = new Vector3(-speed, 0, 0);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    // Update is called once per frame
    void Update()
    {
        //Si lo spawnean fuera del rango de la camara, son destruidos.
        if (transform.position.x < screenBounds.x * 2)
        {
            // The exit line is twice the Start bound. deployAsteroids spawns at the mirrored
            // screenBounds.x * -2.
            Destroy(gameObject);
        }
    }
}
