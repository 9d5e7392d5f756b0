using UnityEngine;

/// <summary>
/// Holds the target values for all 14 missions. These are hidden from the Inspector, so they are
/// filled at runtime; milestoneClaimBtn divides by them, which means they must be non-zero before
/// cards start.
/// </summary>
public class MissionChallenge : MonoBehaviour
{
    public static MissionChallenge _instance;
    #region Mission 1 Score Lifes
    [HideInInspector]
    public int Mission1milestoneScoreLife;
    [HideInInspector]
    public int Mission1milestoneBrickNo;
    [HideInInspector]
    public int Mission2Score;
    [HideInInspector]
    public int Mission3MinmilestoneScoreLife;
    [HideInInspector]
    public int Mission3MinmilestoneBrickNo;
    [HideInInspector]
    public int Mission3MaxmilestoneScoreLife;
    [HideInInspector]
    public int Mission3MaxmilestoneBrickNo;
    [HideInInspector]
    public int Mission4Score;
    [HideInInspector]
    public int Mission5SnackLength;
    [HideInInspector]
    public int Mission6DestroyBlockNo;
    [HideInInspector]
    public int Mission7DiamondNo;
    [HideInInspector]
    public int Mission8gameTimer;
    [HideInInspector]
    public int Mission9BombNo;
    [HideInInspector]
    public int Mission9MagnetNo;
    [HideInInspector]
    public int Mission10BombNo;
    [HideInInspector]
    public int Mission10SpeedNo;
    [HideInInspector]
    public int Mission11BombNo;
    [HideInInspector]
    public int Mission11ScoreNo;
    [HideInInspector]
    public int Mission12SpeedNo;
    [HideInInspector]
    public int Mission12ScoreNo;
    [HideInInspector]
    public int Mission13SpeedNo;
    [HideInInspector]
    public int Mission13MagneticNo;
    [HideInInspector]
    public int Mission14ScoreNo;
    [HideInInspector]
    public int Mission14MagneticNo;
    #endregion
    // Start is called before the first frame update
    void Start()
    {
        // The singleton is only set in Start, so scripts that read it in an earlier Start can find
        // it null.
        _instance = this;
    }


    /// <summary>
    /// Zeroes every target. Cards built after this divide by zero and show infinity or NaN fill
    /// amounts.
    /// </summary>
    public void Reset()
    {
        Mission1milestoneScoreLife = 0;
        Mission1milestoneBrickNo = 0;
        Mission2Score = 0;
        Mission3MinmilestoneScoreLife = 0;
        Mission3MinmilestoneBrickNo = 0;
        Mission3MaxmilestoneScoreLife = 0;
        Mission3MaxmilestoneBrickNo = 0;
        Mission4Score = 0;
        Mission5SnackLength = 0;
        Mission6DestroyBlockNo = 0;
        Mission7DiamondNo = 0;
        Mission8gameTimer = 0;
        Mission9BombNo = 0;
        Mission9MagnetNo = 0;
        Mission10BombNo = 0;
        Mission10SpeedNo = 0;
        Mission11BombNo = 0;
        Mission11ScoreNo = 0;
        Mission12SpeedNo = 0;
        Mission12ScoreNo = 0;
        Mission13SpeedNo = 0;
        Mission13MagneticNo = 0;
        Mission14ScoreNo = 0;
        Mission14MagneticNo = 0;
    }
}
