/*
 * Moves the player with the W, A, S and D keys, sets animator bools for the facing direction, and
 * handles death. Update adds a step for each held key and an extra step for each diagonal pair. It
 * then adds a stored step, lastMov, every frame, even after keys are released. EjecutarMuerte sets
 * the static IsDead flag, which stops input here, and a coroutine loads the Dead scene three
 * seconds later. Start clears the flag so a reloaded scene plays again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour
{
    public float velocity = 3;
    private Vector3 gravity = new Vector3(0, -0.01f, 0);
    private Vector3 lastMov = new Vector3(0,0,0);
    private const float TIEMPO_A_ESPERAR = 3;
    private const float TIEMPO_A_ESPERAR_ANIM = 0.3f;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Enemy reads it to stop moving and
    /// shooting.
    /// </summary>
    public static bool IsDead = false;

    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        IsDead = false;
    }

    // Movimiento del personaje dependiendo de la tecla pulsada.
    void Update()
    {
        if (!IsDead)
        {
            // Keys are checked in W, A, S, D order, so with several held the later block's
            // animator bools win; D clears every bool without setting one.
            if (Input.GetKey(KeyCode.W))
            {
                transform.position += Vector3.up * velocity * Time.deltaTime;
                animator.SetBool("downBool", false);
                animator.SetBool("backBool", false);
                animator.SetBool("upBool", true);
                // lastMov is half this frame's step: with velocity 3 and deltaTime 0.02 the step
                // is 0.06 and lastMov 0.03, so holding W moves 0.09 that frame.
                lastMov = Vector3.up * velocity * Time.deltaTime * 0.5f;
            }
            if (Input.GetKey(KeyCode.A))
            {
                animator.SetBool("downBool", false);
                animator.SetBool("upBool", false);
                animator.SetBool("upRightBool", false);
                animator.SetBool("backBool", true);

                transform.position += Vector3.left * velocity * Time.deltaTime;
                lastMov = Vector3.left * velocity * Time.deltaTime*0.5f;
            }
            if (Input.GetKey(KeyCode.S))
            {
                transform.position += Vector3.down * velocity * Time.deltaTime;
                animator.SetBool("upBool", false);
                animator.SetBool("backBool", false);
                animator.SetBool("upRightBool", false);
                animator.SetBool("downBool", true);
                lastMov = Vector3.down * velocity * Time.deltaTime * 0.5f; 
            }
            if (Input.GetKey(KeyCode.D))
            {
                animator.SetBool("downBool", false);
                animator.SetBool("upBool", false);
                animator.SetBool("backBool", false);
                animator.SetBool("upRightBool", false);
                transform.position += Vector3.right * velocity * Time.deltaTime;
                lastMov = Vector3.right * velocity * Time.deltaTime * 0.5f; 
            }

            // Both single-key blocks have already moved the player, so this adds a third step: W
            // plus A at step 0.06 moves 0.12 up and 0.12 left, and lastMov becomes 0.3 of one
            // combined step, 0.018 per axis.
            if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
            {
                
                transform.position += Vector3.up * velocity * Time.deltaTime + Vector3.left * velocity * Time.deltaTime;
                lastMov = (Vector3.up * velocity * Time.deltaTime + Vector3.left * velocity * Time.deltaTime)*TIEMPO_A_ESPERAR_ANIM;
            }
            if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
            {
                animator.SetBool("downBool", false);
                animator.SetBool("upBool", false);
                animator.SetBool("backBool", false);
                animator.SetBool("upRightBool", true);
                transform.position += Vector3.up * velocity * Time.deltaTime + Vector3.right * velocity * Time.deltaTime;
                lastMov = (Vector3.up * velocity * Time.deltaTime + Vector3.right * velocity * Time.deltaTime)* TIEMPO_A_ESPERAR_ANIM;
            }
            if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                
                transform.position += Vector3.down * velocity * Time.deltaTime + Vector3.left * velocity * Time.deltaTime;
                lastMov = (Vector3.down * velocity * Time.deltaTime+ Vector3.left * velocity * Time.deltaTime)* TIEMPO_A_ESPERAR_ANIM;
            }
            if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
            {
                transform.position += Vector3.down * velocity * Time.deltaTime + Vector3.right * velocity * Time.deltaTime;
                lastMov = (Vector3.down * velocity * Time.deltaTime + Vector3.right * velocity * Time.deltaTime) * TIEMPO_A_ESPERAR_ANIM;
            }
      
            // Runs every frame while alive, pressed or not, so the player keeps drifting by the
            // last stored step until another key replaces it.
            transform.position = transform.position + lastMov;
        }
    }
    /// <summary>
    /// Invocamos la Coroutine y cambiamos el estado del bool.
    /// </summary>
    public void EjecutarMuerte()
    {
        // Set before the coroutine starts so movement stops at once during the three-second wait.
        IsDead = true;
        StartCoroutine(DoEjecutarMuerte());
    }
    /// <summary>
    /// Cambiamos de escena y esperamos a que termine de reproducirse la animacion.
    /// </summary>
    /// <returns></returns>
    private IEnumerator DoEjecutarMuerte()
    {
        yield return new WaitForSeconds(TIEMPO_A_ESPERAR);
        SceneManager.LoadScene("Dead");
    }
    /// <summary>
    /// Para hacer la animacion del parpadeo.
    /// </summary>
    /// <returns></returns>
    private IEnumerator tiempoDeCambio()
    {
        // Waits 0.3 seconds and then ends without changing any state.
        yield return new WaitForSeconds(TIEMPO_A_ESPERAR_ANIM);
    }
}
