using UnityEngine;

/// <summary>
/// On each food: it grows the snake by foodAmount parts, 1 to 5 at random, shown on its TextMesh.
/// </summary>
public class FoodBehavior : MonoBehaviour
{
    public int foodAmount;
    public TextMesh FoodAmountTextMesh;

    void Start()
    {
        foodAmount = Random.Range(1, 6);
        FoodAmountTextMesh.text = foodAmount.ToString();
    }
}
