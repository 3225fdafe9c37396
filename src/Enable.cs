using UnityEngine;

/// <summary>
/// Holds two references only; Start and Update are empty.
/// </summary>
public class Enable : MonoBehaviour
{
    public GameObject teleporter;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
