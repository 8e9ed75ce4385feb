/*
 * Holds static state shared across scenes: item counters, mask fade values, flags, alpha values
 * and the chosen character; resetAllVariables puts most of them back to their starting values.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {
		
		public static int shampooCount = 0;
		public static int soapCount = 0;
		public static int maskCount = 0;
		public static float maskFade1 = 0;
		public static float maskFade2 = 0;
		public static float maskFade3 = 0;
		public static float maskFade4 = 0;
		public static float maskFade5 = 0;
		public static int showerCount = 0;
		public static int washMaskCount = 0;
		public static bool onlyOnce = false;
		public static bool tissueBool = false;
		public static bool towelRestBool = false;
		public static bool isFinalScreen = false;
		public static float coinRewardAlpha = 0;
		public static float tissueAlpha = 1;
		public static float towelAlphaRest = 1;
	
		/// <summary>
		/// StageSelect uses this to choose per-character PlayerPrefs keys and handles only 1 and 2.
		/// </summary>
		public static int characterSelect = 1;
		
	/// <summary>
	/// Leaves isFinalScreen, coinRewardAlpha and characterSelect unchanged.
	/// </summary>
	public static void resetAllVariables(){
		shampooCount = 0;
		soapCount = 0;
		maskCount = 0;
		maskFade1 = 0;
		maskFade2 = 0;
		maskFade3 = 0;
		maskFade4 = 0;
		maskFade5 = 0; 
		showerCount = 0;
		washMaskCount = 0;
		onlyOnce = false; 
		tissueAlpha = 1;
		towelAlphaRest = 1;
		tissueBool = false;
		towelRestBool = false;
	}}
