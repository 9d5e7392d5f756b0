using UnityEngine;

/// <summary>
/// On each block: life is what is left to break, shown on LifeTextMesh and by the box colour.
/// At life 0 the block destroys itself and counts in DestoyBoxNo.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    public long life;
    // Hits taken.
    public int boxLife;
    // The life the block started with, read by the scoring tiers.
    public long blockLife;
    public long blockLife1;
    public bool dontMove;

    public TextMesh LifeTextMesh;

    [Header("Box Colors")]
    // BoxColors[0] for life 1 to lifePerColor, the next for the next lifePerColor, the last for
    // anything above.
    public Color[] BoxColors;
    public int lifePerColor = 5;

    void Update()
    {
        // Destroy takes effect at the end of the frame, so this runs once.
        if (life <= 0)
        {
            PlayerPrefs.SetInt("DestoyBoxNo", PlayerPrefs.GetInt("DestoyBoxNo", 0) + 1);
            GameController._instance.BM.BodyParts.Remove(transform);
            Destroy(gameObject);
        }
    }

    public void UpdateText()
    {
        LifeTextMesh.text = life.ToString();
    }

    public void SetBoxColor()
    {
        int colorNo = (int)((life - 1) / lifePerColor);
        if (colorNo < 0)
        {
            colorNo = 0;
        }
        if (colorNo > BoxColors.Length - 1)
        {
            colorNo = BoxColors.Length - 1;
        }
        GetComponent<SpriteRenderer>().color = BoxColors[colorNo];
    }
}
