using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In GAME, each time the head has climbed distanceBetweenBlocks, puts a row of blocks ahead of it
/// in FoodManager's five columns, and now and then a bar between two columns. BodyParts holds the
/// live blocks.
/// </summary>
public class BlocksManager : MonoBehaviour
{
    [Header("Snake Manager")]
    private SnakeMovement SM;

    [Header("Block Prefabs")]
    public GameObject BlockPrefab;
    public GameObject BarPrefab;

    [Header("Blocks Distance Management")]
    public float distanceBetweenBlocks = 8;

    [Header("Block Spawn Management")]
    // Chance in percent that a column of a row gets a block, and that a row gets a bar.
    public int blockAppearance = 50;
    public int barAppearance = 30;
    // A block's life is from 1 up to maxLife, plus 1 for every lifeGrowScore points scored.
    public int maxLife = 10;
    public int lifeGrowScore = 10;

    public List<Transform> BodyParts = new List<Transform>();

    // The head's height when the last row was put.
    private float snakePreviousPosY;

    void Start()
    {
        SM = GameObject.FindGameObjectWithTag("SnakeManager").GetComponent<SnakeMovement>();
        // The first snake starts where the SnakeManager stands.
        snakePreviousPosY = SM.transform.position.y;
    }

    void Update()
    {
        // Blocks destroyed by others (the board is cleared at game over) leave the list.
        for (int i = BodyParts.Count - 1; i >= 0; i--)
        {
            if (BodyParts[i] == null)
            {
                BodyParts.RemoveAt(i);
            }
        }

        if (GameController.gameState == GameController.GameState.GAME && SM.BodyParts.Count > 0)
        {
            if (SM.BodyParts[0].position.y - snakePreviousPosY >= distanceBetweenBlocks)
            {
                snakePreviousPosY = SM.BodyParts[0].position.y;
                SpawnBlocks();
            }
        }
    }

    void SpawnBlocks()
    {
        // The same columns and height as FoodManager's rows.
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        float y = (int)SM.BodyParts[0].position.y + widthOfOneBox * 2 + 10;
        int lifeBound = maxLife + (int)(GameController.SCORE / lifeGrowScore);

        for (int slot = -2; slot < 3; slot++)
        {
            if (Random.Range(0, 100) < blockAppearance)
            {
                Vector3 pos = new Vector3(2 * slot * widthOfOneBox, y, 0);
                GameObject boxInstance = Instantiate(BlockPrefab, pos, Quaternion.identity, transform);
                AutoDestroy box = boxInstance.GetComponent<AutoDestroy>();
                box.life = Random.Range(1, lifeBound + 1);
                box.blockLife = box.life;
                box.blockLife1 = box.life;
                box.UpdateText();
                box.SetBoxColor();
                BodyParts.Add(boxInstance.transform);
            }
        }

        if (Random.Range(0, 100) < barAppearance)
        {
            // Between column slot and the next one, halfway to the next row.
            int slot = Random.Range(-2, 2);
            Vector3 pos = new Vector3((2 * slot + 1) * widthOfOneBox, y + distanceBetweenBlocks / 2, 0);
            Instantiate(BarPrefab, pos, Quaternion.identity, transform);
        }
    }

    /// <summary>
    /// Called after a game over, once the snake is respawned: the rows resume from its head.
    /// </summary>
    public void SetPreviousSnakePosAfterGameover()
    {
        snakePreviousPosY = SM.BodyParts[0].position.y;
    }
}
