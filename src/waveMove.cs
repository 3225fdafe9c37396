/*
 * Moves the object against its right axis at 6 units per second, bobbing on a sine wave, and
 * destroys it past a camera-derived bound.
 */
using UnityEngine;

public class waveMove : MonoBehaviour
{
    private float moveSpeed = 6f;
    private float magnitud = 2f;
    private float frequency = 10f;

    private Vector3 pos;
    private Vector3 localScale;
    private Vector3 screenBounds;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    // Update is called once per frame
    void Update()
    {
        pos -= transform.right * Time.deltaTime * moveSpeed;
        // pos is the path without the bob, so offsets never pile up; the sine swings 2 units
        // either way at about 1.6 cycles a second.
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitud;

        if (transform.position.x < screenBounds.x * 2)
        {
            Destroy(gameObject);
        }

    }
}
