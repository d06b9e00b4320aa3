using UnityEngine;

/// <summary>
/// 音效类型枚举
/// </summary>
public enum SoundAccompamyTag {


	// ======= Accompaniety Sounds START =======

	AccoBoosterUnlocked = 0,	// 解锁道具音效
	/// <summary>
	/// Values are explicit, so reordering members keeps their numbers; reusing a number would make
	/// two tags equal.
	/// </summary>
	AccoEndGameOfferIntro = 1,	// 报销小游戏
	AccoEndGameOfferAccepted = 2,	// 报销小游戏收币音效
	AccoLevelComplete = 3,	// 过关音效（运营音效，不可修改，及烟花爆炸）
	AccoLevelFailed = 4,	// 失败
	AccoCelebration = 5,	// “太棒了”			
	AccoLogo = 6,

	// ======= Accompaniety Sounds END =======
}
