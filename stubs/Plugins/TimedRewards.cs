// Stand-in for Niobium Studios' Daily Rewards plug-in: the two components DailyBonus switches on
// and off; the game's own DailyBonus does the timing.
using UnityEngine;

namespace NiobiumStudios
{
    public class TimedRewards : MonoBehaviour
    {
    }

    public class TimedRewardsInterface : MonoBehaviour
    {
    }
}
