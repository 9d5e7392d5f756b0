using UnityEngine;
using EasyMobile;

public class demo : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Initialises Easy Mobile game services once, when this object starts.
        GameServiceManager.Init();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
