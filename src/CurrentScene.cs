public enum CurrentScene    // 현재 씬 정보
{
    /// <summary>
    /// Starts at zero so that SCENE_MAX equals the number of scenes before it.
    /// </summary>
    SCENE_LOGIN = 0,
    SCENE_LOBBY,
    SCENE_GAMEIN,
    SCENE_MAX

};
