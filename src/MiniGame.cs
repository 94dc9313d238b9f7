// A mini game of a day (element of DayContent.GameList and DownloadObj.Games); its members come with the game files.
using System;

[Serializable]
public class MiniGame{
}
