/*
 * Handles what happens when a snake segment touches something. Each segment carries this component
 * and finds its SnakeMovement in a parent, then edits that object's BodyParts list (index 0 is the
 * head), shared AudioSource, particle system and count text directly. Every frame it pulls nearby
 * food toward the head while the magnet power is on, and it keeps the count text attached to the
 * current head. When the head hits a SimpleBox, the head is destroyed and box life is drained into
 * GameController.SCORE. How much is drained depends on the game mode, the active 2x power flags
 * and the box's blockLife tier, and one hit may cut several tail segments at once. Trigger
 * contacts with the head collect food, power pickups, santa bonuses and diamonds and update saved
 * PlayerPrefs counters, while non-head segments that touch a box only stop colliding with it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitBoxBehavior : MonoBehaviour {

	/// <summary>
	/// Resolved in Start from this object or its parents, and read by every handler for BodyParts,
	/// As, SnakeParticle and PartsAmountTextMesh, so a segment with no SnakeMovement above it fails
	/// in each of them.
	/// </summary>
	private SnakeMovement SM;
	/// <summary>
	/// Set in Start when any entry of MileStone's mission list equals 2; only then does an Arcade
	/// box hit under the tiered rules add 1 to the saved TotalScore.
	/// </summary>
	private bool isMission2On;
	/// <summary>
	/// The food clip is played for food and for every power pickup, block for a head hitting a box,
	/// and DiamondPowerSound for diamonds; santa pickups play nothing.
	/// </summary>
	public AudioClip food;
	public AudioClip block;
	public AudioClip DiamondPowerSound;

	/// <summary>
	/// SantaSpecialEffect is spawned where a santa pickup was collected and destroyed one second
	/// later; the coin effect is spawned at the same spot and given the coin amount, with no
	/// destroy here.
	/// </summary>
	public GameObject SantaSpecialEffect;
	public GameObject SantaSpecialEffectCoin;

	/// <summary>
	/// Static, so one value is shared by every segment. A tiered box hit resets it to 0 when the
	/// hit box's boxLife reads 1 after this hit's increment, then adds 1, so it counts the tiered
	/// hits since such a box was first struck (three hits on it give 3).
	/// </summary>
	public static int count =0;
	public static bool isCollideOver = false;

	void Start () {
		// GetComponentInParent also checks this object itself before walking up, so the segment
		// finds the snake that owns it.
		SM = this.transform.GetComponentInParent<SnakeMovement> ();

		// Mission 2 is only looked for in Arcade; in other modes isMission2On stays false.
		if (GameController._instance.gameType == GameController.GameType.Arcade) {
			

			// The loop does not stop at the first match, and duplicate 2 entries just set the flag
			// again.
			for (int i = 0; i < MileStone._instance.getMissionNo.Length; i++) {
				if (MileStone._instance.getMissionNo [i] == 2) {
					isMission2On = true;
				}
			}

		}
	}
	
	long prevValue = 0;
	/// <summary>
	/// life and setValue are scratch values for a single box hit. life holds the box's life minus
	/// the bulk step, to test whether a full step remains, and setValue holds how many segments
	/// that hit costs.
	/// </summary>
	long life = 0;
	long setValue = 0;
		
	// Update is called once per frame
	void Update () {
		// Auto suck powerup start//
		if (PlayerPrefs.GetInt ("MagnetPower", 0) == 1 || PlayerPrefs.GetInt ("MagnetPower_Endless", 0) == 1) {
			// Both conditions are needed: a saved magnet flag for either mode, and
			// UIManager.isMpower for the current run.
			if (UIManager.isMpower) {
				// Every object tagged Food is looked up again on each frame, so food spawned later
				// is included.
				GameObject[] foods = GameObject.FindGameObjectsWithTag ("Food");
				foreach (GameObject f in foods) {
					// Only food within 2 units of the head's position is pulled.
					if (Vector3.Distance (SM.BodyParts [0].position, f.transform.position) < 2f) {
						
						// MoveTowards never overshoots the head. The step is 0.6 ×
						// Time.fixedDeltaTime for each rendered frame, e.g. 0.012 units with a
						// 0.02 s fixed step.
						f.transform.position = Vector3.MoveTowards (f.transform.position, SM.BodyParts [0].position, 0.6f * Time.fixedDeltaTime);
					}
				}
			}
		}


		// Auto suck powerup end//
		if (SM.BodyParts.Count > 0 && SM.BodyParts [0] != null) {
			// When the head changes, the new head has no child by this name yet, so the shared
			// count text is moved under it.
			if (SM.BodyParts [0].gameObject.transform.Find ("Parts Amount Text") == null) {
				print ("Set Fisrt...");
				SM.PartsAmountTextMesh.transform.parent = SM.BodyParts [0].transform;
				// The text sits 0.5 units above the head in world space.
				SM.PartsAmountTextMesh.transform.position = SM.BodyParts [0].transform.position +new Vector3 (0, 0.5f, 0);
			}
		}


	}

	/// <summary>
	/// Only the head takes part in box scoring. Every other segment that touches a SimpleBox just
	/// stops colliding with that box.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.transform.tag == "Box" && this.transform==SM.BodyParts[0]) {
			
		}
		else if (collision.transform.tag == "SimpleBox" && (SM.BodyParts.Count == 0 || this.transform == SM.BodyParts[0])) {
			// When the list is empty the outer test passes but this one fails, so such a hit does
			// nothing.
			if (SM.BodyParts.Count > 0 && SM.BodyParts[0] != null && this.transform == SM.BodyParts[0]) {
				// The particle is stopped, moved to the first contact point and started again, so
				// each hit restarts the effect at the new spot.
				SM.SnakeParticle.Stop ();
				SM.SnakeParticle.transform.position = collision.contacts [0].point;
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					// No Play call is made here. The clip starts only through the source's
					// play-on-awake setting when it is enabled again.
					SM.As.clip = block;
					SM.As.enabled = true;
				} else {
					// With the saved Sound setting off, the source is left disabled, so nothing
					// plays.
					SM.As.enabled = false;
				}
				SM.SnakeParticle.Play ();
				// The head is about to be destroyed, and Unity destroys its children with it, so
				// the count text first moves to the next segment. With only the head left it is
				// detached instead.
				if (SM.BodyParts.Count > 1 && SM.BodyParts[1] != null) {
					SM.PartsAmountTextMesh.transform.parent = SM.BodyParts [1];
					SM.PartsAmountTextMesh.transform.position = SM.BodyParts [1].position +new Vector3 (0, 0.5f, 0);
				} else if (SM.BodyParts.Count == 1) {
					SM.PartsAmountTextMesh.transform.parent = null;
				}
				// Destroy takes effect at the end of the frame, so the scoring below still runs
				// and removes this segment from BodyParts itself.
				Destroy (gameObject);
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					// Arcade mode: if either 2x pref is 1, the power rules below replace the
					// normal tiered scoring. The boxLife and count bookkeeping is skipped in this
					// case.
					if (PlayerPrefs.GetInt ("2xSpeedPowerCount", 0) == 1 || PlayerPrefs.GetInt ("2xScorePowerCount", 0) == 1) {
						// With both Arcade 2x flags on, the box is emptied in one hit and scores
						// twice its remaining life, e.g. life 12 adds 24; UpdateText is not called
						// on this path.
						if (PlayerPrefs.GetInt ("2xSpeedPowerCount", 0) == 1 && PlayerPrefs.GetInt ("2xScorePowerCount", 0) == 1) {
							GameController.SCORE += 2 * collision.transform.GetComponent<AutoDestroy> ().life;
							collision.transform.GetComponent<AutoDestroy> ().life = 0;
							SM.BodyParts.Remove (SM.BodyParts [0] );
						} else {
							// Both flags being on was handled above, so exactly one of the next
							// two blocks runs.
							if (PlayerPrefs.GetInt ("2xScorePowerCount", 0) == 1) {
								// With only the score power on, each hit removes 1 life and scores
								// 2.
								GameController.SCORE += 2;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
							}
							if (PlayerPrefs.GetInt ("2xSpeedPowerCount", 0) == 1) {
								// With only the speed power on, the box is emptied in one hit and
								// scores its remaining life once.
								GameController.SCORE += collision.transform.GetComponent<AutoDestroy> ().life;
								collision.transform.GetComponent<AutoDestroy> ().life = 0;
								
								SM.BodyParts.Remove (SM.BodyParts [0] );
							}

						}
					} else {
						
						// boxLife counts the hits this box has taken, and the bulk-step tiers
						// below only start once it passes 10.
						collision.transform.GetComponent<AutoDestroy> ().boxLife += 1;
						if (GameController._instance.gameType == GameController.GameType.Arcade && isMission2On) {
							// TotalScore is a saved total that keeps growing across runs, not a
							// per-run score.
							PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore", 0) + 1);
						}
						// Outside the GAME state, or with no segments left, the hit still counts
						// in boxLife and count but changes neither the score nor the box's life.
						if (GameController.gameState == GameController.GameState.GAME && SM.BodyParts.Count > 0) {
							// A box with blockLife under 50 loses one life per hit, scoring 1 and
							// costing one segment, the head.
							if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 50) {
								GameController.SCORE++;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
							} else if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 50) {
								if (collision.transform.GetComponent<AutoDestroy> ().boxLife >= 10) {
									life =  collision.transform.GetComponent<AutoDestroy> ().life;
									life -= 5;
									if (life < 0) {
										collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
										GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0); 
										if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
											setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1);
										} else {
											setValue = SM.BodyParts.Count - 1;
										}
										// setValue - 1 tail segments go, and the head removal below
										// makes setValue; at 1 the only segment lost is the head.
										if(SM.BodyParts.Count>1 && setValue!=1){
											for (int i = 0; i<setValue-1; i++) {									
												if (SM.BodyParts.Count > 1) {
													Destroy(SM.BodyParts [SM.BodyParts.Count - 1].gameObject);
													SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
													SM.PartsAmountTextMesh.transform.parent = null;
													collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
												}

											}
										}
									} else {
										GameController.SCORE += 5;
										collision.transform.GetComponent<AutoDestroy> ().life -= 5;
										if (SM.BodyParts.Count - 1 > 5) {
											setValue = 5;
										} else {
											setValue = SM.BodyParts.Count - 1;
										}
										if (SM.BodyParts.Count > 1) {
											for (int i = 0; i < setValue-1; i++) {									
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();

											}
										}
										PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
									}
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									if (SM.BodyParts [0] != null) {
										SM.BodyParts.Remove (SM.BodyParts [0] );
									}

								} else {
									GameController.SCORE++;
									collision.transform.GetComponent<AutoDestroy> ().life -= 1;
									collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									SM.BodyParts.Remove (SM.BodyParts [0] );
									collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

								}

							}else if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 100) {
								// For blockLife 50 to 99, once the box has taken more than ten
								// hits (boxLife > 10) each hit takes a bulk step of 10 life; until
								// then it takes 1.
								if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
									life =  collision.transform.GetComponent<AutoDestroy> ().life;
									// A negative result here means fewer than 10 life remain on
									// the box.
									life -= 10;
									if (life < 0) {
										// With less than a full step left, the box loses the
										// amount last saved in currentValue, which each full step
										// sets to the box's remaining life. Trace: life 23 goes to
										// 13 (saved), then 13 to 3 (saved), and then 3 - 10 < 0,
										// so life drops by 3 to 0 and the score gains 3.
										collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
										GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0);
										// setValue is currentValue when the snake has more
										// segments than that, and otherwise every segment but one.
										if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
											setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1);
										} else {
											setValue = SM.BodyParts.Count - 1;
										}
										// Skipped with one segment or when setValue is 1. Each
										// pass destroys and unlists the last segment and detaches
										// the count text, and the inner check stops the loop
										// before it reaches the head.
										if(SM.BodyParts.Count>1 && setValue!=1){
											for (int i = 0; i<setValue-1; i++) {									
												if (SM.BodyParts.Count > 1) {
													Destroy(SM.BodyParts [SM.BodyParts.Count - 1].gameObject);
													SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
													SM.PartsAmountTextMesh.transform.parent = null;
													collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
												}

											}
										}
									} else {
										// A full step scores 10 and removes 10 life from the box.
										GameController.SCORE += 10;
										collision.transform.GetComponent<AutoDestroy> ().life -= 10;
										// setValue is the step capped at Count - 1, so removing
										// setValue - 1 tail segments leaves at least the head and
										// one more. For example, with 8 segments setValue is 7,
										// six tail segments go, and then the head is removed,
										// leaving 1.
										if (SM.BodyParts.Count - 1 > 10) {
											setValue = 10 ;
										} else {
											setValue = SM.BodyParts.Count - 1 ;
										}
										if (SM.BodyParts.Count > 1) {
											for (int i = 0; i < setValue-1 ; i++) {									
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}
										}
										// The remaining life is saved so that the next hit with
										// less than a full step left takes exactly this amount.
										PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
									}
									// The colour is refreshed once, after all the life changes of
									// this hit.
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									// Only the head is unlisted here; Destroy for it was already
									// issued above.
									if (SM.BodyParts [0] != null) {
										SM.BodyParts.Remove (SM.BodyParts [0] );
									}

								} else {
									// With ten or fewer hits so far, this tier behaves like the
									// under-50 rule and takes one life per hit.
									GameController.SCORE++;
									collision.transform.GetComponent<AutoDestroy> ().life -= 1;
									collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									SM.BodyParts.Remove (SM.BodyParts [0] );
									// blockLife follows life on single hits, so a worn box falls
									// into lower tiers. For example, life 50 drops to 49, so
									// blockLife becomes 49 and the next hit uses the one-life
									// rule.
									collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

								}

							}
							else if (collision.transform.GetComponent<AutoDestroy> ().blockLife1 < 150) {
								// This tier tests blockLife1 rather than blockLife. It is reached
								// when blockLife is 100 or more and blockLife1 is under 150, and
								// after more than ten hits each hit takes a bulk step of 15.
								if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
									life =  collision.transform.GetComponent<AutoDestroy> ().life;
									life -= 15;
									if (life < 0) {
										collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
										GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0);
										// As in the 10-step tier, an under-step hit costs
										// currentValue segments when the snake is longer than
										// that, and otherwise every segment but one.
										if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
											setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1);
										} else {
											setValue = SM.BodyParts.Count - 1;
										}
										if(SM.BodyParts.Count>1 && setValue!=1){
											for (int i = 0; i<setValue-1; i++) {									
												if (SM.BodyParts.Count > 1) {
													Destroy(SM.BodyParts [SM.BodyParts.Count - 1].gameObject);
													SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
													SM.PartsAmountTextMesh.transform.parent = null;
													collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
												}

											}
										}
									} else {
										// A full step scores 15 and removes 15 life.
										GameController.SCORE += 15;
										collision.transform.GetComponent<AutoDestroy> ().life -= 15;
										// Capped at Count - 1, so the loop below always leaves the
										// head and at least one more segment.
										if (SM.BodyParts.Count - 1 > 15) {
											setValue = 15;
										} else {
											setValue = SM.BodyParts.Count - 1;
										}
										if (SM.BodyParts.Count > 1) {
											for (int i = 0; i < setValue -1; i++) {									
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}
										}
										// Saved for the next hit that finds less than 15 life
										// left.
										PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
									}
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									if (SM.BodyParts [0] != null) {
										SM.BodyParts.Remove (SM.BodyParts [0] );
									}

								} else {
									GameController.SCORE++;
									collision.transform.GetComponent<AutoDestroy> ().life -= 1;
									collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
									collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
									SM.BodyParts.Remove (SM.BodyParts [0] );
									// As in the lower tiers, single hits copy life into blockLife
									// so later hits can fall into a lower tier.
									collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

								}

							} else if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
								// This is the remaining case: blockLife at least 100 and
								// blockLife1 at least 150. After more than ten hits each hit takes
								// 25 life.
								life =  collision.transform.GetComponent<AutoDestroy> ().life;
								life -= 25;
								if (life < 0) {
									collision.transform.GetComponent<AutoDestroy> ().life -= (long)PlayerPrefs.GetFloat ("currentValue", 0);
									GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0); 
									// The float comparison against the segment count means a
									// fractional saved value is truncated only when it is assigned
									// to setValue.
									if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
										setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1) ;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if(SM.BodyParts.Count>1 && setValue!=1){
										for (int i = 0; i<setValue-1; i++) {									
											if (SM.BodyParts.Count > 1) {
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												SM.PartsAmountTextMesh.transform.parent = null;
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}

										}
									}
								} else {
									// A full step scores 25 and removes 25 life.
									GameController.SCORE += 25;
									collision.transform.GetComponent<AutoDestroy> ().life -= 25;
									// For example, with 30 segments setValue is 25, so 24 tail
									// segments go, then the head, leaving 5.
									if (SM.BodyParts.Count - 1 > 25) {
										setValue = 25;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if (SM.BodyParts.Count > 1) {
										for (int i = 0; i<setValue-1; i++) {									
											Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
											SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
											collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
										}
									}
									// Saved for the next hit that finds less than 25 life left.
									PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
								}
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								if (SM.BodyParts [0] != null) {
									SM.BodyParts.Remove (SM.BodyParts [0] );
								}
							} else {
								// Ten or fewer hits in the top tier still take one life per hit.
								GameController.SCORE++;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
								collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;


							}
						}
						// count is reset only in this tiered path; the 2x power paths leave it
						// untouched.
						if (collision.transform.GetComponent<AutoDestroy> ().boxLife == 1) {
							count = 0;
						}

						count++;

					}
				
				} else if (PlayerPrefs.GetInt ("2xSpeedPowerCount_Endless", 0) == 1 || PlayerPrefs.GetInt ("2xScorePowerCount_Endless", 0) == 1) {
					// Outside Arcade the _Endless 2x flags apply the same three rules as Arcade:
					// both flags empty the box for double its life, the score flag alone takes 1
					// life for 2 points, and the speed flag alone empties it for its life.
					if (PlayerPrefs.GetInt ("2xSpeedPowerCount_Endless", 0) == 1 && PlayerPrefs.GetInt ("2xScorePowerCount_Endless", 0) == 1) {
						GameController.SCORE += 2 * collision.transform.GetComponent<AutoDestroy> ().life;
						collision.transform.GetComponent<AutoDestroy> ().life = 0;
						SM.BodyParts.Remove (SM.BodyParts [0] );
					} else {
						if (PlayerPrefs.GetInt ("2xScorePowerCount_Endless", 0) == 1) {
							GameController.SCORE += 2;
							collision.transform.GetComponent<AutoDestroy> ().life -= 1;
							collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
							collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
							SM.BodyParts.Remove (SM.BodyParts [0] );
						}
						if (PlayerPrefs.GetInt ("2xSpeedPowerCount_Endless", 0) == 1) {
							GameController.SCORE += collision.transform.GetComponent<AutoDestroy> ().life;
							collision.transform.GetComponent<AutoDestroy> ().life = 0;

							SM.BodyParts.Remove (SM.BodyParts [0] );
						}

					}
				}
				else {

					// Outside Arcade with no 2x flags, the same tiered rules as Arcade run on this
					// box.
					collision.transform.GetComponent<AutoDestroy> ().boxLife += 1;
					if (GameController._instance.gameType == GameController.GameType.Arcade && isMission2On) {
						PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore", 0) + 1);
					}
					// The same guard as in Arcade applies: outside GAME, or with no segments left,
					// only boxLife and count change.
					if (GameController.gameState == GameController.GameState.GAME && SM.BodyParts.Count > 0) {
						// Under 50 blockLife, each hit takes one life, scores 1 and unlists the
						// head.
						if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 50) {
							GameController.SCORE++;
							collision.transform.GetComponent<AutoDestroy> ().life -= 1;
							collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
							collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
							SM.BodyParts.Remove (SM.BodyParts [0] );
						} else if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 50) {
							if (collision.transform.GetComponent<AutoDestroy> ().boxLife >= 10) {
								life =  collision.transform.GetComponent<AutoDestroy> ().life;
								life -= 5;
								if (life < 0) {
									collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
									GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0); 
									if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
										setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1) ;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if(SM.BodyParts.Count>1 && setValue!=1){
										for (int i = 0; i<setValue-1; i++) {									
											if (SM.BodyParts.Count > 1) {
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												SM.PartsAmountTextMesh.transform.parent = null;
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}

										}
									}
								} else {
									GameController.SCORE += 5;
									collision.transform.GetComponent<AutoDestroy> ().life -= 5;
									if (SM.BodyParts.Count - 1 > 5) {
										setValue = 5;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if (SM.BodyParts.Count > 1) {
										for (int i =0 ; i<setValue-1; i++) {									
											Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
											SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
											collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
										}
									}
									PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
								}
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								if (SM.BodyParts [0] != null) {
									SM.BodyParts.Remove (SM.BodyParts [0] );
								}

							} else {
								GameController.SCORE++;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
								collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

							}

						}else if (collision.transform.GetComponent<AutoDestroy> ().blockLife < 100) {
							// For blockLife 50 to 99, a bulk step of 10 applies after more than
							// ten hits on this box.
							if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
								life =  collision.transform.GetComponent<AutoDestroy> ().life;
								life -= 10;
								if (life < 0) {
									// With less than 10 left, the box loses the saved
									// currentValue, and up to that many segments go, as traced in
									// the Arcade copy.
									collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
									GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0);
									if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
										setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1) ;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if(SM.BodyParts.Count>1 && setValue!=1){
										for (int i =0 ; i<setValue-1; i++) {									
											if (SM.BodyParts.Count > 1) {
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												SM.PartsAmountTextMesh.transform.parent = null;
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}

										}
									}
								} else {
									GameController.SCORE += 10;
									collision.transform.GetComponent<AutoDestroy> ().life -= 10;
									// Capped at Count - 1 so the tail loop keeps the head and one
									// more segment.
									if (SM.BodyParts.Count - 1 > 10) {
										setValue = 10;
									} else {
										setValue = SM.BodyParts.Count - 1 ;
									}
									if (SM.BodyParts.Count > 1) {
										for (int i = 0; i < setValue -1 ; i++) {									
											Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
											SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
											collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
										}
									}
									PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
								}
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								if (SM.BodyParts [0] != null) {
									SM.BodyParts.Remove (SM.BodyParts [0] );
								}

							} else {
								GameController.SCORE++;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
								// Single hits keep blockLife equal to life so the box can drop to
								// a lower tier.
								collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

							}

						}
						else if (collision.transform.GetComponent<AutoDestroy> ().blockLife1 < 150) {
							// This tier is chosen on blockLife1, with a bulk step of 15 after more
							// than ten hits.
							if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
								life =  collision.transform.GetComponent<AutoDestroy> ().life;
								life -= 15;
								if (life < 0) {
									collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
									GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0);
									if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
										setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1) ;
									} else {
										setValue = SM.BodyParts.Count - 1;
									}
									if(SM.BodyParts.Count>1 && setValue!=1){
										for (int i = 0 ; i<setValue-1; i++) {									
											if (SM.BodyParts.Count > 1) {
												Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
												SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
												SM.PartsAmountTextMesh.transform.parent = null;
												collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
											}

										}
									}
								} else {
									GameController.SCORE += 15;
									collision.transform.GetComponent<AutoDestroy> ().life -= 15;
									if (SM.BodyParts.Count - 1 > 15) {
										setValue = 15 ;
									} else {
										setValue = SM.BodyParts.Count - 1 ;
									}
									if (SM.BodyParts.Count > 1) {
										for (int i = 0; i < setValue - 1 ; i++) {									
											Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
											SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
											collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
										}
									}
									// Stores the box's remaining life for the next under-step hit.
									PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
								}
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								if (SM.BodyParts [0] != null) {
									SM.BodyParts.Remove (SM.BodyParts [0] );
								}

							} else {
								GameController.SCORE++;
								collision.transform.GetComponent<AutoDestroy> ().life -= 1;
								collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
								collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
								SM.BodyParts.Remove (SM.BodyParts [0] );
								collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;

							}

						} else if (collision.transform.GetComponent<AutoDestroy> ().boxLife > 10) {
							// This is the top tier, with a bulk step of 25 once the box has taken
							// more than ten hits.
							life =  collision.transform.GetComponent<AutoDestroy> ().life;
							life -= 25;
							if (life < 0) {
								collision.transform.GetComponent<AutoDestroy> ().life -= (long) PlayerPrefs.GetFloat ("currentValue", 0);
								GameController.SCORE += (long) PlayerPrefs.GetFloat ("currentValue", 0); 
								if (SM.BodyParts.Count > PlayerPrefs.GetFloat ("currentValue", 1)) {
									setValue = (long) PlayerPrefs.GetFloat ("currentValue", 1);
								} else {
									setValue = SM.BodyParts.Count - 1;
								}
								if(SM.BodyParts.Count>1 && setValue!=1){
									for (int i =0 ; i<setValue-1; i++) {									
										if (SM.BodyParts.Count > 1) {
											Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
											SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
											SM.PartsAmountTextMesh.transform.parent = null;
											collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
										}

									}
								}
							} else {
								GameController.SCORE += 25;
								collision.transform.GetComponent<AutoDestroy> ().life -= 25;
								if (SM.BodyParts.Count - 1 > 25) {
									setValue = 25;
								} else {
									setValue = SM.BodyParts.Count - 1;
								}
								if (SM.BodyParts.Count > 1) {
									for (int i =0 ; i<setValue-1; i++) {									
										Destroy (SM.BodyParts [SM.BodyParts.Count - 1].gameObject );
										SM.BodyParts.Remove (SM.BodyParts [SM.BodyParts.Count - 1] );
										collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
									}
								}
								// Stores the box's remaining life for the next under-step hit.
								PlayerPrefs.SetFloat ("currentValue", collision.transform.GetComponent<AutoDestroy> ().life);
							}
							collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
							if (SM.BodyParts [0] != null) {
								SM.BodyParts.Remove (SM.BodyParts [0] );
							}
						} else {
							GameController.SCORE++;
							collision.transform.GetComponent<AutoDestroy> ().life -= 1;
							collision.transform.GetComponent<AutoDestroy> ().UpdateText ();
							collision.transform.GetComponent<AutoDestroy> ().SetBoxColor ();
							SM.BodyParts.Remove (SM.BodyParts [0] );
							// Single hits keep blockLife equal to life so the box can drop to a
							// lower tier.
							collision.transform.GetComponent<AutoDestroy> ().blockLife = collision.transform.GetComponent<AutoDestroy> ().life;


						}
					}
					// count is reset and incremented exactly as in the Arcade tiered path.
					if (collision.transform.GetComponent<AutoDestroy> ().boxLife == 1) {
						count = 0;
					}

					count++;
				}
			}
		} 
		else if(collision.transform.tag == "SimpleBox" && this.transform != SM.BodyParts [0]){
			// A non-head segment only gets here when the list is not empty. From then on this pair
			// of colliders never collides again, and the box's dontMove is set.
			Physics2D.IgnoreCollision (this.transform.GetComponent<Collider2D>(), collision.transform.GetComponent<Collider2D>());
			collision.transform.GetComponent<AutoDestroy> ().dontMove = true;
		}
	}

	/// <summary>
	/// Every pickup needs a non-empty list and contact with the head; other segments pass through
	/// triggers without effect.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision){
		if (SM.BodyParts.Count > 0) {
			if (collision.transform.tag == "Food" && this.transform == SM.BodyParts [0]) {
			
				// AddBodyPart is called foodAmount times, so a value of zero or less adds nothing.
				for (int i = 0; i < collision.transform.GetComponent<FoodBehavior> ().foodAmount; i++) {
					SM.AddBodyPart ();
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				// The food object is destroyed only after the growth and the sound are done.
				Destroy (collision.transform.gameObject);
			}
			// Power pickups increment a per-mode saved count: the plain key in Arcade, "_Endless"
			// otherwise.
			if (collision.transform.tag == "Dpower" && this.transform == SM.BodyParts [0]) {
				// Arcade and other modes keep separate saved counts of collected power pickups.
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					PlayerPrefs.SetInt ("DPowerCount", PlayerPrefs.GetInt ("DPowerCount", 0) + 1);
				} else {

					PlayerPrefs.SetInt ("DPowerCount_Endless", PlayerPrefs.GetInt ("DPowerCount_Endless", 0) + 1);
				}
				// Mission-specific counters increase only in Arcade mode and only while the
				// matching DailyMission flag is set.
				if (GameController._instance.gameType == GameController.GameType.Arcade && DailyMission._instance.isMission8Activate) {
					PlayerPrefs.SetInt ("Bombmission", PlayerPrefs.GetInt ("Bombmission", 0) + 1);
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);
				// UIManager.purchaseDPower is called after the saved count has already been
				// raised.
				UIManager._instance.purchaseDPower ();
			}
			if (collision.transform.tag == "Spower" && this.transform == SM.BodyParts [0]) {
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					// The destroyer pickup raises no mission counter, unlike the other power
					// pickups.
					PlayerPrefs.SetInt ("DestroyerPowerCount", PlayerPrefs.GetInt ("DestroyerPowerCount", 0) + 1);
				} else {

					PlayerPrefs.SetInt ("DestroyerPowerCount_Endless", PlayerPrefs.GetInt ("DestroyerPowerCount_Endless", 0) + 1);
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);
				UIManager._instance.purchaseDestroyerPower ();
			}
			if (collision.transform.tag == "Mpower" && this.transform == SM.BodyParts [0]) {
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					// The magnet pickup keeps a separate count for each mode, and the Arcade
					// mission 5 counter only grows while that mission is active.
					PlayerPrefs.SetInt ("MagnetPowerCount", PlayerPrefs.GetInt ("MagnetPowerCount", 0) + 1);
				} else {

					PlayerPrefs.SetInt ("MagnetPowerCount_Endless", PlayerPrefs.GetInt ("MagnetPowerCount_Endless", 0) + 1);
				}
				if (GameController._instance.gameType == GameController.GameType.Arcade && DailyMission._instance.isMission5Activate) {
					PlayerPrefs.SetInt ("Magnetmission", PlayerPrefs.GetInt ("Magnetmission", 0) + 1);
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);
				// Runs after the saved magnet count is raised, like the other power pickup
				// handlers.
				UIManager._instance.purchaseMagnetPower ();
			}
			if (collision.transform.tag == "Speed" && this.transform == SM.BodyParts [0]) {
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					// The 2x speed pickup count is kept per mode, with the mission 6 counter
					// raised only in Arcade.
					PlayerPrefs.SetInt ("2xSpeedPowerNo", PlayerPrefs.GetInt ("2xSpeedPowerNo", 0) + 1);
				} else {

					PlayerPrefs.SetInt ("2xSpeedPowerNo_Endless", PlayerPrefs.GetInt ("2xSpeedPowerNo_Endless", 0) + 1);
				}
				if (GameController._instance.gameType == GameController.GameType.Arcade && DailyMission._instance.isMission6Activate) {
					PlayerPrefs.SetInt ("Speedmission", PlayerPrefs.GetInt ("Speedmission", 0) + 1);
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);
				// Runs after the saved 2x speed count is raised.
				UIManager._instance.purchase2xSpeedPower ();
			}
			if (collision.transform.tag == "Score" && this.transform == SM.BodyParts [0]) {
				if (GameController._instance.gameType == GameController.GameType.Arcade) {
					// The 2x score pickup count is kept per mode, with the mission 7 counter
					// raised only in Arcade.
					PlayerPrefs.SetInt ("2xScorePowerNo", PlayerPrefs.GetInt ("2xScorePowerNo", 0) + 1);
				} else {

					PlayerPrefs.SetInt ("2xScorePowerNo_Endless", PlayerPrefs.GetInt ("2xScorePowerNo_Endless", 0) + 1);
				}
				if (GameController._instance.gameType == GameController.GameType.Arcade && DailyMission._instance.isMission7Activate) {
					PlayerPrefs.SetInt ("Scoremission", PlayerPrefs.GetInt ("Scoremission", 0) + 1);
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					SM.As.clip = food;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);
				UIManager._instance.purchase2xScorePower ();
			}
			if (collision.transform.tag == "santa" && this.transform == SM.BodyParts [0]) {
				// Random.Range with int arguments excludes the upper bound, so coins is 10 to 99
				// and goes straight into the score.
				int coins = Random.Range (10, 100);
				GameController.SCORE += coins;
				GameObject santa_close = Instantiate (SantaSpecialEffect, collision.gameObject.transform.position, Quaternion.identity);
				GameObject coin = Instantiate (SantaSpecialEffectCoin, collision.gameObject.transform.position, Quaternion.identity);
				// The coin effect is told the same amount that was added to the score, so what it
				// shows matches the gain.
				coin.GetComponent<DiamondMovingAnim> ().coin = coins;
				Destroy (collision.transform.gameObject);
				// Only the santa effect gets a one-second timed destroy here.
				Destroy (santa_close, 1f);

			}
			if (collision.transform.tag == "Diamond" && this.transform == SM.BodyParts [0]) {
				// Diamond and TotalDiamond are both raised by 1 in every mode, since no mode check
				// is made for diamonds.
				PlayerPrefs.SetInt ("Diamond", PlayerPrefs.GetInt ("Diamond", 0) + 1);
				PlayerPrefs.SetInt ("TotalDiamond", PlayerPrefs.GetInt ("TotalDiamond", 0) + 1);
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
					if (SM.As.isActiveAndEnabled) { // We have to do this check because sometimes when the sound is being played, the prefab gets destroyed and we get an error
						//The reason why we set AudioSource enabled to false then set it to true is because PlayOneShot overlays sounds so multiple sounds may be played over each other if its not done this way
						SM.As.enabled = false;
					}
					// This is the only pickup that plays DiamondPowerSound rather than the food
					// clip.
					SM.As.clip = DiamondPowerSound;
					SM.As.enabled = true;
				} else {
					SM.As.enabled = false;
				}
				Destroy (collision.transform.gameObject);

			}

		}
	}
}
