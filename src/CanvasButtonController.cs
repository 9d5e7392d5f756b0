/*
 * Makes the direct child named Button_StartEffect, found when the scene starts, call Test on the
 * ForkParticlePlugin singleton when it is clicked.
 */
using UnityEngine;

public class CanvasButtonController : MonoBehaviour
{
    private Transform child;

    #region Start
    void Start()
    {
        int childs = transform.childCount;
        for (int i = 0; i < childs; i++)
        {
            child = transform.GetChild(i);
            if (child.name == "Button_StartEffect")
            {
                child.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnButtonStartEffect);
            }
        }
    }
    #endregion

    void OnButtonStartEffect()
    {
        ForkParticlePlugin.Instance.Test();
    }
}
