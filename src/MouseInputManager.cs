/*
 * States for the main menu screens and for the pause menu, which adds a None state.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

using System.Xml.Serialization;

public enum MenuState
{
	MainMenu, SecondMenu, Options, Credits, Quit
}

public enum PauseState { Main, Options, Credits, None}
