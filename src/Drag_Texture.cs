/*
 * Fits a GUITexture's pixel inset, laid out for a 480 by 320 screen, to the current screen at
 * start. Width either fills the screen or scales with it, and the inset is then centred
 * horizontally. Height and vertical offset scale by screen height over 320.
 */
using UnityEngine;

[System.Serializable]
public class Drag_Texture : MonoBehaviour
{
	public bool check_screen_width;
	public virtual  void  Start ()
	{
		if(check_screen_width)
		{
			int	screen_width	=	Screen.width;
			Rect	pixel_Rect	=	guiTexture.pixelInset;
			guiTexture.pixelInset	=	pixel_Rect	=	new Rect(
										pixel_Rect.x,
										pixel_Rect.y,
										screen_width,
										pixel_Rect.height);
										
			// A left edge at minus half the screen width centres the full-width inset on the
			// texture's position.
			int	pixel_x	=	-Screen.width / 2;
			guiTexture.pixelInset	=	pixel_Rect	=	new Rect(
										pixel_x,
										pixel_Rect.y,
										pixel_Rect.width,
										pixel_Rect.height);
		}
		else
		{
			// For example, a 240 pixel wide inset on a 960 pixel wide screen becomes 240 * 2 = 480
			// pixels.
			float	pixel_width		=	(guiTexture.pixelInset.width * (Screen.width / (float)480));
			Rect	pixel_Rect	=	guiTexture.pixelInset;
			guiTexture.pixelInset	=	pixel_Rect	=	new Rect(
										pixel_Rect.x,
										pixel_Rect.y,
										pixel_width,
										pixel_Rect.height);
										
			float	pixel_x	=	-guiTexture.pixelInset.width / 2;
			guiTexture.pixelInset	=	pixel_Rect	=	new Rect(
										pixel_x,
										pixel_Rect.y,
										pixel_Rect.width,
										pixel_Rect.height);
		}
		float	pixel_height	=	guiTexture.pixelInset.height * (Screen.height / (float)320);
		Rect	pixel_Rect1	=	guiTexture.pixelInset;
		guiTexture.pixelInset	=	pixel_Rect1	=	new Rect(
									pixel_Rect1.x,
									pixel_Rect1.y,
									pixel_Rect1.width,
									pixel_height);
									
		// y scales by the same factor as the height, so on a 640 pixel tall screen y 10 becomes
		// 20.
		float	pixel_y	=	guiTexture.pixelInset.y * (Screen.height / (float)320);
		guiTexture.pixelInset	=	pixel_Rect1	=	new Rect(
									pixel_Rect1.x,
									pixel_y,
									pixel_Rect1.width,
									pixel_Rect1.height);
	}
	public virtual  void  Main (){}
}
