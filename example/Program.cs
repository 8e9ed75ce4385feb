using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: opens MainMenu, runs its frames, presses Play once the buttons are in and runs until
/// the engine is asked for CharacterSelection. Sounds, ads and the scene load are printed as they
/// happen.
/// </summary>
public static class Program {

	public static int Main () {
		Engine.Reset ();
		Engine.RegisterScene ("MainMenu", () => MainMenuScene.Build ());
		Application.LoadLevel ("MainMenu");
		Engine.Run (2f);
		Console.WriteLine ("Pressing Play");
		GameObject.Find ("Play").GetComponent<Button> ().onClick.Invoke ();
		for (int frame = 0; frame < 600 && Engine.LoadedScene != "CharacterSelection"; frame++)
			Engine.Frame ();
		return Engine.LoadedScene == "CharacterSelection" ? 0 : 1;
	}
}
