
public static class GameStatic {
	public static int tutIndex;

	// Weights of a normal, a critical and a missed hit.
	public static int[][] probsAtk = new int[][] {
		new int[] {80, 15, 5}
	};

	// Charges of skills 1 to 3.
	public static int[] mSkillOnMap = new int[3];

	public static int GamePower;
}
