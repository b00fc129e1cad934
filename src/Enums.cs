/// <summary>
/// Enumerations shared by the game: button identifiers, bomb kinds, fade and alert states, sponsor
/// actions, screen gestures, bomb-processing steps, coin packs and sound states.
/// </summary>
public enum Buttons { back, superbomb, bomb, explode, restart, gift, plus1bomb, higherLevel, skip, WinMap, WinRetry, WinNext, WinShop, LevelShop, StoreListNext, StoreBack }
public enum BombID {Standart, Super}
public enum FadeFlash { IN, OUT, STOP }
public enum FadeFlashLevel { IN, OUT, STOP }
public enum StateAllert {stop, opening, waiting, closing}
public enum SponsorPayActivity {show, deltacoins, showUnlock}
public enum StateScreenEngine {_null, Moving, Zooming}
public enum GiftButton {opening, closing, stop}
/// <summary>
/// NoAction is an alias of PlacingBombs (both 0), and the numbers do not follow declaration order.
/// </summary>
public enum ProcessBomb {PlacingBombs = 0, NoAction = PlacingBombs, WaitForExplode = 3, Destroying = 1, Waiting3sec = 2, Finish = 4} 
public enum coins {_null = 7, dm_500 = 0, dm_1100, dm_3600, dm_8000, dm_20000, dm_unlockLocations, dm_buyapp} 
public enum SoundState{stop, play, playing, integrating}
