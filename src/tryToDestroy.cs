using UnityEngine;

public class tryToDestroy : MonoBehaviour 
{
	public SnakeMovement SM;

	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		// Copies the snake's parts label every frame, so SM must stay assigned.
		GetComponent<TextMesh>().text = SM.PartsAmountTextMesh.text;
	}
}
