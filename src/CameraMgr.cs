/*
 * Derives the main camera's field of view and the GUI camera's orthographic size from the screen's
 * height-to-width ratio, interpolating between 16:9 and 4:3 values, and pushes both to the cameras
 * every frame.
 */
using UnityEngine;

public class CameraMgr : EBSingleton<CameraMgr>
{
	public const float SAR_16_9 = 0.5625f;
	public const float SAR_3_2 = 0.6666667f;
	public const float SAR_4_3 = 0.75f;

	public const float FOV_16_9 = 65.0f;
	public const float FOV_4_3 = 75.0f;

	public const float GUI_SIZE_16_9 = 1.0f;
	public const float GUI_SIZE_3_2 = 1.185f;
	public const float GUI_SIZE_4_3 = 1.33f;

	public Camera	MainCamera;
	public Camera	GUICamera;

	/// <summary>
	/// A ratio at or below 0.5625 gives 1.0 and one at 0.75 or above gives 1.33; between them it
	/// interpolates linearly in two pieces that meet at 1.185 for 3:2.
	/// </summary>
	public static float GetGuiSize()
	{
		float sar = (float)Screen.height / (float)Screen.width;
		float ret = GUI_SIZE_16_9;

		if(SAR_16_9 < sar && sar <= SAR_3_2) {
			float rate = ((sar - SAR_16_9)) / (SAR_3_2 - SAR_16_9);
			ret = GUI_SIZE_16_9	+ ((GUI_SIZE_3_2 - GUI_SIZE_16_9) * rate);
		}
		else if(SAR_3_2 < sar && sar < SAR_4_3) {
			float rate = ((sar - SAR_3_2)) / (SAR_4_3 - SAR_3_2);
			ret = GUI_SIZE_3_2	+ ((GUI_SIZE_4_3 - GUI_SIZE_3_2) * rate);
		}
		else if(SAR_4_3 <= sar) {
			ret = GUI_SIZE_4_3;
		}

		return ret;
	}

	public static float GetFov()
	{
		float sar = (float)Screen.height / (float)Screen.width;
		float ret = FOV_16_9;

		if(SAR_16_9 < sar && sar < SAR_4_3) {
			float rate = ((sar - SAR_16_9)) / (SAR_4_3 - SAR_16_9);
			// The added 10 is FOV_4_3 minus FOV_16_9, so a ratio of 0.65625, halfway between,
			// gives 70.
			ret = FOV_16_9 + (10.0f * rate);
		}
		else if(SAR_4_3 <= sar) {
			ret = FOV_4_3;
		}


		return ret;
	}

	// Update is called once per frame
	void Update ()
	{
		float fov = GetFov();
		MainCamera.fieldOfView = fov;
		
		float guisize = GetGuiSize();
		GUICamera.orthographicSize = guisize;
	}



}
