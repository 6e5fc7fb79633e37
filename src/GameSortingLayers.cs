/// <summary>
/// Names numbered layers for the game's UI and dialogs; the values jump from 1 to 9, so they are
/// not contiguous indices.
/// </summary>
public enum GameSortingLayers  {
	Default = 0,
	DialogsTop = 1,
	GameUI = 9,
	DialogsBack = 10,		// In-game dialog background
	DialogInfo = 11,		// In game dialog informations
	BoosterInfo = 12,		// In game booster info texts
	Shop = 13,				// Shop UI
	Award = 14,				// Award's UI
	GameDialog = 15			// In-game level text
}
