/*
 * Swaps this object's sprite between a happy and a sad face each frame, by casting a ray straight
 * up and checking the first SimpleBox it hits; Start shows the happy face in white first.
 */
using UnityEngine;

public class SmilyChanger : MonoBehaviour
{

    public Sprite happySmily;
    public Sprite sadSmily;


    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = happySmily;
        GetComponent<SpriteRenderer>().color = Color.white;



    }

    // Update is called once per frame
    void Update()
    {
        
        // The ray starts 0.16 units above the pivot, and Debug.DrawRay draws the same ray in the
        // Scene view.
        RaycastHit2D hit = Physics2D.Raycast(new Vector3(transform.position.x, transform.position.y + 0.16f), Vector2.up);
        Debug.DrawRay(new Vector3(transform.position.x, transform.position.y + 0.16f), Vector2.up, Color.red);

        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "SimpleBox")
            {


                // Sad once blockLife reaches the body-part count: with 3 parts, blockLife 3 shows
                // sad and 2 shows happy. No hit or another tag keeps the last sprite.
                if (hit.collider.gameObject.GetComponent<AutoDestroy>().blockLife >= GameController._instance.SM.BodyParts.Count)
                {
                    GetComponent<SpriteRenderer>().sprite = sadSmily;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = happySmily;
                }
            }
        }


    }




}
