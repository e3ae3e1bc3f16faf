/*
 * Holds the team choice as twenty static flags, ten for the player and ten for the opponent; being
 * static, they outlast scene rebuilds. The engine's "team" command and the tests set them by field
 * name through reflection, and the tests clear all of them first.
 */
using UnityEngine;

// The team choice made on the team-select screen, read by the match scene.
public class Texture_changing : MonoBehaviour {
	public static bool ColorGreenSelected_Brazil;
	public static bool ColorBlueSelected_Italy;
	public static bool ColorRedSelected_Portugal;
	public static bool ColorGreenSelected_Argentina;
	public static bool ColorGreenSelected_Chile;
	public static bool ColorGreenSelected_Urugay;
	public static bool ColorGreenSelected_Germany;
	public static bool ColorGreenSelected_Spain;
	public static bool ColorGreenSelected_Belgium;
	public static bool ColorGreenSelected_Colombia;

	/// <summary>
	/// With two opponent flags set, the tests expect the label of the one declared earlier.
	/// </summary>
	public static bool ColorGreenSelected_Opponent;
	public static bool ColorBlueSelected_Opponent;
	public static bool ColorRedSelected_Opponent;
	public static bool ColorArgentinaSelected_Opponent;
	public static bool ColorChileSelected_Opponent;
	public static bool ColorUrugaySelected_Opponent;
	public static bool ColorGermanySelected_Opponent;
	public static bool ColorSpainSelected_Opponent;
	public static bool ColorBelgiumSelected_Opponent;
	public static bool ColorColombiaSelected_Opponent;
}
