/*
 * Listener with a settable uuid string, told each ad callback type and reward.
 */
using UnityEngine;

public interface IAdverListener {
    string uuid { get; set; }

    void onAdverResult(AdCallbackType a_Result, AdReward a_Reward);
}
