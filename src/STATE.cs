using UnityEngine;

/// <summary>
/// Enum values follow declaration order, so inserting members shifts saved integers.
/// </summary>
[System.Serializable]
public enum STATE {
	START,	//ゲームスタート画面
	CLEAR,	//ゲームクリア
	SAVE,	//セーブ
	LOAD,	//ロード
	NEXT,	//ステージ進行画面
	GAMEOVER,	//ゲームオーバー	
}
