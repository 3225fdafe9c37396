using UnityEngine;

/// <summary>
/// Has no behaviour; its Start and Update bodies are empty.
/// </summary>
public class blackHole : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
