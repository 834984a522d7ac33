/*
 * Eight vibration kinds; as ints they run from Selection at 0 to LightMoveImpact at 7.
 */
using UnityEngine;
public enum VibrateTypes
{
	Selection,
	Success,
	Warning,
	Failure,
	LightImpact,
	MediumImpact,
	HeavyImpact,
	LightMoveImpact
}
