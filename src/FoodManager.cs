/*
 * Spawns rows of food and occasional power-up pickups a fixed distance above the snake's first
 * body segment. Start caches the SnakeMovement component and spawns a first row. Update then runs
 * two timers while the game is in the GAME state. One spawns a food row every timeBetweenFoodSpawn
 * seconds. The other counts down to a power roll, which clears every per-type static generate flag
 * and calls one of the Spawn methods. Each spawned pickup whose position equals a BlocksManager
 * body part's position is destroyed, so pickups do not sit on blocks.
 */
using System;
using UnityEngine;

public class FoodManager : MonoBehaviour
{
    [Header("Snake Manager")]
    private SnakeMovement SM;

    [Header("Food Variables")]
    public GameObject FoodPrefab;
    public int appearanceFrequency;

    [Header("Time to spawn Management")]
    public float timeBetweenFoodSpawn;
    private float thisTime;

    [Header("POWER Variables")]
    public GameObject PowerPrefab;

    [Header("POWER Variables")]
    public GameObject MPowerPrefab;

    [Header("POWER Variables")]
    public GameObject SPowerPrefab;

    [Header("POWER Variables")]
    public GameObject xSpeed;

    [Header("POWER Variables")]
    public GameObject xScore;

    [Header("POWER Variables")]
    public GameObject santaPower;


    public static bool isSpawnPower = false;
    public static bool isSpawnMagnet;
    public static bool isSpawnShield = false;

    /// <summary>
    /// This field is the live countdown. DspawnTimer keeps its Inspector start value as the base
    /// for later intervals and for the reset on game over.
    /// </summary>
    public float timeToSpawnDPower;
    private float MspawnTimer, SspawnTimer, DspawnTimer, SpeedspawnTimer, ScorespawnTimer;

    public int random;

    private int no;

    [HideInInspector]
    public static bool isSantaPowerOn = false;

    public int[] openPowerAfterMilestone;

    public static int powerNo;

    /// <summary>
    /// Each field holds the most recently spawned object of its kind. Magnet, 2x speed and 2x score
    /// share boxInstance1, and Santa and shield share boxInstance2.
    /// </summary>
    GameObject boxInstance, boxInstance1, boxInstance2, boxInstance3;
    public BlocksManager blockManager;
    /// <summary>
    /// These static gates allow one pickup per type per power cycle. A spawn method sets its flag
    /// after instantiating, and Update clears every flag when the countdown expires.
    /// </summary>
    public static bool generate,generateMagnet,generateShield,generateSpeedPower, generateScorePower, generateSantaPower;

    void Start()
    {

        // Start needs an object tagged SnakeManager that carries a SnakeMovement component.
        // Without one, the GetComponent call fails here.
        SM = GameObject.FindGameObjectWithTag("SnakeManager").GetComponent<SnakeMovement>();
        DspawnTimer = timeToSpawnDPower;
        // Static fields keep their values across scene reloads, so this flag is reset explicitly.
        // The generate flags are cleared only by the power countdown.
        isSantaPowerOn = false;
        SpawnFood();

        
    }

    private void Update()
    {
        

        if (GameController.gameState == GameController.GameState.GAME)
        {
            // no is 0 only on the first GAME frame, so the food tint is chosen once per
            // FoodManager.
            if (no == 0)
            {
                no = no + 1;
                // This tints the prefab asset itself, so every later Instantiate of FoodPrefab
                // gets the chosen snake colour. A ColorCount outside 0 to 6 leaves the colour
                // unchanged.
                if (PlayerPrefs.GetInt("ColorCount") == 0)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake0;
                }
                else if (PlayerPrefs.GetInt("ColorCount") == 1)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake1;
                }
                else if (PlayerPrefs.GetInt("ColorCount") == 2)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake2;
                }
                else if (PlayerPrefs.GetInt("ColorCount") == 3)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake3;
                }
                else if (PlayerPrefs.GetInt("ColorCount") == 4)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake4;
                }
                else if (PlayerPrefs.GetInt("ColorCount") == 5)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake5;
                }
            else if (PlayerPrefs.GetInt("ColorCount") == 6)
                {
                    FoodPrefab.GetComponent<SpriteRenderer>().color = SM.snake6;
                }
        }

            // The leftover time is dropped when the timer resets. For example, with a 1 second
            // interval and 0.3 second frames, thisTime goes 0.3, 0.6, 0.9, 1.2 and spawns on the
            // fifth frame.
            if (thisTime < timeBetweenFoodSpawn)
            {
                thisTime += Time.deltaTime;
            }
            else
            {
                SpawnFood();
                thisTime = 0;
            }

            // The countdown keeps running even while a power pickup is still on screen.
            timeToSpawnDPower -= Time.deltaTime;
            if (timeToSpawnDPower <= 0)
            {
                // Clearing every flag first lets the roll below spawn any type again, even one
                // already spawned earlier.
                generate = false;
                generateShield = false;
                generateSantaPower = false;
                generateMagnet = false;
                generateScorePower = false;
                generateSpeedPower = false;


                if (GameController._instance.gameType == GameController.GameType.Arcade)
                {
                    // Each entry of RandomList has an equal chance, so a repeated value is drawn
                    // more often. The list must be non-empty, because Range(0, 0) returns 0 and
                    // index 0 is then read.
                    powerNo = GameController._instance.RandomList[UnityEngine.Random.Range(0, GameController._instance.RandomList.Count)];
                    print(GameController._instance.RandomList.Count + "...Arcade...." + powerNo);

                }
                else
                {
                    // The integer Range excludes 4, so Endless only rolls nothing, magnet, 2x
                    // speed or 2x score.
                    powerNo = UnityEngine.Random.Range(0, 4);
                }

                random = powerNo;
                // 0 spawns nothing, 1 magnet, 2 speed, 3 score, 4 the "Power" pickup, and 5 or any
                // other value Santa.
                if (random == 0)
                {
                }
                else if (random == 1)
                {
                    SpawnMagnetPower();
                }
                else if (random == 2)
                {
                    Spawn2xPower();
                }
                else if (random == 3)
                {
                    Spawn2x_ScorePower();
                }
                else if (random == 4)
                {
                    SpawnPower();
                }
                else if (random == 5)
                {
                    SpawnSantaPower();
                }
                else
                {
                    SpawnSantaPower();
                }
                // The float Range includes both ends. For example, a start value of 10 gives a
                // next interval between 9 and 15 seconds.
                timeToSpawnDPower = UnityEngine.Random.Range((DspawnTimer - 1), (DspawnTimer + 5));
            }
        }

        if (GameController.gameState == GameController.GameState.GAMEOVER)
        {
            // Restoring the start value means a new game waits the full initial interval before
            // its first power roll.
            timeToSpawnDPower = DspawnTimer;
        }

    }


    public void SpawnFood()
    {

        // The half width of the view is orthographicSize times the aspect ratio. For example, size
        // 5 at 1080x1920 gives 2.8125, so widthOfOneBox is 0.5625.
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        for (int slot = -2; slot < 3; slot++)
        {
            // Slots -2 to 2 give x at -4, -2, 0, 2 and 4 box widths. These are five lanes, each 2
            // box widths wide, spanning the view.
            float x = 2 * slot * widthOfOneBox;
            float y = 0;
            if (SM.transform.childCount > 0)
            {
                // The head's y is truncated to an integer before the offset of two box widths plus
                // 10 is added. With no snake segments, the row stays at y 0.
                y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
            }

            Vector3 pos = new Vector3(x, y, 0);
            int roll;
            // Food appears in a lane with chance 1 in (100 - appearanceFrequency). For example, 90
            // gives Range(0, 10) and a 1 in 10 chance. A value of 99 gives Range(0, 1), which only
            // yields 0, so no food appears. 100 or more fills every lane.
            if (appearanceFrequency < 100)
            {
                roll = UnityEngine.Random.Range(0, (100 - appearanceFrequency));
            }
            else
            {
                roll = 1;
            }
            if (roll == 1)
            {
                boxInstance = Instantiate(FoodPrefab, pos, Quaternion.identity, transform);
            }
            // Unity's Vector3 equality allows a tiny tolerance, so only food at effectively the
            // same point as a block is destroyed.
            for (int i = 0; i < blockManager.BodyParts.Count; i++)
            {
                if (blockManager.BodyParts[i] != null)
                {
                    if (boxInstance != null)
                    {
                        if (blockManager.BodyParts[i].transform.position == boxInstance.transform.position && blockManager.BodyParts[i].transform != null)
                        {
                            Destroy(boxInstance);

                        }
                        else
                        {

                        }
                    }
                }
            }
        }

    }

    void SpawnMagnetPower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        // One lane is picked at random with the same lane and height formula as food.
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;
        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }

        Vector3 pos = new Vector3(x, y, 0);

        // If the flag is already set, nothing new is created, and the check below runs against the
        // previous boxInstance1.
        if (!generateMagnet)
        {
            print("Generate Magnet Power...");
            boxInstance1 = Instantiate(MPowerPrefab, pos, Quaternion.identity, transform);
            boxInstance1.name = "MagnetPower";
            generateMagnet = true;
        }

        // Removes the magnet again if it landed exactly on a block body part.
        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
            if (blockManager.BodyParts[i].transform != null && blockManager.BodyParts[i].transform.position == boxInstance1.transform.position)
            {
                Destroy(boxInstance1);
            }
            else
            {

            }
        }
    }

    void SpawnSantaPower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;

        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }
        Vector3 pos = new Vector3(x, y, 0);

        if (!generateSantaPower)
        {
            print("Generate Shield Power...");
            boxInstance2 = Instantiate(santaPower, pos, Quaternion.identity, transform);
            // Unity names clones "(Clone)" by default, so the pickup is renamed explicitly.
            boxInstance2.name = "Diamond";
            generateSantaPower = true;
        }

        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
            if (blockManager.BodyParts[i].transform.position == boxInstance2.transform.position && blockManager.BodyParts[i].transform != null)
            {
                Destroy(boxInstance2);
            }
            else
            {

            }
        }

    }

    void SpawnShieldPower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;

        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }
        Vector3 pos = new Vector3(x, y, 0);

        if (!generateShield)
        {
            print("Generate Shield Power...");
            // This shares boxInstance2 with the Santa pickup, so it replaces the reference to an
            // earlier Santa instance.
            boxInstance2 = Instantiate(SPowerPrefab, pos, Quaternion.identity, transform);
            boxInstance2.name = "ShieldPower";
            generateShield = true;
        }

        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
            if (blockManager.BodyParts[i].transform.position == boxInstance2.transform.position && blockManager.BodyParts[i].transform != null)
            {
                Destroy(boxInstance2);
            }
            else
            {

            }
        }

    }


    void SpawnPower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;

        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }
        Vector3 pos = new Vector3(x, y, 0);

        if (!generate)
        {
            print("Generate Bomb Power...");
            // This is the pickup rolled as 4. It is renamed "Power".
            boxInstance3 = Instantiate(PowerPrefab, pos, Quaternion.identity, transform);
            boxInstance3.name = "Power";
            generate = true;
        }

        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
            if (blockManager.BodyParts[i].transform.position == boxInstance3.transform.position && blockManager.BodyParts[i].transform != null)
            {
                Destroy(boxInstance3);
            }
            else
            {

            }
        }

    }

    void Spawn2xPower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;

        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }
        Vector3 pos = new Vector3(x, y, 0);

        if (!generateSpeedPower)
        {
            print("Generate Speed Power...");
            // This reuses boxInstance1, the field the magnet and score pickups also write.
            boxInstance1 = Instantiate(xSpeed, pos, Quaternion.identity, transform);
            boxInstance1.name = "2xSpeed";
            generateSpeedPower = true;
        }

        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
        }

    }

    void Spawn2x_ScorePower()
    {
        float halfScreenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
        float widthOfOneBox = halfScreenWidth / 5;
        int slot = UnityEngine.Random.Range(-2, 3);
        float x = 2 * slot * widthOfOneBox;
        float y = 0;

        if (SM.transform.childCount > 0)
        {
            y = (int)SM.transform.GetChild(0).position.y + widthOfOneBox * 2 + 10;
        }
        Vector3 pos = new Vector3(x, y, 0);

        if (!generateScorePower)
        {
            print("Generate score Power...");
            // Unlike the magnet and power pickups, the speed and score pickups have no overlap
            // removal, since their loops are empty.
            boxInstance1 = Instantiate(xScore, pos, Quaternion.identity, transform);
            boxInstance1.name = "2xScore";
            generateScorePower = true;
        }

        for (int i = 0; i < blockManager.BodyParts.Count; i++)
        {
        }

    }


}
