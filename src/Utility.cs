using UnityEngine;

public static class Utility {
	/// <summary>
	/// A random index, each with the chance of its weight over the sum of the weights.
	/// </summary>
	public static int Choose(int[] probs) {
		int total = 0;
		foreach (int weight in probs) {
			total += weight;
		}
		int randomPoint = Random.Range(0, total);
		for (int i = 0; i < probs.Length; i++) {
			if (randomPoint < probs[i]) {
				return i;
			}
			randomPoint -= probs[i];
		}
		return probs.Length - 1;
	}
}
