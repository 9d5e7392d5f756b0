/*
 * Shows a floating "+ coin" label that moves toward GameController's diamond target at 15 units
 * per second and destroys itself on arrival.
 */
using UnityEngine;

public class DiamondMovingAnim : MonoBehaviour 
{
	public int coin;
	Transform targetPos;
	// Use this for initialization
	void Start () 
	{ 
		GetComponent<TextMesh>().text = "+ "+coin.ToString();
		targetPos = GameController._instance.TargetDaimondAnim;
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, targetPos.position, 15 * Time.deltaTime);

		// MoveTowards returns the exact target once the remaining distance fits in one step, so
		// this check is reached.
		if (this.gameObject.transform.position == targetPos.position) 
		{ 
			if(PlayerPrefs.GetInt("Sound") != 1) 
			{
				GetComponent<AudioSource>().enabled=false;
			}

			Destroy (this.gameObject);
		}
	}
}
