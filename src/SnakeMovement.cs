using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the object tagged SnakeManager; its children are the snake's parts, child 0 the head.
/// In GAME the head climbs at speed units a second, its x follows a held touch, and each part
/// follows the one before it at distanceBetweenParts. When no part is left the run is over.
/// </summary>
public class SnakeMovement : MonoBehaviour
{
    [Header("Some Snake Variables")]
    public List<Transform> BodyParts = new List<Transform>();
    public float distanceBetweenParts = 0.32f;
    public int initialAmount = 4;
    public float speed = 3;

    [Header("Snake Part Prefab")]
    public GameObject BodyPrefab;

    [Header("Parts Amount Text")]
    public TextMesh PartsAmountTextMesh;

    [Header("Particle System Management")]
    public ParticleSystem SnakeParticle;

    [Header("Audio")]
    public AudioSource As;

    [Header("Snake Colors")]
    public Color snake0;
    public Color snake1;
    public Color snake2;
    public Color snake3;
    public Color snake4;
    public Color snake5;
    public Color snake6;

    // Where the head was at the start of the last GAME frame; the parts are spawned there. It is
    // taken before the move, so it is a place the head reached without touching a block.
    private Vector3 lastHeadPos;

    void Start()
    {
        // The first snake starts where the SnakeManager stands.
        lastHeadPos = transform.position;
        SpawnBodyParts();
    }

    void Update()
    {
        if (GameController.gameState == GameController.GameState.GAME)
        {
            // SetGameover switches the state to GAMEOVER and respawns the parts, so this is
            // called once per run.
            if (BodyParts.Count == 0)
            {
                // The last hit's points, scored after GameController's Update raised the best,
                // count in the best score SetGameover shows, saves and reports.
                GameController.BESTSCORE = System.Math.Max(GameController.BESTSCORE, GameController.SCORE);
                GameController._instance.SetGameover();
                return;
            }
            Move();
        }
        PartsAmountTextMesh.text = BodyParts.Count.ToString();
    }

    void Move()
    {
        Transform head = BodyParts[0];
        lastHeadPos = head.position;

        Vector3 headPos = head.position;
        headPos.y += speed * Time.deltaTime;
        if (Input.touchCount > 0)
        {
            Vector2 touchPos = Input.GetTouch(0).position;
            float x = Camera.main.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 0)).x;

            // A bar is a wall: the head stops at its side instead of passing through it.
            float radius = distanceBetweenParts / 2;
            GameObject[] bars = GameObject.FindGameObjectsWithTag("Bar");
            foreach (GameObject bar in bars)
            {
                Bounds barBounds = bar.GetComponent<Collider2D>().bounds;
                if (headPos.y + radius > barBounds.min.y && headPos.y - radius < barBounds.max.y)
                {
                    if (headPos.x < barBounds.center.x && x + radius > barBounds.min.x)
                    {
                        x = barBounds.min.x - radius;
                    }
                    if (headPos.x > barBounds.center.x && x - radius < barBounds.max.x)
                    {
                        x = barBounds.max.x + radius;
                    }
                }
            }
            headPos.x = x;
        }
        head.position = headPos;

        // Each part keeps one part-length from the one before it, on the line between them.
        for (int i = 1; i < BodyParts.Count; i++)
        {
            Transform prevPart = BodyParts[i - 1];
            Transform curPart = BodyParts[i];
            float distance = Vector3.Distance(curPart.position, prevPart.position);
            if (distance > distanceBetweenParts)
            {
                curPart.position = prevPart.position + (curPart.position - prevPart.position) * (distanceBetweenParts / distance);
            }
        }
    }

    /// <summary>
    /// Drops the parts left and makes initialAmount new ones, the head where the last head was and
    /// the others one part-length apart below it.
    /// </summary>
    public void SpawnBodyParts()
    {
        // The amount text may sit on a part; it is kept out of the parts that go.
        PartsAmountTextMesh.transform.parent = null;
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            GameObject oldPart = transform.GetChild(i).gameObject;
            oldPart.transform.parent = null;
            Destroy(oldPart);
        }
        BodyParts.Clear();

        for (int i = 0; i < initialAmount; i++)
        {
            AddBodyPart();
        }
        PartsAmountTextMesh.text = BodyParts.Count.ToString();
    }

    /// <summary>
    /// Adds one part at the tail, one part-length below it, in the saved colour.
    /// </summary>
    public void AddBodyPart()
    {
        Vector3 pos = lastHeadPos;
        if (BodyParts.Count > 0)
        {
            pos = BodyParts[BodyParts.Count - 1].position - new Vector3(0, distanceBetweenParts, 0);
        }
        GameObject newPart = Instantiate(BodyPrefab, pos, Quaternion.identity, transform);
        newPart.GetComponent<SpriteRenderer>().color = SnakeColor();
        BodyParts.Add(newPart.transform);
    }

    /// <summary>
    /// Readies a new run: the starting snake in the chosen colour.
    /// </summary>
    public void setGame()
    {
        SpawnBodyParts();
    }

    Color SnakeColor()
    {
        int colorCount = PlayerPrefs.GetInt("ColorCount", 0);
        if (colorCount == 1)
        {
            return snake1;
        }
        else if (colorCount == 2)
        {
            return snake2;
        }
        else if (colorCount == 3)
        {
            return snake3;
        }
        else if (colorCount == 4)
        {
            return snake4;
        }
        else if (colorCount == 5)
        {
            return snake5;
        }
        else if (colorCount == 6)
        {
            return snake6;
        }
        return snake0;
    }
}
