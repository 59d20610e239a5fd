public static class GameConstant
{
    public const string selectedEpisode = "selectedEpisode";              // PlayerPrefs key of the episode chosen for the race
}
