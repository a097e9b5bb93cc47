/*
 * Holds the game's shared state as static fields that any script can read or write without a
 * reference to an object, and ResetAll sets each field back to its start value: sortNumber to 50
 * and every other field to false or zero.
 */
using UnityEngine;

public class StaticVariables {

	public static int sortNumber = 50;
	public static bool isDragTrue, isDragTrueSeedBag, isDragWatering;
	public static bool indecationPot1, indecationPot2, indecationTrolly;
	public static int isClayCollectedNumber, ClayCollectedTrollyNumber, SeedDropedNumber, wateringNumber;
	public static bool pot1, pot2, wateringPot1, wateringPot2, growPlant1, growPlant2;

	// Puts every value back to its start, for a new game or level.
	public static void ResetAll()
	{
		sortNumber = 50;
		isDragTrue = isDragTrueSeedBag = isDragWatering = false;
		indecationPot1 = indecationPot2 = indecationTrolly = false;
		isClayCollectedNumber = ClayCollectedTrollyNumber = SeedDropedNumber = wateringNumber = 0;
		pot1 = pot2 = wateringPot1 = wateringPot2 = growPlant1 = growPlant2 = false;
	}
}
