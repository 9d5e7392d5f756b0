/*
 * Eases the object toward the first snake segment's height, offset by half the camera's
 * orthographic size, and sets two background images.
 */
using UnityEngine;
using UnityEngine.UI;

public class bgMovement : MonoBehaviour {

    [Header("Snake Container")]
    public Transform SnakeContainer;


    private Vector3 initialCameraPos;
    public Sprite[] bg;
    int count, count1, i;
    public Image i1, i2;

    void Start () {
        initialCameraPos = transform.position;
    }
	
	void Update () {
        if (SnakeContainer.childCount > 0)
            transform.position  = Vector3.Slerp(transform.position, initialCameraPos - new Vector3(0,SnakeContainer.GetChild(0).position.y - (Camera.main.orthographicSize/2),0), 0.1f);
         // Frame one sets i1 to bg[0], frame two sets i2 to bg[1], frame three sets i1 to bg[1];
         // after that both counters stay 1 and nothing changes.
         if (count == 0)
          {

            count = 1;
            i1.sprite = bg[i];
            i++;
          }
          else
          {
            if (count1 == 0)
            {
            
              count1 = 1;
              count = 0;
              i2.sprite = bg[i];
            }
          }
          
    }
}
