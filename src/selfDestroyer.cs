using UnityEngine;

/// <summary>
/// Handles nothing. Both the update methods and the collision branch are empty.
/// </summary>
public class selfDestroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionStay2D(Collision2D col)
    {
        if(col.gameObject.tag == "SimpleBox")
        {
        }
    }

}
