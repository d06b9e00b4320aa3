 
    
/// <summary>
/// Declares a callback type that takes one int argument, and an enum naming game events such as
/// goal, move, score, win, fail and prop changes.
/// </summary>
public delegate void GameEventHandler(int param);


/// <summary>
/// Members have no explicit values, so each takes its position from 0: RefreshUI is 0, GameEnd is
/// 24 and EscPress is 25. Inserting or reordering members shifts every later value.
/// </summary>
public enum GameEvent
{
    RefreshUI,
    ReTryPlay,
    UpdateGoal,
    UpdateMove,
    ShakeCamera,
    UpdateScore,
    AddCollectCount,
    GameEndSkip,
    PlayingGame,
    FailGame,
    WinGame,
    UsingPropsInGame,
    UsingArticleInGame,
    CollectedInGame,
    MergeInGame,
    Guide,
    ShowBlack,
    ShowButton,
    HidenButton,
    AddBGLayerBGCanvas,
    RemoveBGLayerBGCanvas,
    RefreshCount,
    TmpCountEffect,
    PurchasePropsInGame,
    GameEnd,

    EscPress,

    /// <summary>
    /// Numbering continues here, so EventEX1 is 26 and EventEX9 is 34.
    /// </summary>
    EventEX1,
    EventEX2,
    EventEX3,
    EventEX4,
    EventEX5,
    EventEX6,
    EventEX7,
    EventEX8,
    EventEX9,
    ActiveBossUI,

    UnlockProp,
    EnablePropLayout,

    PropTip,
    EndPropTip,
    PropSake,

    ForceSynData,

    RaiseGoalLayer,
    DecriseGoalLayer,
    ResetSettingPanel,
    ShowLevelGoal,
    ShowJiangLiYu,
    ShowThreeStep,
    TutorialForSpecial,
    UpdateMove2,
    ShowMarquee,
    PurpleStarChange,
    YellowStarChange,
    YellowBuildSuccess,
    PurpleBuildSuccess,
    RefreshXFloors,
    RefreshPetFoor,
    GetRentSuccess,
    RefreshRentData,
    OnFiveStepItemUse,
    CakeTowerSendLevelStep,
    SendAtUnlock,
    OnApplicationPause,
    OnSkipHide,
    SetCharacterAnim,
    WinClearShake,
    GameADRewardShowOrHide,
    TurntableProps,
    TutorialBlockClose,
}
