/*
 * Fits the main camera's viewport to the 640 by 1136 aspect ratio, centred, leaving bars on the
 * other axis.
 */
using UnityEngine;

public class DisplayController {
	private const float BASE_WIDTH = 640f;
	private const float BASE_HEIGHT = 1136f;

	//640x1136の画面を中央に合わせ、余りは黒帯にする
	public static void AdjustCamera ()
	{
		// For example, a 640x960 screen gives scale 1.18, so the width is 0.85 and x is 0.08.
		float scale = ((float)Screen.width / Screen.height) / (BASE_WIDTH / BASE_HEIGHT);
		Rect rect = new Rect (0f, 0f, 1f, 1f);

		if (scale < 1f) {
			//縦長: 上下に帯
			rect.height = scale;
			rect.y = (1f - scale) / 2f;
		} else {
			//横長: 左右に帯
			rect.width = 1f / scale;
			rect.x = (1f - rect.width) / 2f;
		}
		Camera.main.rect = rect;
	}
}
