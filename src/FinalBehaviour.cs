using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalBehaviour : MonoBehaviour
{
    public GameObject text1, text2, text3, regreso, mono;

    public float subTime=5.0f;
    public float subTime2 =10.0f;

    /// <summary>
    /// showT1 reveals text2 and showT2 reveals text3. Neither is ever reset, so Update repeats
    /// these calls every frame.
    /// </summary>
    bool showT2;
    bool showT1;

    // Start is called before the first frame update
    void Start()
    {
        text1.SetActive(true);
        regreso.SetActive(false);
        text2.SetActive(false);
        text3.SetActive(false);
        mono.SetActive(false);

        StartCoroutine(subLapse());
        // Both waits start together, so subTime2 counts from Start, not from the first switch.
        // With the defaults, text1 shows from 0 to 5 s, text2 from 5 to 10 s, and text3 from 10 s.
        StartCoroutine(subLapseT2());
    }

    // Update is called once per frame
    void Update()
    {
        if (showT1)
        {
            text1.SetActive(false);
            text2.SetActive(true);
        }
        // Runs after the showT1 block, so text2 stays hidden once showT2 is set, even if subTime2
        // is shorter than subTime.
        if (showT2)
        {
            text2.SetActive(false);
            text3.SetActive(true);
            regreso.SetActive(true);
            mono.SetActive(true);
        }
    }
    /// <summary>
    /// Espera al primer texto.
    /// </summary>
    /// <returns></returns>
    IEnumerator subLapse()
    {
        yield return new WaitForSeconds(subTime);
        showT1 = true;
    }
    /// <summary>
    /// Espera al segundo texto.
    /// </summary>
    /// <returns></returns>
    IEnumerator subLapseT2()
    {
        yield return new WaitForSeconds(subTime2);
        showT2 = true;
    }
}
