/*
 * Marks an object with a difficulty level for other code to read.
 */
using UnityEngine;

public class DifficultyInfo : MonoBehaviour {
	public GameEnum.EnumDifficulty difficulty;
}
