// Stand-in for NGUI's panel, label and sprite: components that hold the values the game sets, with
// alpha and fillAmount kept between 0 and 1 as NGUI keeps them. Nothing is drawn.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour {
	float mAlpha = 1f;

	public float alpha {
		get { return mAlpha; }
		set { mAlpha = Math.Clamp(value, 0f, 1f); }
	}
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	float mFillAmount = 1f;

	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Math.Clamp(value, 0f, 1f); }
	}
}
