// Stand-in for the game services plug-in (achievements and leaderboards): there is no service
// here. It keeps the unlocked achievements, the step totals and the best scores in memory and
// prints each call.
using System.Collections.Generic;
using UnityEngine;

public static class playServicesScript
{
	public static readonly HashSet<string> unlocked = new HashSet<string>();

	public static readonly Dictionary<string, int> steps = new Dictionary<string, int>();

	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	public static void UnlockAchievement(string id)
	{
		unlocked.Add(id);
		Debug.Log("playServices: unlock " + id);
	}

	public static void IncrementAchievement(string id, int stepsToAdd)
	{
		steps[id] = steps.GetValueOrDefault(id) + stepsToAdd;
		Debug.Log("playServices: increment " + id + " by " + stepsToAdd + " to " + steps[id]);
	}

	public static void AddScoreToLeaderboard(string id, long score)
	{
		if (!scores.TryGetValue(id, out long best) || score > best)
		{
			scores[id] = score;
		}
		Debug.Log("playServices: score " + score + " to " + id + ", best " + scores[id]);
	}
}
